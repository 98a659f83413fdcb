/*
 * Walks the tutorial from Start into classic mode in one run. Scripted taps advance Stage0 through
 * Stage2. PlayUntil then drives play through a death, the recovery and the Finish button. The end
 * checks that completion is saved and that the tutorial UI is replaced by the classic mode UI with
 * tiles running.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The tutorial from Start to classic mode.</summary>
    public class TutorialTests : Fixture
    {
        [Fact]
        public void TutorialPlaysThroughToClassicMode()
        {
            Launch();
            Run("wait 1", "click Start", "wait 1.2");
            Assert.True(Shown("Stage0"));
            Assert.NotNull(Host.Session.Find("Classic_Player(Clone)"));
            Run("tap 0.8", "wait 0.5");
            Assert.True(Shown("Stage1"));
            Run("tap 0.2", "wait 0.5");
            Assert.True(Shown("Stage2"));

            // Standing still, a tile lands on the player: the death loop plays, time slows, then recovers.
            Assert.True(PlayUntil(() => Time.timeScale < 0.5f, 20, dodge: false, hit: false));
            Assert.True(Find<U_L_Curv_TxT_Fade>("Died").Animating);
            Assert.True(PlayUntil(() => Time.timeScale == 1f, 10, hit: false));
            Assert.Contains(Engine.SceneObjects, o => o.GetComponent<TileHitArea>() != null);

            Assert.True(PlayUntil(() => Shown("Finish"), 90));
            Run("click Finish", "wait 1");
            Assert.True((bool)Save()["TutorialCompleted"]);
            Assert.Null(Host.Session.Find("ClassicModeTutorial_UI(Clone)"));
            Assert.NotNull(Host.Session.Find("ClassicMode_UI(Clone)"));
            Assert.Empty(Engine.Errors);
            Assert.NotEmpty(Host.Session.Tiles());
        }
    }
}
