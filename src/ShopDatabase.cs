/*
 * Holds, as an asset, the pupper entries that the shop turns into buttons; Cost 0 means free.
 */
using UnityEngine;

public class ShopDatabase : ScriptableObject 
{
    public ShopItem[] ShopItems;
}

[System.Serializable]
public class ShopItem
{
    public int id;
    public string PupperName = "Pupper Name Here";
    public int Cost;
    public string Description;
    public Sprite Icon;
    public Sprite StandSprite;
    public Color ButtonTint;
}
