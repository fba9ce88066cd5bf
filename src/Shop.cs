/*
 * Keeps the list of bought shop item indices in PlayerPrefs and starts shop construction. Start
 * loads the saved indices, has ShopBuilder create the item buttons and then attach their click
 * handlers, in that order, since the handlers look buttons up by child index. OnEnable pops the
 * select text in from zero scale.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Shop : MonoBehaviour
{
    public static List<int> purchasedItemsIndices;

    public ShopBuilder ShopBuilder;
    public Text SelectText;

    // Use this for initialization
    void Start()
    {
        purchasedItemsIndices = new List<int>();

        Initialize();
    }

    void OnEnable()
    {
        SelectText.transform.localScale = new Vector3(0,0);
        SelectText.transform.DOScale(1f, .225f);
    }

    // Update is called once per frame
    void Update()
    {
    }

    void Initialize()
    {
        Load();
        BuildShopItems();
        InitListeners();
    }

    void Load()
    {
        int[] purchasedItemsIndicesArray = PlayerPrefsX.GetIntArray("PurchasedItemsIndices", 0, 1);
        purchasedItemsIndices = new List<int>(purchasedItemsIndicesArray);
    }

    public void Save()
    {
        PlayerPrefsX.SetIntArray("PurchasedItemsIndices", purchasedItemsIndices.ToArray());
    }

    void BuildShopItems()
    {
        ShopBuilder.BuildShopItems();
    }

    void InitListeners()
    {
        ShopBuilder.InitListeners();
    }
}
