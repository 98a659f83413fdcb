/*
 * Checks the game's animation components, its sandbox helpers and tools, and two generators.
 * Toggle and loop types are found by base class and name prefix. Make puts each type on an object
 * carrying every target it might drive and fills its _On and _Off fields through Value. Snapshot
 * strings taken before and after each call then show whether the component moved, naming the type
 * when it did not. The sandbox tests start the Sandbox scene and check positions, texts, a
 * screenshot file and played sounds after host commands.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>Animation components, UI helpers and playtest tools.</summary>
    public class ComponentTests : Fixture
    {
        /// <summary>
        /// Finds every class in the assembly holding JToggle that derives from kind at any depth
        /// and whose name starts with one of the four prefixes; other subclasses are not tested.
        /// </summary>
        static Type[] Components(Type kind)
        {
            return typeof(JToggle).Assembly.GetTypes()
                .Where(t => t.IsSubclassOf(kind) && new[] { "U_", "UI_", "S_", "AU_" }.Any(p => t.Name.StartsWith(p))).ToArray();
        }

        /// <summary>An object with every kind of property the components move, and the component on it.</summary>
        static JamAnimationBase.JAnimation_Base Make(Type type)
        {
            // The sprite and image get separate materials so shader values written to either show
            // up separately in Snapshot.
            GameObject go = new GameObject(type.Name, typeof(RectTransform), typeof(Image), typeof(Text), typeof(CanvasGroup), typeof(SpriteRenderer), typeof(AudioSource));
            go.GetComponent<SpriteRenderer>().sharedMaterial = new Material("sprite");
            go.GetComponent<Image>().material = new Material("image");
            var c = (JamAnimationBase.JAnimation_Base)go.AddComponent(type);
            c.Link();
            foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                // A public Material field left empty gets the sprite renderer's material, which
                // Snapshot reads, so shader-driven components write where the test looks.
                if (f.FieldType == typeof(Material) && f.GetValue(c) == null) f.SetValue(c, go.GetComponent<SpriteRenderer>().material);
                // Only fields ending _On or _Off are filled; for example, a float ending _On gets
                // 1 and one ending _Off gets 0. GetElementType is null for a non-array field, so
                // only arrays take their element type's value.
                if (!f.Name.EndsWith("_On") && !f.Name.EndsWith("_Off")) continue;
                bool on = f.Name.EndsWith("_On");
                object one = f.FieldType.GetElementType() is Type e ? Value(e, on) : Value(f.FieldType, on);
                if (f.FieldType.IsArray)
                {
                    // An existing array keeps its length with every slot overwritten; a missing
                    // one becomes a single-slot array.
                    Array a = (Array)f.GetValue(c) ?? Array.CreateInstance(f.FieldType.GetElementType(), 1);
                    for (int i = 0; i < a.Length; i++) a.SetValue(one, i);
                    f.SetValue(c, a);
                }
                else f.SetValue(c, one);
            }
            return c;
        }

        /// <summary>
        /// On and off always differ; any type other than float, Vector3 or Vector2 gets a Color,
        /// opaque red when on and half-transparent blue when off.
        /// </summary>
        static object Value(Type t, bool on)
        {
            if (t == typeof(float)) return on ? 1f : 0f;
            if (t == typeof(Vector3)) return on ? new Vector3(2, 3, 1) : Vector3.zero;
            if (t == typeof(Vector2)) return on ? new Vector2(2, 3) : Vector2.zero;
            return on ? new Color(1, 0, 0, 1) : new Color(0, 0, 1, 0.5f);
        }

        /// <summary>
        /// Joins every property any component might move into one string, with floats at two
        /// decimals, so two snapshots match only when nothing changed beyond that precision.
        /// </summary>
        static string Snapshot(Component c)
        {
            GameObject go = c.gameObject;
            RectTransform rt = (RectTransform)go.transform;
            Material sprite = go.GetComponent<SpriteRenderer>().material, image = go.GetComponent<Image>().material;
            return string.Join(" ", rt.localScale, rt.localEulerAngles, rt.anchoredPosition, rt.sizeDelta, go.GetComponent<Image>().color,
                go.GetComponent<Image>().fillAmount.ToString("F2"), go.GetComponent<Text>().color, go.GetComponent<CanvasGroup>().alpha.ToString("F2"),
                go.GetComponent<SpriteRenderer>().color, sprite.GetFloat("_Fill").ToString("F2"), sprite.GetColor("_Fill"),
                image.GetFloat("_Fill").ToString("F2"), go.GetComponent<AudioSource>().volume.ToString("F2"));
        }

        [Fact]
        public void EachToggleMovesItsPropertyOnShowHideGoToAndExecute()
        {
            Type[] toggles = Components(typeof(JToggle));
            Assert.True(toggles.Length > 30);
            foreach (Type type in toggles)
            {
                JToggle t = (JToggle)Make(type);
                t.QuickHide();
                string off = Snapshot(t);
                t.Show();
                Engine.Run(1);
                string on = Snapshot(t);
                Assert.True(off != on, type.Name + " does not move");
                // GoTo(0.5) must land strictly between the hidden and shown states. Hide must
                // return exactly to the hidden snapshot, and Execute(1) sets the shown state at
                // once without running the engine.
                t.GoTo(0.5f);
                Engine.Run(1);
                Assert.True(Snapshot(t) != on && Snapshot(t) != off, type.Name + " GoTo");
                t.Hide();
                Engine.Run(1);
                Assert.True(off == Snapshot(t), type.Name + " Hide");
                t.Execute(1f);
                Assert.True(on == Snapshot(t), type.Name + " Execute");
            }
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void ToggleRulesForTimedCallsGoToAndAnInactiveParent()
        {
            JToggle t = (JToggle)Make(typeof(UI_T_Curv_Scale));
            t.QuickHide();
            // A timed Show, Hide or ShowNoCallbacks of 0.1 seconds has finished within 0.15.
            t.Show(0.1f);
            Engine.Run(0.15f);
            Assert.Equal(1f, t.Progress);
            t.Hide(0.1f);
            Engine.Run(0.15f);
            Assert.Equal(0f, t.Progress);
            t.ShowNoCallbacks(0.1f);
            Engine.Run(0.15f);
            Assert.Equal(1f, t.Progress);

            int preHides = 0;
            t.On_PreHide.AddListener(() => preHides++);
            // Going to 0 from fully shown raises On_PreHide once, at the call itself, before any
            // engine time passes.
            t.GoTo(0);
            Assert.Equal(1, preHides);
            Engine.Run(1);

            // Under an inactive parent nothing starts, so a later show is not blocked.
            GameObject parent = new GameObject("Parent");
            t.transform.SetParent(parent.transform);
            parent.SetActive(false);
            // With cancelation off, a running show would block the second Show, so reaching 1
            // means the first one started nothing.
            t.Allow_Cancelation = false;
            t.QuickHide();
            t.Show();
            parent.SetActive(true);
            t.Show();
            Engine.Run(1);
            Assert.Equal(1f, t.Progress);
        }

        [Fact]
        public void CurvesDriveRotationAndShaderAndHandAssignedListsAreSized()
        {
            U_L_Curv_Rotate rotate = (U_L_Curv_Rotate)Make(typeof(U_L_Curv_Rotate));
            rotate.Rotate_Off = new Vector3(0, 0, -90);
            rotate.Rotate_On = new Vector3(0, 0, 90);
            rotate.Execute(0.125f);
            // The curve gives 0.15625 at 0.125, so the angle is -90 + 180 × 0.15625 = -61.875,
            // which localEulerAngles reports in the range 0 to 360 as 298.125.
            Assert.Equal(360 - 90 + 180 * 0.15625f, rotate.transform.localEulerAngles.z, 2);

            U_T_Curv_ShaderSlider_A slider = (U_T_Curv_ShaderSlider_A)Make(typeof(U_T_Curv_ShaderSlider_A));
            slider.Execute(0.25f);
            Assert.Equal(0.15625f, slider.Mat_Src.GetFloat("_Fill"), 4);

            GameObject go = new GameObject("Hand", typeof(RectTransform), typeof(Image), typeof(Text));
            UI_T_Curv_ScaleFade_R_TxT fade = go.AddComponent<UI_T_Curv_ScaleFade_R_TxT>();
            // Only Img_Src is assigned by hand; after Link and the set and execute calls, Fade_On
            // holds one entry, matching that single image.
            fade.Img_Src = new[] { go.GetComponent<Image>() };
            fade.Link();
            fade.SetOff();
            fade.SetOn();
            fade.Execute(1f);
            Assert.Single(fade.Fade_On);
        }

        [Fact]
        public void EachLoopRepeatsWhileAnimatingAndStopsWhenAsked()
        {
            foreach (Type type in Components(typeof(JLoop)))
            {
                JLoop loop = (JLoop)Make(type);
                int ends = 0;
                loop.On_LoopEnd.AddListener(() => ends++);
                loop.QuickHide();
                string off = Snapshot(loop);
                loop.StartLoop();
                // Each loop must move within 0.2 seconds and end at least three times within two
                // more.
                Engine.Run(0.2f);
                Assert.True(off != Snapshot(loop), type.Name + " does not move");
                Engine.Run(2f);
                Assert.True(ends >= 3, type.Name + " does not loop");
                // After StopLoop and a settling second no further ends occur; Show(2) then runs
                // exactly two more loops within two seconds.
                loop.StopLoop();
                Engine.Run(1f);
                int stopped = ends;
                Engine.Run(1f);
                Assert.Equal(stopped, ends);
                loop.Show(2);
                Engine.Run(2f);
                Assert.Equal(stopped + 2, ends);
            }
            Assert.Empty(Engine.Errors);
        }

        void StartSandbox()
        {
            Game = new Host.Session(new Host.Options { SaveDir = SaveDir, Seed = 1, Scene = "Sandbox" }, Output);
        }

        [Fact]
        public void HelpersFollowTypeResizeAndSequence()
        {
            StartSandbox();
            Camera cam = Camera.main;
            Transform target = Host.Session.Find("Target").transform;
            Assert.Equal(cam.WorldToScreenPoint(new Vector3(2, 0, 0)).x, ((RectTransform)Host.Session.Find("Anchor").transform).anchoredPosition.x, 1);

            Run("wait 0.25");
            // Text.preferredHeight counts fontSize × 1.15 per line, so the box is three lines at
            // size 20 plus 100: 3 × 20 × 1.15 + 100 = 169.
            Assert.Equal(3 * 20 * 1.15f + 100, ((RectTransform)Host.Session.Find("TextBox").transform).sizeDelta.y, 2);
            Assert.Equal(new Vector3(5.625f / 5.12f, 10f / 10.24f, 1).ToString(), Host.Session.Find("Background").transform.localScale.ToString());
            Assert.False(Shown("Step0"));
            Assert.Equal("1.0000", Find<Text>("TimeShower").text);
            Run("click Type", "click Follow", "wait 0.3");
            string typed = Find<Text>("TypedText").text;
            // After 0.3 seconds the typing shows a strict, non-empty prefix of the sentence.
            Assert.True(typed.Length > 0 && typed.Length < "Tap to move".Length);
            Assert.StartsWith(typed, "Tap to move");
            Vector2 follower = ((RectTransform)Host.Session.Find("Follower").transform).anchoredPosition;
            Assert.Equal(cam.WorldToScreenPoint(target.position).x, follower.x, 1);
            Assert.Equal(target.position.x, Find<LineRenderer>("Tail").GetPosition(0).x, 3);

            Run("wait 0.5");
            Assert.True(Shown("Step0"));
            Assert.NotEqual(follower.x, ((RectTransform)Host.Session.Find("Follower").transform).anchoredPosition.x);
            Assert.Equal(cam.WorldToScreenPoint(target.position).y, ((RectTransform)Host.Session.Find("Follower").transform).anchoredPosition.y, 1);
            Run("wait 1");
            Assert.Equal("Tap to move", Find<Text>("TypedText").text);
            Assert.True(Shown("Step1"));
            Assert.False(Shown("Step2"));
            LineRenderer tail = Find<LineRenderer>("Tail");
            // The tail's second point lies on x between its first point and 0, within 0.01,
            // without being 0 itself.
            Assert.InRange(tail.GetPosition(1).x, Math.Min(tail.GetPosition(0).x, 0) - 0.01f, Math.Max(tail.GetPosition(0).x, 0) + 0.01f);
            Assert.NotEqual(0f, tail.GetPosition(1).x);

            Time.timeScale = 0.5f;
            Run("wait 0.1");
            Assert.Equal("0.5000", Find<Text>("TimeShower").text);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void ToolsCaptureMakePalettesPlayClipsAndRestart()
        {
            StartSandbox();
            Run("wait 0.1", "key Space");
            byte[] png = File.ReadAllBytes(Path.Combine(SaveDir, "ScreenShot.png"));
            // A PNG stores the width in bytes 16 to 19 and the height in bytes 20 to 23 as
            // big-endian integers, so the screenshot is 2160 wide and 3840 high.
            Assert.Equal(2160, (png[16] << 24) | (png[17] << 16) | (png[18] << 8) | png[19]);
            Assert.Equal(3840, (png[20] << 24) | (png[21] << 16) | (png[22] << 8) | png[23]);
            Image[] swatches = Enumerable.Range(0, 4).Select(i => Find<Image>("Swatch" + i)).ToArray();
            Assert.Equal(swatches[0].color, swatches[1].color);
            Assert.NotEqual(Color.white, swatches[0].color);
            Assert.NotEqual(swatches[0].color, swatches[2].color);

            Run("key RightArrow", "key RightArrow", "key RightArrow", "key LeftArrow");
            // Four keys give five sounds: clip0 first, then one step per key. The steps wrap from
            // clip2 to clip0 going right and from clip0 to clip2 going left.
            Assert.Equal(new[] { "clip0", "clip1", "clip2", "clip0", "clip2" }, Engine.PlayedSounds);

            ColorGeneratorSandBox sandbox = Find<ColorGeneratorSandBox>("Palette");
            sandbox.ComplimentaryColors();
            Color.RGBToHSV(sandbox.Mat.GetColor("_Color"), out float h1, out _, out _);
            Color.RGBToHSV(sandbox.Mat.GetColor("_Color2"), out float h2, out _, out _);
            Assert.Equal(0.5f, Math.Abs(h1 - h2), 3);
            sandbox.GeneratePallete();
            Color.RGBToHSV(swatches[0].color, out float b, out _, out _);
            Color.RGBToHSV(swatches[1].color, out float l, out _, out _);
            // The second swatch's hue is the first's minus 0.19, wrapped into 0 to 1; for example,
            // a first hue of 0.1 gives 0.91.
            Assert.Equal(Math.Round((b - 0.19f + 1) % 1, 3), Math.Round(l, 3));
            Assert.Equal(5, sandbox.GenerateColors_Harmony(5, 120, 240, 30, 10, 10, .8f, .9f).Count);

            Run("click Restart", "wait 0.1");
            Assert.Equal(0, Find<AudioTester>("AudioTester").ClipID);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void GeneratorsGiveTheirDocumentedResults()
        {
            bool[] rhythm = new MusicGenerator().RhythmPattern(8);
            Assert.Equal(8, rhythm.Length);
            // Eight steps, with neither the first nor the last set.
            Assert.False(rhythm[0] || rhythm[7]);

            Color[] split = ColorGeneratorGeneric.SplitComplimentaryColors(0.1f, 1, 1, true);
            float[] h = split.Select(c => { Color.RGBToHSV(c, out float x, out _, out _); return x; }).ToArray();
            Assert.InRange(h[0], 0.1f, 0.3f);
            // For base hue 0.1 the first hue falls between 0.1 and 0.3, and the other two sit 0.6
            // and 0.4 further round; for example, 0.2 gives 0.8 and 0.6.
            Assert.Equal((h[0] + 0.6f) % 1, h[1], 3);
            Assert.Equal((h[0] + 0.4f) % 1, h[2], 3);
        }
    }
}
