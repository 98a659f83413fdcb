/*
 * Finds shop items whose unlock threshold the player's stats now meet, marks them unlocked, saves
 * the user data and shows a sprite preview for each new unlock. CheckNewUnlocked walks the whole
 * shop stock through CheckSelfUnlocked. That method picks the stat that matches the item's type
 * and compares it with the item's Cost through CheckUnlcoked. The collected stock indices drive
 * PopulatePrefabs, which loads one sprite per index and widens Holder to fit. Clear destroys those
 * previews.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class GameOveR_NewUnlockedPreview : MonoBehaviour
{
    public Image PreviewPrefab;
    public RectTransform Holder;
    public List<Image> Current;
    public bool CheckNewUnlocked()
    {
        List<ShopItemData> Shop = Data_Controller.CurrentUserData.Shop.Stock;
        List<int> Unlocked = new List<int>();
        for (int i = 0; i < Shop.Count; i++)
        {
            if (CheckSelfUnlocked(Shop[i]))
            {
                Data_Controller.CurrentUserData.Shop.Stock[i].Locked = false;
                Unlocked.Add(i);
            }
        }
        // Saves even when nothing new was unlocked.
        Data_Controller.SaveData();
        if (Unlocked.Count > 0)
        {
            PopulatePrefabs(Unlocked);
            return true;
        }
        return false;
    }
    public void PopulatePrefabs(List<int> Unlocked)
    {
        // Starts a new list; previews from an earlier call are removed only through Clear.
        Current = new List<Image>();
        for (int i = 0; i < Unlocked.Count; i++)
        {
            Image NewPrefab = Instantiate(PreviewPrefab, Holder);
            // Sprites are looked up by stock index: index 4 loads the Resources path
            // PlayerSkins/4_S.
            NewPrefab.sprite = (Sprite)Resources.Load("PlayerSkins/" + Unlocked[i] + "_S", typeof(Sprite));
            Current.Add(NewPrefab);
        }
        Vector2 SizeDelta = Holder.sizeDelta;
        // Width is 150 per preview plus a 70 gap between neighbours: 3 items give 3*150 + 2*70 =
        // 590.
        SizeDelta.x = Unlocked.Count * 150 + (Unlocked.Count - 1) * 70;
        Holder.sizeDelta = SizeDelta;

    }
    public void Clear()
    {
        if (Current != null)
        {
            for (int i = 0; i < Current.Count; i++)
            {
                if (Current[i] != null)
                {
                    Destroy(Current[i].gameObject);
                }
            }
            Current = new List<Image>();
        }

    }
    public bool CheckSelfUnlocked(ShopItemData _Item)

    {
        bool NewShopItem = false;
        // Any type not listed here leaves the item reported as not newly unlocked.
        switch ((UnlockableType)_Item.Type)
        {
            case UnlockableType.Advert:
                NewShopItem = CheckUnlcoked(_Item, Data_Controller.CurrentUserData.ClassicMode.AddsWatched);
                break;
            case UnlockableType.Score:
                NewShopItem = CheckUnlcoked(_Item, Data_Controller.CurrentUserData.ClassicMode.BestScore);
                break;
            case UnlockableType.Streak:
                NewShopItem = CheckUnlcoked(_Item, Data_Controller.CurrentUserData.ClassicMode.Streak);
                break;
            case UnlockableType.Time:
                NewShopItem = CheckUnlcoked(_Item, Data_Controller.CurrentUserData.ClassicMode.TimeSurvived);
                break;
            case UnlockableType.DaysPlayed:
                NewShopItem = CheckUnlcoked(_Item, Data_Controller.CurrentUserData.DaysPlayed);
                break;
        }
        return NewShopItem;
    }
    public bool CheckUnlcoked(ShopItemData _Item, float CurrentValue)
    {

        // Only a still-locked item counts, so an item is reported once. Meeting Cost exactly is
        // enough: a best score of 100 unlocks an item costing 100.
        if (_Item.Locked && CurrentValue >= _Item.Cost)
        {
            return true;
        }
        return false;
    }
}
