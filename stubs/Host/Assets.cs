// Part of the host that stands in for the engine's player: the prefabs and resources the project's asset files
// would hold, built in code. Art is blank: materials carry values, sprites only a size and a pivot.
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    static class Assets
    {
        public static Tile TilePrefab;
        public static GameObject TileHitAreaPrefab;
        public static ScoreText ScoreTextPrefab;
        public static Image PreviewPrefab;
        public static AudioClip[] Notes;

        /// <summary>Registers what Resources.Load finds and builds the prefabs scenes point at.</summary>
        public static void Register()
        {
            Material background = new Material("MAT_Test_BACKGROUND"), coin = new Material("MAT_Coin");
            // Sprite.Create here takes a name, a width and height and a pivot, with no texture,
            // unlike Unity's, which cuts a sprite from a Texture2D by a rect.
            Engine.AddResource("Materials/MAT_Test_BACKGROUND", background);
            Engine.AddResource("Materials/MAT_Coin", coin);
            for (int i = 0; i < 39; i++)
                Engine.AddResource("PlayerSkins/" + i + "_S", Sprite.Create(i + "_S", 256, 256, new Vector2(128, 128)));

            Notes = new AudioClip[8];
            // AudioClip.Create here takes a name alone, while Unity's also needs the sample count,
            // channel count and frequency.
            for (int i = 0; i < Notes.Length; i++) Notes[i] = AudioClip.Create("note" + i);

            TileHitAreaPrefab = Engine.Prefab(HitArea);
            TilePrefab = Engine.Prefab(Tile);
            ScoreTextPrefab = Engine.Prefab(ScoreText);
            PreviewPrefab = Engine.Prefab(() => Ui("Preview", null, typeof(Image)).GetComponent<Image>());
            Engine.AddResource("CH/Classic_Player", Engine.Prefab(Player).gameObject);
            Engine.AddResource("UI/ClassicMode_UI", Engine.Prefab(ClassicModeUI));
            Engine.AddResource("UI/ClassicModeTutorial_UI", Engine.Prefab(TutorialUI));
        }

        static Material TileMaterial()
        {
            Material m = new Material("MAT_Tile");
            m.SetColor("_TopColor", new Color(1, 1, 1));
            m.SetColor("_BottomColor", new Color(0.8f, 0.8f, 0.9f));
            m.SetFloat("_Fade", 1);
            return m;
        }

        static Tile Tile()
        {
            GameObject go = Go("Tile", null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource));
            go.GetComponent<SpriteRenderer>().sharedMaterial = TileMaterial();
            Tile tile = go.AddComponent<Tile>();
            tile._SpikyThings = Go("Spikes", go.transform, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();

            tile._DeathFadeOff = go.AddComponent<S_T_Curv_ShaderSlider>();
            tile._DeathFadeOff.ShaderVariableName = "_Fade";
            tile._DeathFadeOff.ShaderSlider_Off = 0;
            tile._DeathFadeOff.ShaderSlider_On = 1;
            tile._DeathFadeOff.Transition_Time = .25f;

            tile._ColorFade = go.AddComponent<S_T_Curv_ShaderColor>();
            tile._ColorFade.ShaderColor = "_DeathColor";
            tile._ColorFade.ColorChange_Off = new Color(1, 1, 1, 0);
            tile._ColorFade.ColorChange_On = new Color(1, 0, 0, 1);
            tile._ColorFade.Transition_Time = .5f;
            return tile;
        }

        /// <summary>The tutorial's marker on a tile's side: fades in with the tile and pulses.</summary>
        static GameObject HitArea()
        {
            GameObject go = Go("TileHitArea", null, typeof(SpriteRenderer));
            go.GetComponent<SpriteRenderer>().sharedMaterial = new Material("MAT_HitArea");
            S_T_Curv_ScaleFade fade = go.AddComponent<S_T_Curv_ScaleFade>();
            fade.Scale_Off = fade.Scale_On = new Vector3(0.1340978f, 1, 1);
            fade.Fade_Off = 0;
            fade.Fade_On = 1;
            fade.Transition_Time = .25f;
            S_L_Curv_ShaderSlider pulse = go.AddComponent<S_L_Curv_ShaderSlider>();
            pulse.ShaderVariableName = "_Glow";
            pulse.ShaderSlider_On = 1;
            go.AddComponent<TileHitArea>().Fade = fade;
            return go;
        }

        static ScoreText ScoreText()
        {
            GameObject go = Ui("ScoreText", null);
            ScoreText score = go.AddComponent<ScoreText>();
            Text label = Label("Label", go.transform, "", 0);
            score._Score = label;
            UI_T_Curv_TxT_MoveFade move = label.gameObject.AddComponent<UI_T_Curv_TxT_MoveFade>();
            move.Img_Txt = label;
            move.RT_Src = (RectTransform)label.transform;
            move.Move_Off = Vector3.zero;
            move.Move_On = new Vector3(0, 100, 0);
            move.TFade_Off = 0;
            move.TFade_On = 1;
            move.Transition_Time = .3f;
            // Shown, it fades out again; hidden, the pop-up is free for the pool.
            move.On_Show.AddPersistentListener(move, "Hide");
            // Listeners are added here at run time by target and member name, as a scene file
            // stores them. Unity's own UnityEventTools.AddPersistentListener is editor-only and
            // takes a delegate, not a name.
            move.On_Hide.AddPersistentListener(score, "enabled", false);
            score._Tranistion = move;
            return score;
        }

        static Player Player()
        {
            GameObject go = Go("Classic_Player", null);
            go.transform.localPosition = new Vector3(0, -3, 0);
            Player player = go.AddComponent<Player>();
            player.Delay = .08f;
            GameObject body = Go("Body", go.transform);
            S_T_Curv_Scale show = body.AddComponent<S_T_Curv_Scale>();
            show.RT_Src = body.transform;
            show.Scale_Off = Vector3.zero;
            show.Scale_On = Vector3.one;
            show.Transition_Time = .3f;
            body.transform.localScale = Vector3.zero;
            player.ShowAnimation = show;

            GameObject skin = Go("Skin", body.transform, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Rigidbody2D), typeof(Animator));
            PlayerSkin playerSkin = skin.AddComponent<PlayerSkin>();
            playerSkin._SR = skin.GetComponent<SpriteRenderer>();
            playerSkin.LocalScale = new Vector3(.5f, .5f, 1);
            player.PlayerSKin = playerSkin;
            return player;
        }

        static RecordPanel Record(string name, Transform parent)
        {
            GameObject go = Ui(name, parent);
            RecordPanel panel = go.AddComponent<RecordPanel>();
            SetPrivate(panel, "BestText", Label("Best", go.transform, ""));
            Text current = Label("Current", go.transform, "");
            SetPrivate(panel, "CurrentText", current);
            panel.CurrentShow = TextFade(current);
            GameObject highlight = Ui("Highlight", go.transform);
            panel.Recordhighlight = Pop(highlight, false, .25f);
            panel.DifferenceText = Label("Difference", highlight.transform, "");
            panel._Green = new Color(0, 1, 0);
            panel._Red = new Color(1, 0, 0);
            return panel;
        }

        static GameObject ClassicModeUI()
        {
            GameObject root = Ui("ClassicMode_UI", null, typeof(Canvas));
            ClassicMode_UI ui = root.AddComponent<ClassicMode_UI>();
            ui.WordlPosPanel = Ui("WorldPos", root.transform).transform;
            ui.TextPopUp = ScoreTextPrefab;

            GameObject over = Ui("GameOver", root.transform);
            GameOverPanel panel = over.AddComponent<GameOverPanel>();
            ui._GameOverPanel = panel;
            panel._Anim = Fade(over, false, .4f);
            GameObject records = Ui("Records", over.transform);
            panel.AllToggleParrent = records;
            panel.ScorePanel = Record("Score", records.transform);
            panel.TimePanel = Record("Time", records.transform);
            panel.StreakPanel = Record("Streak", records.transform);
            panel.CurrentCredditText = Label("Coins", over.transform, "");
            panel.ContinueBTN = Button("Continue", over.transform, ui, "ReviveGame").gameObject;
            panel.AdvertBTN = Button("Advert", over.transform, panel, "WatchReviveAdd", "Watch an ad to revive").gameObject;
            panel.RestartBTN = Button("Restart", over.transform, ui, "RestartGame").gameObject;
            panel.BuyOutBTN = Button("BuyOut", over.transform, panel, "BuyOut", "");
            panel.BuyOutCostText = panel.BuyOutBTN.GetComponentInChildren<Text>();
            panel._Green = new Color(0, 1, 0);
            panel._Red = new Color(1, 0, 0);

            GameObject unlocked = Ui("NewUnlocked", over.transform);
            panel.NewUnlockedShow = Fade(unlocked, false, .3f);
            GameOveR_NewUnlockedPreview preview = unlocked.AddComponent<GameOveR_NewUnlockedPreview>();
            preview.PreviewPrefab = PreviewPrefab;
            preview.Holder = (RectTransform)Ui("Holder", unlocked.transform).transform;
            panel._NewUnlocked = preview;
            panel.NewUnlockedText = TextFade(Label("NewUnlockedText", over.transform, "New skins unlocked!"));

            GameObject pause = Ui("Pause", root.transform);
            ui.PauseMenu = Fade(pause, false, .3f);
            Button resume = Button("PauseContinue", pause.transform, ui.PauseMenu, "HideUnscaled", "Continue");
            resume.onClick.AddPersistentListener(ui, "ReviveGame");
            Button("Close", pause.transform, ui, "Close");
            return root;
        }

        static GameObject TutorialUI()
        {
            GameObject root = Ui("ClassicModeTutorial_UI", null, typeof(Canvas));
            ClassicModeTUTORIAL_UI ui = root.AddComponent<ClassicModeTUTORIAL_UI>();
            ui.WordlPosPanel = Ui("WorldPos", root.transform).transform;
            ui.ScorePRefab = ScoreTextPrefab;
            string[] texts = { "Tap the right side to move right", "Tap the left side to move left", "Hit five tiles from the side" };
            ui.Stages = new JToggle[texts.Length];
            for (int i = 0; i < texts.Length; i++)
            {
                GameObject stage = Ui("Stage" + i, root.transform);
                ui.Stages[i] = Fade(stage, false, .3f);
                Label("Text", stage.transform, texts[i]);
            }
            GameObject finished = Ui("Finished", root.transform);
            ui._Finished = Fade(finished, false, .3f);
            Label("Text", finished.transform, "Well done!");
            Button("Finish", finished.transform, ui, "Finished", "Play");

            Text died = Label("Died", root.transform, "Watch out from above!", 0);
            U_L_Curv_TxT_Fade loop = died.gameObject.AddComponent<U_L_Curv_TxT_Fade>();
            loop.Img_Txt = died;
            loop.AnimationCurve = AnimationCurve.EaseInOut(0, 0, 0.5f, 1);
            loop.AnimationCurve.postWrapMode = WrapMode.PingPong;
            loop.TFade_Off = 0;
            loop.TFade_On = 1;
            loop.Transition_Time = 1f;
            ui._PlayerDied = loop;
            return root;
        }
    }
}
