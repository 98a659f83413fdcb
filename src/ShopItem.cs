/*
 * Drives one shop entry. SetData loads cost, ID, unlock type and lock state from saved stock and
 * picks a format string for the unlock condition. The unlock checks compare saved progress with
 * Cost. When it is reached, they clear the lock on the item and in the saved stock entry, save,
 * and hide the icon. ToString formats the condition for display, and Selected and Unselected drive
 * the JToggle on the same object and report ID through OnSelected.
 */
using System;
using UnityEngine;



public class ShopItem : MonoBehaviour {

    public int ID;
    public string Condition;
    public bool Locked;
    public int Cost;

    public GameObject LockedIcon;
    public Action<int> OnSelected;

    public UnlockableType Type;

    private JToggle SelectedAnim;

	// Use this for initialization
    void Awake()
    {
        SelectedAnim = GetComponent<JToggle>();
    }



    public virtual void SetData(ShopItemData _Data)
    {
        Cost = _Data.Cost;
        ID = _Data.ID;
        Type = (UnlockableType)_Data.Type;

        // Each pattern's {0} is filled in by ToString. Any type not listed keeps the previous
        // Condition.
        switch (Type)
        {
            case UnlockableType.Score:
                Condition = "Score {0} Points";
                break;
            case UnlockableType.Credit:
                Condition = "Buy: {0}";
                break;
            case UnlockableType.Advert:
                Condition = "Watch {0} advert";
                break;
            case UnlockableType.Streak:
                Condition = "Score {0} Strek";
                break;
            case UnlockableType.Time:
                Condition = "survive {0}s";
                break;
            case UnlockableType.DaysPlayed:
                Condition = "Play {0} more day";
                break;
            default:
                break;
        }


        Locked = _Data.Locked;
        LockedIcon.SetActive(Locked);
    }


    /// <summary>
    /// Returns whether the item is usable after this attempt. Only Credit spends anything, and only
    /// when the balance covers Cost. Streak, Time and DaysPlayed fall to the default and report the
    /// current lock state.
    /// </summary>
    public bool CheckUnlocked()
    {

        switch (Type)
        {
            case UnlockableType.Advert:
              return  CheckUnlcoked(Data_Controller.CurrentUserData.ClassicMode.AddsWatched);
            case UnlockableType.Credit:

                bool Outcome = CheckUnlcoked(Data_Controller.CurrentUserData.Shop.CurrentCreddit);
                if(Outcome)
                {
                    // The deduction comes after CheckUnlcoked has saved, so it is stored by the
                    // later SaveData in Shop_Controller.PurchaseSkin.
                    Data_Controller.CurrentUserData.Shop.CurrentCreddit -= Cost;
                    
                }

                return Outcome;

            case UnlockableType.Score:
                return CheckUnlcoked(Data_Controller.CurrentUserData.ClassicMode.BestScore);

            default:
                return !Locked;
        }

    }

    /// <summary>
    /// Re-checks progress-based unlocks and ignores the results. Credit is not handled here, so
    /// this never deducts coins.
    /// </summary>
    public void CheckSelfUnlocked()
    {
        switch (Type)
        {
            case UnlockableType.Advert:
                CheckUnlcoked(Data_Controller.CurrentUserData.ClassicMode.AddsWatched);
                break;
            case UnlockableType.Score:
                CheckUnlcoked(Data_Controller.CurrentUserData.ClassicMode.BestScore);
                break;
            case UnlockableType.Streak:
                CheckUnlcoked(Data_Controller.CurrentUserData.ClassicMode.Streak);
                break;
            case UnlockableType.Time:
                CheckUnlcoked(Data_Controller.CurrentUserData.ClassicMode.TimeSurvived);
                break;
            case UnlockableType.DaysPlayed:
                CheckUnlcoked(Data_Controller.CurrentUserData.DaysPlayed);
                break;
            default:
                break;
        }
    }


    public override string ToString()
    {
        switch (Type)
        {
            case UnlockableType.Advert:
                // Shows how many are still needed and adds a plural s above one. For example, Cost
                // 3 with 1 watched gives "Watch 2 adverts".
                int CurrentScore= Cost - Data_Controller.CurrentUserData.ClassicMode.AddsWatched;
                return string.Format(Condition+(CurrentScore>1?"s":""), CurrentScore);

            case UnlockableType.DaysPlayed:
                int CurrentScore2 = Cost - Data_Controller.CurrentUserData.DaysPlayed;
                return string.Format(Condition + (CurrentScore2 > 1 ? "s" : ""), CurrentScore2);

            default:
                // Other types show the full Cost, so Credit with Cost 50 gives "Buy: 50".
                return string.Format(Condition, Cost);


        }

    }

    public  void Selected()
    {

        SelectedAnim.Show();
        // OnSelected must already be assigned; Shop_Controller.Awake sets it.
        OnSelected.Invoke(ID);
    }

    public  void Unselected()
    {
        SelectedAnim.Hide();
    }
    /// <summary>
    /// At or above Cost, the chained assignment clears Locked and the stock entry indexed by ID
    /// together, so ID must be a valid stock index. It saves even when the item was already
    /// unlocked. Below Cost nothing changes.
    /// </summary>
    public  bool  CheckUnlcoked(float CurrentValue)
    {
        if(CurrentValue>=Cost)
        {
            Locked = Data_Controller.CurrentUserData.Shop.Stock[ID].Locked = false;
            Data_Controller.SaveData();
            LockedIcon.SetActive(Locked);
            return true;
        }
        return false;
    }
}
