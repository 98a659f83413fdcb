/*
 * Drives the classic mode end to end through a Host.Session, sending text commands such as wait,
 * tap, click and key, and reading results back from the scene. State is read through small
 * helpers: the shop credit from Data_Controller, the mode's non-public score by reflection, and
 * panel texts by object name. Some tests call the mode's hit, miss and death methods directly with
 * the factory's first tile. That lets counts and records be checked against exact numbers without
 * real play.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>The classic run, death and game over, pause and close.</summary>
    public class ClassicTests : Fixture
    {
        static int Coins { get { return Data_Controller.CurrentUserData.Shop.CurrentCreddit; } }
        static Player ThePlayer { get { return Find<Player>("Classic_Player(Clone)"); } }
        /// <summary>
        /// Score is a non-public instance field of GM_Classic, so it is read by reflection from the
        /// current mode; if the field is renamed, GetField returns null and this getter throws.
        /// </summary>
        static int Score { get { return (int)typeof(GM_Classic).GetField("Score", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Mode); } }
        static string TextOf(string path) { return Host.Session.Find(path).GetComponent<Text>().text; }
        /// <summary>
        /// Takes the first Text under the panel whose object name equals part; First throws when
        /// none matches, which fails the test.
        /// </summary>
        static string Record(string panel, string part)
        {
            return Host.Session.Find(panel).GetComponentsInChildren<Text>().First(t => t.name == part).text;
        }

        /// <summary>
        /// The save is written before Launch, whose ForgetSave makes Data_Controller read this file
        /// on its next access, so the run starts with the tutorial marked done.
        /// </summary>
        void StartRun(int seed = 1)
        {
            WriteSave(d => d.TutorialCompleted = true);
            Launch(seed);
            Run("wait 1", "click Start", "wait 1");
        }

        [Fact]
        public void RunScoresDiesShowsThePanelAndRestarts()
        {
            StartRun();
            Run("wait 2");
            var tiles = Host.Session.Tiles();
            for (int i = 1; i < tiles.Count; i++) Assert.NotEqual(tiles[i - 1].lane, tiles[i].lane);
            int lane = Player.Position_ID;
            // A tap at 0.8 raises Position_ID by one, as PlayUntil also assumes; a tap at 0.2
            // lowers it by one.
            Run("tap 0.8", "wait 0.3");
            Assert.Equal(lane + 1, Player.Position_ID);

            Assert.True(PlayUntil(() => Coins >= 3, 60));
            Assert.Contains(Engine.SceneObjects, o => o.name == "Label" && o.GetComponent<Text>().text == Score.ToString());
            float speed = Time.timeScale;
            // With dodging and hitting off, the player stands still until a tile lands on it;
            // death shows as the time scale falling below 0.5.
            Assert.True(PlayUntil(() => Time.timeScale < 0.5f, 30, dodge: false, hit: false));
            int score = Score;
            Run("wait 2");
            // Two seconds after death the slowdown has settled at 0.1.
            Assert.Equal(0.1f, Time.timeScale, 3);
            Assert.True(Shown("GameOver"));
            Assert.Equal(score.ToString(), Record("Score", "Current"));
            Assert.Equal(score, (int)Save()["ClassicMode"]["BestScore"]);

            Run("click Restart", "wait 0.1");
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(0, Score);
            Assert.False(Mode.Game_Over);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void MultiplierFollowsTheThresholdsAndAMissResetsIt()
        {
            StartRun();
            // The first hit is taken right after two taps; the assertion expects the player back
            // in the lane it held before the second tap.
            Tile tile = FirstTile;
            Run("tap 0.2");
            int lane = Player.Position_ID;
            Run("tap 0.8");
            Mode.PlayerHitTile(tile, ThePlayer);
            Assert.Equal(lane, Player.Position_ID);
            // Each hits entry is a running hit total and coins the credit expected after it. The
            // steps give the multiplier: x1 for hits 1 to 6, x2 for 7 to 20, x3 for 21 to 50, x4
            // for 51 to 101 and x5 from 102. For example, 20 hits give 6 + 14 × 2 = 34, and 110
            // give 328 + 9 × 5 = 373.
            int[] hits = { 5, 6, 7, 20, 21, 50, 51, 101, 102, 110 };
            int[] coins = { 5, 6, 8, 34, 37, 124, 128, 328, 333, 373 };
            int done = 1;
            for (int i = 0; i < hits.Length; i++)
            {
                while (done < hits[i]) { Mode.PlayerHitTile(tile, ThePlayer); done++; }
                Assert.Equal(coins[i], Coins);
                Assert.Equal(coins[i], Score);
            }
            Assert.Contains(Engine.SceneObjects, o => o.name == "Label" && o.GetComponent<Text>().text == "x2");
            // A tile falling past into the death zone resets the multiplier.
            Assert.True(PlayUntil(() => Engine.SceneObjects.Any(o => o.name == "Label" && o.GetComponent<Text>().text == "x1"), 20, hit: false));
            // After the miss one hit adds just 1, so the multiplier is back to x1.
            Mode.PlayerHitTile(tile, ThePlayer);
            Assert.Equal(374, Coins);
        }

        [Fact]
        public void PatternsRaiseTheTempoAndStepTheBackground()
        {
            StartRun();
            // A pattern adds one TempoAcceleration, ramping up from the current speed over 0.25.
            Mode.OnPatternFinished();
            Assert.InRange(Time.timeScale, 1f, 1.01f);
            PlayUntil(() => false, 1);
            Assert.Equal(1.04f, Time.timeScale, 3);

            Material bg = (Material)Resources.Load("Materials/MAT_Test_BACKGROUND");
            Color before = bg.GetColor("_Color");
            // Further patterns push the speed past 1.05, by which point the background material's
            // color has changed.
            Assert.True(PlayUntil(() => Time.timeScale > 1.05f, 20));
            Assert.NotEqual(before, bg.GetColor("_Color"));
        }

        [Fact]
        public void BackgroundStepsKeepTheirSaturationAndDarkenFromTheFifth()
        {
            Launch();
            ColorGenerator colors = new ColorGenerator();
            // Saturation and value of the lower color are taken before any step; the wait lets the
            // five steps' transitions finish.
            Color.RGBToHSV(colors.GetLowerColor(), out _, out float saturation, out float value);
            for (int i = 0; i < 5; i++) colors.ProgressColor(Find<UI_Controller>("UI"));
            Run("wait 1.5");
            Color.RGBToHSV(colors.GetLowerColor(), out _, out float s, out float v);
            Assert.Equal(saturation, s, 3);
            // After five steps value has dropped by 0.09 while saturation is kept, and the middle
            // hue is the mean of the lower and upper hues.
            Assert.Equal(value - 0.09f, v, 3);
            Color upper = colors.GetUpperColor();
            Assert.True(upper.r >= 0 && upper.g >= 0 && upper.b >= 0, upper.ToString());

            Color.RGBToHSV(colors.GetLowerColor(), out float h1, out _, out _);
            Color.RGBToHSV(upper, out float h2, out _, out _);
            Color.RGBToHSV(colors.GetMiddle(), out float middle, out _, out _);
            Assert.Equal((h1 + h2) / 2, middle, 3);
        }

        [Fact]
        public void RecordsAreRaisedOnlyWhereBeaten()
        {
            // Starting records of best 10, streak 3 and 1000 seconds let each result land on
            // either side.
            WriteSave(d => { d.TutorialCompleted = true; d.ClassicMode.BestScore = 10; d.ClassicMode.Streak = 3; d.ClassicMode.TimeSurvived = 1000; });
            Launch();
            Run("wait 1", "click Start", "wait 1");
            Tile tile = FirstTile;
            for (int i = 0; i < 4; i++) Mode.PlayerHitTile(tile, ThePlayer);
            Mode.PlayerDied(tile);
            // The slowdown to 0.1 starts from the run's own speed.
            Assert.InRange(Time.timeScale, 0.95f, 1f);
            Run("wait 3");
            // Four hits score 4 against a best of 10, giving -6 with 10 kept. A streak of 4 beats
            // 3, giving +1, and is saved. The short survival time gives a negative difference, and
            // 1000 stays saved.
            Assert.Equal("4", Record("Score", "Current"));
            Assert.Equal("10", Record("Score", "Best"));
            Assert.Equal("-6", Record("Score", "Difference"));
            Assert.Equal("+1", Record("Streak", "Difference"));
            Assert.StartsWith("-", Record("Time", "Difference"));
            Assert.Equal(10, (int)Save()["ClassicMode"]["BestScore"]);
            Assert.Equal(4, (int)Save()["ClassicMode"]["Streak"]);
            Assert.Equal(1000f, (float)Save()["ClassicMode"]["TimeSurvived"]);

            Run("click Restart", "wait 0.5");
            for (int i = 0; i < 12; i++) Mode.PlayerHitTile(tile, ThePlayer);
            Mode.PlayerDied(tile);
            Run("wait 3");
            // Six hits at x1, then six at x2.
            Assert.Equal("+8", Record("Score", "Difference"));
            Assert.Equal(18, (int)Save()["ClassicMode"]["BestScore"]);

            // A run's streak is its longest, not the one running at death.
            Run("click Restart", "wait 0.5");
            for (int i = 0; i < 3; i++) Mode.PlayerHitTile(tile, ThePlayer);
            // TileLeftScreen is the miss that ends the three-hit streak; the hit after it starts a
            // new streak of 1.
            Mode.TileLeftScreen(tile);
            Mode.PlayerHitTile(tile, ThePlayer);
            Mode.PlayerDied(tile);
            Run("wait 3");
            Assert.Equal("3", Record("Streak", "Current"));
        }

        [Fact]
        public void PauseStopsTimeAndContinueRampsBack()
        {
            StartRun();
            // Escape stops time at once; the tile list then stays equal over a paused second.
            Run("wait 1", "key Escape");
            Assert.Equal(0f, Time.timeScale);
            Run("wait 0.5");
            Assert.True(Shown("PauseContinue"));
            var frozen = Host.Session.Tiles();
            Run("wait 1");
            Assert.Equal(frozen, Host.Session.Tiles());
            Run("click PauseContinue", "wait 0.1");
            // Continue restarts near 0.1 and ramps back to about full speed within seven game
            // seconds while PlayUntil keeps the player alive.
            Assert.Equal(0.1f, Time.timeScale, 1);
            PlayUntil(() => false, 7);
            Assert.False(Mode.Game_Over);
            Assert.InRange(Time.timeScale, 0.99f, 1.2f);
            Assert.False(Shown("PauseContinue"));
            Assert.NotEqual(frozen, Host.Session.Tiles());

            // The host's resume command leaves the game paused with time at 0.
            Run("resume");
            Assert.Equal(0f, Time.timeScale);
        }

        [Fact]
        public void CloseReturnsToTheMenuAndStopsTheTiles()
        {
            StartRun();
            // Closing from the pause menu restores normal time, removes every tile and destroys
            // the classic UI clone.
            Run("wait 1", "key Escape", "wait 0.5", "click Close", "wait 2");
            Assert.True(Shown("Start"));
            Assert.True(Shown("Tutorial"));
            Assert.Equal(1f, Time.timeScale);
            Assert.Empty(Host.Session.Tiles());
            Assert.Null(Host.Session.Find("ClassicMode_UI(Clone)"));

            Run("click Start", "wait 3.1");
            // A new run after closing spawns four to six tiles within 3.1 seconds.
            Assert.InRange(Host.Session.Tiles().Count, 4, 6);

            Run("key Escape", "wait 0.5", "click Close", "wait 1", "click Tutorial", "wait 1.5");
            Assert.True(Shown("Stage0"));
            Assert.Empty(Engine.Errors);
        }
    }
}
