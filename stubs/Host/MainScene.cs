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
            GameObject camObject = Go("Main Camera", null, typeof(Camera));
            camObject.tag = "MainCamera";
            camObject.transform.position = new Vector3(0, 0, -10);
            Camera cam = camObject.GetComponent<Camera>();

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

            Go("UTILITY_CANVAS", null).AddComponent<UTILITY_CANVAS>();
        }
    }
}
