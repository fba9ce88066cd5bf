/*
 * Creates a button for each shop item from ShopDatabase, fills in its tint, icon, name, stand
 * sprite, price and check mark, and handles clicks that buy or select a pupper. A shown price
 * means the item is still for sale; empty price text means it is free or already owned and can be
 * picked directly. Buying spends currency, records the index in Shop's list and saves it; every
 * selection moves the check mark and fires "onPupperChange".
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopBuilder : MonoBehaviour
{
    public GameObject ButtonContainer;
    public ShopDatabase ShopDatabase;
    public GameObject ShopItemPrefab;
    public Shop Shop;
    public RectTransform rectTransform;

    UserCurrency userCurrency;

    // Use this for initialization
    void Start()
    {
        userCurrency = GameManager.instance.UserCurrency;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void BuildShopItems()
    {
        // Runs over indices 0 to Length - 2; the child order built here (icon, name, stand, cost,
        // check) is what later GetChild lookups rely on.
        for (int i = 0; i < ShopDatabase.ShopItems.Length - 1; i++)
        {
            GameObject shopItem = Instantiate(ShopItemPrefab, new Vector3(0, 0, 0), Quaternion.identity);

            Button button = shopItem.GetComponent<Button>();
            ColorBlock colors = button.colors;
            colors.normalColor = ShopDatabase.ShopItems[i].ButtonTint;
            colors.highlightedColor = ShopDatabase.ShopItems[i].ButtonTint;
            shopItem.GetComponent<Button>().colors = colors;

            Image icon = shopItem.transform.GetChild(0).GetComponent<Image>();
            icon.sprite = ShopDatabase.ShopItems[i].Icon;
            icon.SetNativeSize();

            Text displayName = shopItem.transform.GetChild(1).GetComponent<Text>();
            displayName.text = ShopDatabase.ShopItems[i].PupperName;

            Image pupperStand = shopItem.transform.GetChild(2).GetComponent<Image>();
            pupperStand.sprite = ShopDatabase.ShopItems[i].StandSprite;
            pupperStand.SetNativeSize();
            
            Text cost = shopItem.transform.GetChild(3).GetComponent<Text>();
            cost.text = ShopDatabase.ShopItems[i].Cost == 0 ? string.Empty : ShopDatabase.ShopItems[i].Cost.ToString();

            if (Shop.purchasedItemsIndices.Contains(i))
            {
                cost.text = string.Empty;
            }

            Image checkIcon = shopItem.transform.GetChild(4).GetComponent<Image>();
            // Only the button matching the current pupper keeps its check: index 0 for id 0,
            // otherwise index id - 1, so id 3 checks item 2.
            if (Player.PupperId == 0 && i != Player.PupperId)
            {
                checkIcon.enabled = false;
            }
            else if (Player.PupperId != 0 && i != Player.PupperId - 1)
            {
                checkIcon.enabled = false;
            }

            shopItem.transform.SetParent(ButtonContainer.gameObject.transform, false);
        }

        // Integer division: with 7 items, (6 / 2 + 1) * 256 gives an x of 1024.
        rectTransform.localPosition = new Vector3(((ShopDatabase.ShopItems.Length - 1) / 2 + 1) * 256, 0, 0);
    }

    public void InitListeners()
    {
        for (int i = 0; i < ShopDatabase.ShopItems.Length - 1; i++)
        {
            // A copy per iteration, since the lambda would otherwise capture the single loop
            // variable and see its final value.
            int currentIndex = i;
            Button button = ButtonContainer.transform.GetChild(i).GetComponent<Button>();
            button.onClick.AddListener(() => OnItemSelect(currentIndex, button));
        }
    }

    void OnItemSelect(int i, Button button)
    {
        Text cost = button.transform.GetChild(3).GetComponent<Text>();
        // Empty cost text fails to parse and leaves tempCost at 0, which sends owned and free
        // items to the select branch.
        int.TryParse(cost.text, out int tempCost);
        if (tempCost > 0)
        {
            if (GameManager.instance.UserCurrency.GetBalance() >= tempCost)
            {
                userCurrency.Transact(-tempCost);

                Shop.purchasedItemsIndices.Add(i);
                ClearCheckIcon();

                // Index 0 becomes id 0 and any other index i becomes i + 1, matching the mapping
                // used for the check mark and the icon.
                Player.PupperId = (i == 0) ? 0 : (i + 1);

                button.transform.GetChild(4).GetComponent<Image>().enabled = true;

                EventManager.TriggerEvent("onPupperChange");
                cost.text = string.Empty;

                Shop.Save();
            }
        }
        else if (tempCost == 0)
        {
            ClearCheckIcon();

            Player.PupperId = (i == 0) ? 0 : (i + 1);

            button.transform.GetChild(4).GetComponent<Image>().enabled = true;

            EventManager.TriggerEvent("onPupperChange");
        }
    }

    void ClearCheckIcon()
    {
        foreach (Transform child in ButtonContainer.transform)
        {
            var checkIcon = child.transform.GetChild(4).GetComponent<Image>();
            checkIcon.enabled = false;
        }
    }
}
