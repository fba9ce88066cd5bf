using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using Event = UnityEngine.Event;
using Random = System.Random;

/// <summary>
/// Balance is saved under the "Balance" key on every Transact, not only during play.
/// </summary>
public class UserCurrency : MonoBehaviour
{
    // user's balance
    private int balance;

    // UnityActions
    private UnityEngine.Events.UnityAction onLoadMainMenu;
    private UnityEngine.Events.UnityAction onTreatPickup;
    private UnityEngine.Events.UnityAction onAdRewarded;
    private UnityEngine.Events.UnityAction onDebugTreats;

    // references
    public Text BalanceText;
    public GameObject PopupTextPrefab;



    // Use this for initialization
    void Awake()
    {
        // set up unity events
        onTreatPickup = () =>
        {
            // Each pickup is worth exactly one treat.
            Transact(1);
        };

        onAdRewarded = () =>
        {
            // One rewarded ad adds 175 treats, e.g. a balance of 20 becomes 195.
            Transact(175);
        };
    }

    // Use this for initialization
    void Start()
    {
        // set balance from player preferences
        balance = PlayerPrefs.GetInt("Balance", 0);

        // if in game, update text
        if (GameManager.instance.CurrentGameState == GameManager.GameState.InPlay)
            UpdateText();
    }

    void OnEnable()
    {
        // add listeners to unity events
        EventManager.StartListening("onTreatPickup", onTreatPickup);
        // Subscribing in OnEnable and unsubscribing in OnDisable with the same delegates keeps a
        // disabled object from receiving events; this relies on Awake having built them first.
        EventManager.StartListening("onAdRewarded", onAdRewarded);
    }

    void OnDisable()
    {
        // remove listeners from unity events
        EventManager.StopListening("onTreatPickup", onTreatPickup);
        EventManager.StopListening("onAdRewarded", onAdRewarded);
    }

    // Update is called once per frame
    void Update()
    {

    }

    // function to spend/earn currency, pass in positive or negative int to transact
    public void Transact(int value)
    {
        balance += value;

        // Clamp after adding, so a spend larger than the balance leaves 0 rather than a debt; the
        // popup still shows the full requested amount, not what was actually taken.
        if (balance < 0)
            balance = 0;

        // only show popup text if in game
        if (GameManager.instance.CurrentGameState == GameManager.GameState.InPlay)
        {
            // create popup
            GameObject newPopup = Instantiate(PopupTextPrefab);

            RectTransform popupRT = newPopup.GetComponent<RectTransform>();

            // anchor to bottom right
            popupRT.anchorMax = new Vector2(1f, 0f);
            popupRT.anchorMin = new Vector2(1f, 0f);
            popupRT.pivot = new Vector2(0.5f, 0.5f);

            // set popup position
            popupRT.position = new Vector3(-200f, 90f, 0f);

            // set sign prefix - minus for negative, plus for positive
            string signPrefix = string.Empty;

            if (value > 0)
            {
                signPrefix = "+";
            }
            else
            {
                // Zero also takes this branch, so Transact(0) shows "-0".
                signPrefix = "-";

            }

            // The sign is built here and Mathf.Abs strips the value's own minus, so -5 shows as
            // "-5", not "--5".
            newPopup.GetComponent<PopupText>().SetPopup(signPrefix + Mathf.Abs(value).ToString(), false, true);

            // update text
            UpdateText();
        }

        // save balance to player preferences
        PlayerPrefs.SetInt("Balance", balance);

    }

    // method to update balance text
    void UpdateText()
    {
        BalanceText.text = string.Empty + balance.ToString();
    }

    // getter for balance
    public int GetBalance()
    {
        return balance;
    }


}
