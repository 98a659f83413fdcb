/*
 * Puts the player into game over with a chosen coin balance, best score and optional remote
 * settings file, then checks the revive choices. Those choices are paying coins, watching a
 * rewarded ad, and taking speed, acceleration and revive cost from remote values. DieWithCoins is
 * the common setup for every test. Dispose clears the static remote file path and the scripted ad
 * result so that neither carries into the next test.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>Revive by coins or rewarded ad, and remote tuning.</summary>
    public class ReviveTests : Fixture
    {

        void DieWithCoins(int coins, string remote = null, int bestScore = 0)
        {
            // The tutorial is marked done before Start is clicked. TutorialTests shows that Start
            // opens the tutorial when it is not done.
            WriteSave(d => { d.TutorialCompleted = true; d.Shop.CurrentCreddit = coins; d.ClassicMode.BestScore = bestScore; });
            // FilePath is assigned inside the write, so the remote file exists under the save
            // folder before Launch reads it.
            if (remote != null) File.WriteAllText(RemoteSettings.FilePath = Path.Combine(SaveDir, "remote.json"), remote);
            Launch();
            Run("wait 1", "click Start", "wait 1.5");
            // The player is killed directly on FirstTile. The test then waits 3 seconds for the
            // GameOver panel.
            Mode.PlayerDied(FirstTile);
            Run("wait 3");
            Assert.True(Shown("GameOver"));
        }

        public override void Dispose() { RemoteSettings.FilePath = null; UnityEngine.Advertisements.Advertisement.NextResult = null; base.Dispose(); }

        [Fact]
        public void BuyOutDeductsTheCostAndContinues()
        {
            DieWithCoins(300);
            Assert.True(Find<Button>("BuyOut").interactable);
            Assert.True(Game.Click("BuyOut"));
            // The balance of 300 minus the default revive cost of 250 (see the fallback test)
            // leaves 50.
            Assert.Equal(50, (int)Save()["Shop"]["CurrentCreddit"]);
            Run("wait 1");
            Assert.False(Shown("GameOver"));
            Assert.False(Mode.Game_Over);
            // The condition never holds, so play runs the full 6 seconds. After that, time scale
            // must be back near normal and tiles must still be present.
            PlayUntil(() => false, 6);
            Assert.InRange(Time.timeScale, 0.99f, 1.2f);
            Assert.NotEmpty(Host.Session.Tiles());
        }

        [Fact]
        public void BuyOutDoesNotAnswerWithTooFewCoins()
        {
            // 249 is one coin below the cost of 250, so Click reports no response and the balance
            // stays at 249.
            DieWithCoins(249);
            Assert.False(Game.Click("BuyOut"));
            Assert.Equal(249, Data_Controller.CurrentUserData.Shop.CurrentCreddit);
            Assert.True(Shown("GameOver"));
        }

        [Fact]
        public void FinishedAdCountsLeavesContinueAndIsOfferedOncePerRun()
        {
            UnityEngine.Advertisements.Advertisement.NextResult = UnityEngine.Advertisements.ShowResult.Finished;
            // A best score of 100 meets item 1's goal ("Score 100 Points"), so the preview holder
            // starts with one skin. The finished ad sets AddsWatched to 1, which unlocks item 6,
            // and its preview "6_S" takes the single slot.
            DieWithCoins(0, bestScore: 100);
            Transform previews = Host.Session.Find("Holder").transform;
            Assert.Equal(1, previews.childCount);
            Assert.True(Game.Click("Advert"));
            Run("wait 1");
            Assert.Equal(1, (int)Save()["ClassicMode"]["AddsWatched"]);
            Assert.False((bool)Save()["Shop"]["Stock"][6]["Locked"]);
            // The skin the ad unlocked replaces the earlier preview.
            Assert.Equal(1, previews.childCount);
            Assert.Equal("6_S", previews.GetComponentInChildren<Image>().sprite.name);
            Assert.True(Shown("Continue"));
            Assert.False(Shown("Advert") || Shown("Restart") || Shown("BuyOut"));

            Run("click Continue", "wait 1");
            Assert.False(Mode.Game_Over);
            // A second death in the same run must not offer the ad again.
            Mode.PlayerDied(FirstTile);
            Run("wait 3");
            Assert.False(Shown("Advert"));
        }

        [Fact]
        public void SkippedAdChangesNothing()
        {
            UnityEngine.Advertisements.Advertisement.NextResult = UnityEngine.Advertisements.ShowResult.Skipped;
            DieWithCoins(0);
            // A skipped ad leaves AddsWatched at 0 and keeps both Advert and Restart on offer,
            // with no Continue.
            Run("click Advert", "wait 1");
            Assert.Equal(0, (int)Save()["ClassicMode"]["AddsWatched"]);
            Assert.True(Shown("Advert") && Shown("Restart"));
            Assert.False(Shown("Continue"));
        }

        [Fact]
        public void NoAdReadyOffersNoAdvert()
        {
            // With no scripted ad result, the Advert button stays hidden.
            DieWithCoins(0);
            Assert.False(Shown("Advert"));
        }

        [Fact]
        public void RemoteValuesAreTakenAndSaved()
        {
            // The remote keys carry a GM_Classic_ prefix and are saved under ClassicMode without
            // it. 120 coins covers the remote cost of 100, so BuyOut is interactable and its label
            // shows the new cost.
            DieWithCoins(120, "{\"GM_Classic_Max_Speed\": 5, \"GM_Classic_TempoAcceleration\": 0.1, \"GM_Classic_BuyOut_Cost\": 100}");
            var mode = Save()["ClassicMode"];
            Assert.Equal(5f, (float)mode["Max_Speed"]);
            Assert.Equal(0.1f, (float)mode["TempoAcceleration"]);
            Assert.Equal(100, (int)mode["BuyOut_Cost"]);
            Assert.Equal("Revive: 100", Find<Button>("BuyOut").GetComponentInChildren<Text>().text);
            Assert.True(Find<Button>("BuyOut").interactable);
        }

        [Fact]
        public void MissingOrNonPositiveRemoteValuesFallBackToDefaults()
        {
            // Speed -1 is non-positive and acceleration is absent. The expected values are the
            // defaults for all three, 3.5, 0.04 and 250, the cost included, even though 100 is
            // supplied.
            DieWithCoins(0, "{\"GM_Classic_Max_Speed\": -1, \"GM_Classic_BuyOut_Cost\": 100}");
            var mode = Save()["ClassicMode"];
            Assert.Equal(3.5f, (float)mode["Max_Speed"]);
            Assert.Equal(0.04f, (float)mode["TempoAcceleration"]);
            Assert.Equal(250, (int)mode["BuyOut_Cost"]);
            Assert.Equal("Revive: 250", Find<Button>("BuyOut").GetComponentInChildren<Text>().text);
        }
    }
}
