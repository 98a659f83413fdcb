// Part of the host that stands in for the engine's player: the playtest scene with the tools and UI helpers,
// built in code as its scene file would set it.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    static class SandboxScene
    {
        public static void Build()
        {
            Camera cam = MainCamera();

            UTILITY_CANVAS utility = Go("UTILITY_CANVAS", null).AddComponent<UTILITY_CANVAS>();

            GameObject audio = Go("AudioTester", null, typeof(AudioSource));
            AudioTester tester = audio.AddComponent<AudioTester>();
            tester.All_Clips = new[] { AudioClip.Create("clip0"), AudioClip.Create("clip1"), AudioClip.Create("clip2") };

            GameObject background = Go("Background", null, typeof(SpriteRenderer));
            // Sprite.Create here takes a name, a 512 by 1024 size and a pivot, with no texture,
            // unlike Unity's, which cuts a sprite from a Texture2D by a rect.
            background.GetComponent<SpriteRenderer>().sprite = Sprite.Create("Background", 512, 1024, new Vector2(256, 512));
            background.AddComponent<BackgroundScaler>();

            // A target circling the middle, and a tail following it.
            GameObject spinner = Ui("Spinner", null);
            U_L_Curv_Rotate spin = spinner.AddComponent<U_L_Curv_Rotate>();
            spin.RT_Src = (RectTransform)spinner.transform;
            spin.AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);
            spin.Rotate_On = new Vector3(0, 0, 359);
            spin.Transition_Time = 2;
            spin.Animating = true;
            GameObject target = Go("Target", spinner.transform);
            target.transform.localPosition = new Vector3(2, 0, 0);
            GameObject tail = Go("Tail", null, typeof(LineRenderer));
            LineRenderer line = tail.GetComponent<LineRenderer>();
            line.SetPosition(1, new Vector3(0, 10, 0));
            LineRendererTail follow = tail.AddComponent<LineRendererTail>();
            follow.LR = line;
            follow.No_Of_Points = 5;
            follow.HeadLengh = 2;
            follow.Delay = .1f;
            follow.Target = target.transform;

            GameObject canvas = Ui("Canvas", null, typeof(Canvas));
            Label("TimeShower", canvas.transform, "").gameObject.AddComponent<TimeShower>();
            Button("Restart", canvas.transform, utility, "RestartScene");

            Text typed = Label("TypedText", canvas.transform, "Tap to move");
            TypedText typer = typed.gameObject.AddComponent<TypedText>();
            typer.TypeSpeed = .1f;
            Button("Type", canvas.transform, typer, "Type");

            GameObject box = Ui("TextBox", canvas.transform);
            box.AddComponent<TextBoxtResize>();
            Label("Text", box.transform, "One\nTwo\nThree").fontSize = 20;

            GameObject anchor = Ui("Anchor", canvas.transform);
            UIWorldAnchor worldAnchor = anchor.AddComponent<UIWorldAnchor>();
            worldAnchor.Anchor = target.transform;
            worldAnchor.Main = cam;

            GameObject marker = Ui("Follower", canvas.transform);
            Fade(marker, false, .2f);
            ShowAndFollowUI follower = marker.AddComponent<ShowAndFollowUI>();
            Button("Follow", canvas.transform, null, null).onClick.AddPersistentListener(follower, "Show", target.transform);

            GameObject palette = Ui("Palette", canvas.transform);
            ColorGeneratorSandBox sandbox = palette.AddComponent<ColorGeneratorSandBox>();
            sandbox.Holder = new Image[4];
            for (int i = 0; i < 4; i++) sandbox.Holder[i] = Ui("Swatch" + i, palette.transform, typeof(Image)).GetComponent<Image>();
            sandbox.Saturation = .8f;
            sandbox.Value = .9f;
            sandbox.Mat = new Material("MAT_Palette");

            GameObject sequence = Ui("Sequence", canvas.transform);
            Jam.Animation_Sequancer sequencer = sequence.AddComponent<Jam.Animation_Sequancer>();
            sequencer.Actions = new List<Jam.Animation_Options>();
            sequencer.Delays = new List<float>();
            float[] delays = { .5f, 1f, 1.5f };
            for (int i = 0; i < delays.Length; i++)
            {
                sequencer.Transition.Add(Pop(Ui("Step" + i, sequence.transform), i == 2, .2f));
                sequencer.Actions.Add(i == 2 ? Jam.Animation_Options.Hide : Jam.Animation_Options.Show);
                sequencer.Delays.Add(delays[i]);
            }
        }
    }
}
