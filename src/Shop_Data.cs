/*
 * Serializable shop state saved with the user data. It holds a list of items, each with an ID,
 * type, cost and locked flag, plus the player's credit and selected skin. The catalogue built in
 * the ShopData constructor is also the reference that UserData.CheckCompatability merges saved
 * stock against. Items are matched by list position, not by ID, so list order matters.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ShopItemData
{
    public bool Locked;
    public int ID;
    public int Cost;
    public int Type;

    public ShopItemData(int _ID, int _Type, int _Cost, bool _Locked)
    {
        Type = _Type;

        Locked = _Locked;
        Cost = _Cost;
        ID = _ID;
    }

    /// <summary>
    /// The argument becomes Locked directly, so true locks the item and false unlocks it.
    /// </summary>
    public void SetState(bool _State)
    {
        Locked = _State;
    }

    /// <summary>
    /// Only cost and type come from the catalogue entry; ID and Locked are kept, so items the
    /// player unlocked stay unlocked.
    /// </summary>
    public void Merge (ShopItemData _New)
    {
        Cost = _New.Cost;
        Type = _New.Type;
    }
}


[System.Serializable]
public class ShopData
{
    [SerializeField]
    public List<ShopItemData> Stock;
    public int CurrentCreddit;
    public int CurrentlyPurchasedSkin;

    public ShopData()
    {
        CurrentCreddit = 0;
        CurrentlyPurchasedSkin = 0;
        

        Stock = new List<ShopItemData>();

        // Item 0 is the only entry that starts unlocked, and it costs nothing; each ID equals the
        // item's list position.
        Stock.Add(new ShopItemData(0, 5, 0, false));

        Stock.Add(new ShopItemData(1, 0, 100, true));
        Stock.Add(new ShopItemData(2, 0, 300, true));
        Stock.Add(new ShopItemData(3, 1, 500, true));
        Stock.Add(new ShopItemData(4, 1, 1000, true));
        Stock.Add(new ShopItemData(5, 1, 2000, true));
        Stock.Add(new ShopItemData(6, 2, 1, true));
        Stock.Add(new ShopItemData(7, 2, 5, true));
        Stock.Add(new ShopItemData(8, 2, 7, true));
        Stock.Add(new ShopItemData(9, 3, 25, true));
        Stock.Add(new ShopItemData(10, 1, 2500, true));
        Stock.Add(new ShopItemData(11, 5, 2, true));
        Stock.Add(new ShopItemData(12, 4, 50, true));
        Stock.Add(new ShopItemData(13, 4, 100, true));
        Stock.Add(new ShopItemData(14, 4, 150, true));
        Stock.Add(new ShopItemData(15, 1, 3000, true));
        Stock.Add(new ShopItemData(16, 0, 600, true));
        Stock.Add(new ShopItemData(17, 5, 5, true));
        Stock.Add(new ShopItemData(18, 1, 3000, true));
        Stock.Add(new ShopItemData(19, 1, 4000, true));
        Stock.Add(new ShopItemData(20, 1, 5000, true));
        Stock.Add(new ShopItemData(21, 2, 10, true));
        Stock.Add(new ShopItemData(22, 2, 15, true));
        Stock.Add(new ShopItemData(23, 5, 10, true));
        Stock.Add(new ShopItemData(24, 3, 75, true));
        Stock.Add(new ShopItemData(25, 3, 150, true));
        Stock.Add(new ShopItemData(26, 3, 250, true));
        Stock.Add(new ShopItemData(27, 4, 200, true));
        Stock.Add(new ShopItemData(28, 4, 250, true));
        Stock.Add(new ShopItemData(29, 5, 15, true));
        Stock.Add(new ShopItemData(30, 0, 800, true));
        Stock.Add(new ShopItemData(31, 0, 900, true));
        Stock.Add(new ShopItemData(32, 1, 7000, true));


        // New items belong at the end: saved stock is merged by position, so an insertion would
        // move costs and types onto the wrong saved entries.
        Stock.Add(new ShopItemData(33, 5, 20, true));
        Stock.Add(new ShopItemData(34, 1, 10000, true));
        Stock.Add(new ShopItemData(35, 2, 30, true));
        Stock.Add(new ShopItemData(36, 2, 40, true));
        Stock.Add(new ShopItemData(37, 3, 300, true));

        Stock.Add(new ShopItemData(38, 0, 1000, true));
    }
}
