/*
 * Shows the chosen pupper's sprite, refreshing it each time "onPupperChange" fires while enabled.
 * One delegate, built in Awake, is registered in OnEnable and removed in OnDisable. Start caches
 * the Image, sets the icon and scales the object up from zero over 0.25 seconds.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PupperIcon : MonoBehaviour
{
    
    public Sprite[] Icons;
    private Image image;
    
    #region Listener Variables

    #region Delegates
    
    UnityEngine.Events.UnityAction onPupperChange;

    #endregion

    #endregion  

    private void Awake()
    {
        #region Set Listeners

        #region Delegates

        onPupperChange = new UnityEngine.Events.UnityAction(ChangeIcon);
        
        #endregion
        
        #endregion
    }
    
    private void OnEnable()
    {
        #region Start Listening
        
        #region Delegates
        
        EventManager.StartListening("onPupperChange", onPupperChange);
        
        #endregion
        
        #endregion
    }

    private void OnDisable()
    {
        #region Stop Listening

        #region Delegates
        
        EventManager.StopListening("onPupperChange", onPupperChange);

        #endregion

        #endregion
    }

    // Use this for initialization
    void Start()
    {
        image = GetComponent<Image>();
        ChangeIcon();
        
        transform.localScale = new Vector3(0,0);
        transform.DOScale(1f, .25f);
    }
    
    private void ChangeIcon()
    {
        // Ids 0 and 1 both show Icons[0]; above that the id is one past the index, so id 3 shows
        // Icons[2].
        image.sprite = Player.PupperId == 0 ? Icons[0] : Icons[Player.PupperId - 1];
        image.SetNativeSize();
    }
}
