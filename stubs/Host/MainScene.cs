// Part of the host that stands in for the engine's player: the main scene, built in code as its scene file
// would set it (serialized fields, buttons wired to the scripts' methods).
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    static class MainScene
    {
        public static void Build()
        {
            Camera cam = MainCamera();

            GameObject background = Go("Background", null, typeof(SpriteRenderer));
            background.GetComponent<SpriteRenderer>().sharedMaterial = (Material)Resources.Load("Materials/MAT_Test_BACKGROUND");

            GameObject gameObject = Go("GameController", null);
            GameController game = gameObject.AddComponent<GameController>();
            game._Cam = cam;

            GameObject factoryObject = Go("TileFactory", gameObject.transform, typeof(AudioSource));
            AU_T_Curv_Volume music = factoryObject.AddComponent<AU_T_Curv_Volume>();
            music.Audio_Src = factoryObject.GetComponent<AudioSource>();
            music.Volume_Off = 0;
            music.Volume_On = 1;
            State(music, true);
            TileFactory factory = factoryObject.AddComponent<TileFactory>();
            factory.TilePrefab = Assets.TilePrefab;
            factory.TileHItPRefabfab = Assets.TileHitAreaPrefab;
            factory.HitSoundBeats = Assets.Notes;
            factory._Cam = cam;
            factory.StartTemp = .6f;
            factory.TimeToChangePattern = 8;
            game._TileFactory = factory;

            GameObject death = Go("DeathZone", null, typeof(BoxCollider2D));
            death.transform.position = new Vector3(0, -9, 0);
            death.GetComponent<BoxCollider2D>().size = new Vector2(20, 2);
            game._Death = death.AddComponent<DeatZone>();

            // No EventSystem or GraphicRaycaster is built. Unity needs both for screen input to
            // reach a button on this canvas, whereas this host's Session.Click invokes a button's
            // onClick directly.
            GameObject canvas = Ui("Canvas", null, typeof(Canvas));
            GameObject uiObject = Ui("UI", canvas.transform);
            UI_Controller ui = uiObject.AddComponent<UI_Controller>();
            ui._Game = game;
            ui._Cam = cam;
            game.UI = ui;

            GameObject fade = Ui("ScreenFade", canvas.transform, typeof(Image));
            fade.GetComponent<Image>().color = new Color(0, 0, 0, 1);
            ui.ScreenFade = Fade(fade, true);

            GameObject menu = Ui("Menu", canvas.transform);
            ui.Menu = Fade(menu, false, .4f);
            Label("Title", menu.transform, "Four Lanes");

            GameObject settings = Ui("Settings", canvas.transform);
            ui.Settings = Pop(settings, false, .4f);
            Button audio = Button("Audio", settings.transform, ui, "OnAudioToggle");
            ui.AudioSettings = Pop(Ui("AudioOn", audio.transform, typeof(Image)), true, .25f);

            Button start = Button("Start", canvas.transform, ui, "StartPressed");
            ui.StartButton = Pop(start.gameObject, false, .4f);

            Button tutorial = Button("Tutorial", menu.transform, game, "StartTutorial");
            tutorial.gameObject.SetActive(false);
            ui.Tutorial = tutorial.gameObject;

            Shop(canvas.transform, menu.transform);
            Go("UTILITY_CANVAS", null).AddComponent<UTILITY_CANVAS>();
        }

        /// <summary>The skin shop: a panel sliding in from the left, opened by a button or a swipe.</summary>
        static void Shop(Transform canvas, Transform menu)
        {
            GameObject root = Ui("Shop", canvas);
            ((RectTransform)root.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
            Shop_Controller shop = root.AddComponent<Shop_Controller>();

            GameObject panel = Ui("ShopPanel", root.transform, typeof(CanvasGroup));
            UI_T_Curv_MoveCanvasGroup slide = panel.AddComponent<UI_T_Curv_MoveCanvasGroup>();
            slide.RT_Src = (RectTransform)panel.transform;
            slide.CG_Src = panel.GetComponent<CanvasGroup>();
            // Screen.width is the host's width option, which Session writes before the scene is
            // built, so the panel starts one screen-width off the left edge. In Unity the value
            // comes from the device.
            slide.Move_Off = new Vector3(-Screen.width, 0, 0);
            slide.CanvasGroup_On = 1;
            slide.RT_Src.anchoredPosition = slide.Move_Off;
            slide.CG_Src.alpha = 0;
            slide.On_PreShow.AddPersistentListener(shop, "OnPreShopOpen");
            slide.On_Show.AddPersistentListener(shop, "OnShopOpen");
            slide.On_Hide.AddPersistentListener(shop, "OnShowClosed");
            shop.MainPanel = slide;

            JSwipeToggle swipe = root.AddComponent<JSwipeToggle>();
            swipe._TargetToggle = slide;
            Button("ShopButton", menu, slide, "Show", "Shop");
            Button("CloseShop", panel.transform, slide, "Hide", "Back");

            shop.CurrentCreddit = Label("Coins", panel.transform, "");
            GameObject holder = Ui("SkinHolder", panel.transform);
            shop.CurrentSkinHolder = Pop(holder, false, .2f);
            shop.Preview = Ui("Preview", holder.transform, typeof(Image)).GetComponent<Image>();

            GameObject selection = Ui("Selection", panel.transform);
            ShopSelectionButton select = selection.AddComponent<ShopSelectionButton>();
            select._Anim = Pop(selection, false, .2f);
            select._Text = Label("Condition", selection.transform, "");
            select._Btn = Button("Unlock", selection.transform, shop, "AttemptToUnlcokcurrentSkin");
            shop._SelectionButton = select;
            shop._SelectionBlocker = Ui("Blocker", panel.transform, typeof(CanvasGroup)).GetComponent<CanvasGroup>();

            GameObject content = Ui("Content", panel.transform);
            shop.ContentHolder = (RectTransform)content.transform;
            shop.ShopItemHolder = content.transform;
            for (int i = 0; i < 39; i++)
            {
                GameObject itemObject = Ui("Item" + i, content.transform, typeof(Image));
                UI_T_Curv_ColorChange highlight = itemObject.AddComponent<UI_T_Curv_ColorChange>();
                highlight.Img_Src = itemObject.GetComponent<Image>();
                highlight.ColorChange_Off = new Color(.5f, .5f, .5f, 1);
                highlight.ColorChange_On = Color.white;
                highlight.Img_Src.color = highlight.ColorChange_Off;
                highlight.Transition_Time = .2f;
                ShopItem item = itemObject.AddComponent<ShopItem>();
                itemObject.AddComponent<Button>().onClick.AddPersistentListener(item, "Selected");
                Ui("Icon", itemObject.transform, typeof(Image)).GetComponent<Image>().sprite = (Sprite)Resources.Load("PlayerSkins/" + i + "_S");
                item.LockedIcon = Ui("Locked", itemObject.transform, typeof(Image));
            }
        }
    }
}
