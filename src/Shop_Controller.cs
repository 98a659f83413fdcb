/*
 * Runs the skin shop screen. Awake pairs each ShopItem under ShopItemHolder with the saved stock
 * entry at the same index and routes selection to onElementSelected. Selecting equips an unlocked
 * skin, or shows the unlock prompt for a locked one, then swaps the preview sprite loaded from
 * Resources by skin ID. Raycasts on the blocker group are off while the preview animates and on
 * again when it finishes. SaveData follows each change to the saved shop state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Shop_Controller : MonoBehaviour {
    public JToggle CurrentSkinHolder;


    public Transform ShopItemHolder;
    private List<ShopItem> ShopItems;

    public ShopSelectionButton _SelectionButton;
    public CanvasGroup _SelectionBlocker;

    public JToggle MainPanel;
    public RectTransform ContentHolder;

    public Image Preview;
    public Text CurrentCreddit;

    private int CurrentlySelected;


    // Start is called before the first frame update
    void Awake() {

        JCouroutine.Start_WaitDo(1f,FitToScreen,this);

        ShopItems = new List<ShopItem>();
        ShopItem[] Temp_ShopItemCollection = ShopItemHolder.GetComponentsInChildren<ShopItem>();


        for (int i = 0; i < Temp_ShopItemCollection.Length; i++) {
            ShopItems.Add(Temp_ShopItemCollection[i]);
        }

        List<ShopItemData> ItemData = Data_Controller.CurrentUserData.Shop.Stock;

        // Items and stock are matched by position, so stock needs at least as many entries as
        // there are ShopItem children.
        for (int j = 0; j < ShopItems.Count; j++) {
            ShopItems[j].OnSelected = onElementSelected;
            ShopItems[j].SetData(ItemData[j]);
        }
        Data_Controller.SaveData();
        _SelectionButton.Hide();
    }

    void FitToScreen()
    {

        RectTransform Local_Rect = MainPanel.GetComponent<RectTransform>();
        RectTransform Parent_Rect = GetComponent<RectTransform>();
        Vector2 New_Pos= Parent_Rect.sizeDelta;
        // Moves the panel one parent width to the left, so a parent 1080 wide puts it at x -1080
        // and y 0.
        New_Pos.x *=-1;
        New_Pos.y =0;
        Local_Rect.anchoredPosition= New_Pos;

        MainPanel.SetOff();
        RectTransform Blocker_Rect = _SelectionBlocker.GetComponent<RectTransform>();
        // The height is half the parent height plus the blocker's own y offset.
        float New_SizeDelta = Parent_Rect.sizeDelta.y /2f+ Blocker_Rect.anchoredPosition.y;
        Blocker_Rect.sizeDelta = new Vector2(Blocker_Rect.sizeDelta.x, New_SizeDelta);


        Vector2 Content_SizeDelta = ContentHolder.sizeDelta;
        int ChildCount = ContentHolder.childCount;

        // Rows of three at 264 each. For example, 7 children need 3 rows, which is 792.
        Content_SizeDelta.y = Mathf.CeilToInt(ChildCount / 3f)*264;
        ContentHolder.sizeDelta = Content_SizeDelta;


    }


    public void onElementSelected(int ID)
    {
        if(ID != CurrentlySelected)//we want another skin
        {
            // ShopItems is indexed by ID here, so item IDs must match their positions in the list.
            ShopItems[CurrentlySelected]?.Unselected();
            CurrentlySelected = ID;
            ShopItems[CurrentlySelected]?.Selected();


            if(ShopItems[CurrentlySelected].Locked)//The Skin is locked
            {
                int Temp_ID = ShopItems.FindIndex(x => x.ID == ID);
                _SelectionButton.Show(ShopItems[Temp_ID]);
            }
            else//The skin is not locked
            {


                // An unlocked skin is equipped at once by storing its index.
                Data_Controller.CurrentUserData.Shop.CurrentlyPurchasedSkin = CurrentlySelected;
                Data_Controller.SaveData();
                _SelectionButton.Hide();
            }

            SwapPreviewSkin(CurrentlySelected);



        }
    }

    public void OnPreShopOpen()
    {
        CurrentCreddit.text = "Coins: "+ Data_Controller.CurrentUserData.Shop.CurrentCreddit.ToString();
        for (int i = 0; i < ShopItems.Count; i++)
        {
            // This runs on each opening, so progress made since the last visit can clear locks.
            ShopItems[i].CheckSelfUnlocked();
        }

        _SelectionButton.Hide();

    }

    public void SwapPreviewSkin(int ID)
    {

        _SelectionBlocker.blocksRaycasts = false;



        // The sprite is swapped inside the hide callback, so the change happens while the holder
        // is hidden.
        CurrentSkinHolder.Hide(delegate { // slide away the current skin

            Sprite Desired_Look = (Sprite)Resources.Load("PlayerSkins/" + ID + "_S", typeof(Sprite));
     
            Preview.sprite = Desired_Look;

            // Offsets by half the gap between 256 and the pivot. For example, a pivot of (128, 64)
            // gives (64, 96).
            Vector2 NewPos = new Vector2((256f - Desired_Look.pivot.x)/2f, (256f - Desired_Look.pivot.y)/2f);
            Preview.GetComponent<RectTransform>().anchoredPosition = NewPos;
     
            CurrentSkinHolder.Show(delegate
            {
                _SelectionBlocker.blocksRaycasts = true;
            });


        });

    }



    public void OnShopOpen()
    {

        // Restores the saved equipped skin and sets the preview directly, without the hide step.
        CurrentlySelected = Data_Controller.CurrentUserData.Shop.CurrentlyPurchasedSkin;

        Sprite Desired_Look = (Sprite)Resources.Load("PlayerSkins/" + CurrentlySelected + "_S", typeof(Sprite));
        Vector2 NewPos = new Vector2((256f - Desired_Look.pivot.x) / 2f, (256f - Desired_Look.pivot.y) / 2f);
        Preview.GetComponent<RectTransform>().anchoredPosition = NewPos;
        Preview.sprite = Desired_Look;

        // Selected also reaches onElementSelected. When the ID equals CurrentlySelected, that call
        // does nothing.
        ShopItems[CurrentlySelected].Selected();


        CurrentSkinHolder.Show(delegate {
            _SelectionBlocker.blocksRaycasts = true;
        });

    }

    public void OnShowClosed()
    {

        ShopItems[CurrentlySelected]?.Unselected();
        CurrentSkinHolder.Hide(delegate {
            _SelectionBlocker.blocksRaycasts = false;
        });







    }




    private void PurchaseSkin()
    {
        _SelectionButton.Hide();
        Data_Controller.CurrentUserData.Shop.CurrentlyPurchasedSkin = CurrentlySelected;
        Data_Controller.SaveData();
    }

    public void AttemptToUnlcokcurrentSkin()
    {
        // CheckUnlocked may spend credit. On success the coin label is refreshed and PurchaseSkin
        // equips and saves the skin.
        if(ShopItems[CurrentlySelected].CheckUnlocked())
        {
            Debug.Log("New Skin Unlocked");
            CurrentCreddit.text = "Credit: " + Data_Controller.CurrentUserData.Shop.CurrentCreddit.ToString();
            PurchaseSkin();
        }
        else
        {
            Debug.Log("SHop ITem Not Bought");
        }
    }




}
