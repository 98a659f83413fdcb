/*
 * Checks the skin shop. Each test writes a save, launches, opens the shop and clicks items, then
 * reads coins, locks and the equipped skin from three places: the save file, the live
 * Data_Controller data and UI text. Item ids map to goals: 1 needs a best score of 100, 3 costs
 * 500 coins, 6 needs one ad, 9 needs 25 seconds survived, 11 needs two days played, and 12 needs a
 * streak of 50. Goals are checked when the shop opens. The last test writes an older, shorter save
 * straight to the file to check that launch upgrades it.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>The skin shop and its unlocks, and the save upgrade.</summary>
    public class ShopTests : Fixture
    {
        void OpenShop(Action<UserData> save)
        {
            WriteSave(save);
            Launch();
            // The test waits 1.5 seconds for the menu before clicking ShopButton.
            Run("wait 1.5", "click ShopButton", "wait 1");
        }

        /// <summary>
        /// Reads the in-memory data, not the saved file.
        /// </summary>
        static bool Locked(int id) { return Data_Controller.CurrentUserData.Shop.Stock[id].Locked; }
        static string Condition { get { return Find<Text>("Condition").text; } }

        [Fact]
        public void OpeningShowsCoinsAndTheEquippedSkin()
        {
            OpenShop(d => { d.Shop.CurrentCreddit = 42; d.Shop.Stock[4].Locked = false; d.Shop.CurrentlyPurchasedSkin = 4; });
            Assert.Equal("Coins: 42", Find<Text>("Coins").text);
            Assert.Equal("4_S", Find<Image>("Preview").sprite.name);
        }

        [Fact]
        public void LockedSkinsShowTheirConditions()
        {
            OpenShop(d => { });
            Run("click Item1", "wait 1");
            Assert.Equal("Score 100 Points", Condition);
            Run("click Item3", "wait 1");
            Assert.Equal("Buy: 500", Condition);
            Run("click Item11", "wait 1");
            Assert.Equal("Play 2 more days", Condition);
            // Clicking locked items only shows their condition and never equips them, so skin 0
            // stays equipped.
            Assert.Equal(0, (int)Save()["Shop"]["CurrentlyPurchasedSkin"]);
        }

        [Fact]
        public void CoinSkinIsBoughtEquippedAndWornNextRun()
        {
            OpenShop(d => { d.TutorialCompleted = true; d.Shop.CurrentCreddit = 500; });
            Run("click Item3", "wait 1", "click Unlock", "wait 1");
            // 500 coins minus the 500 cost leaves 0, and the bought skin is equipped at once.
            Assert.Equal(0, (int)Save()["Shop"]["CurrentCreddit"]);
            Assert.False((bool)Save()["Shop"]["Stock"][3]["Locked"]);
            Assert.Equal(3, (int)Save()["Shop"]["CurrentlyPurchasedSkin"]);

            Run("click CloseShop", "wait 1", "click Start", "wait 1");
            // The next run shows the equipped skin as the player's sprite "3_S".
            Assert.Equal("3_S", Find<SpriteRenderer>("Skin").sprite.name);
        }

        [Fact]
        public void CoinSkinIsRefusedBelowItsCost()
        {
            OpenShop(d => d.Shop.CurrentCreddit = 499);
            Run("click Item3", "wait 1", "click Unlock", "wait 1");
            Assert.True(Locked(3));
            Assert.Equal(499, Data_Controller.CurrentUserData.Shop.CurrentCreddit);
            Assert.Equal(0, (int)Save()["Shop"]["CurrentlyPurchasedSkin"]);
        }

        [Fact]
        public void SelectingAnUnlockedSkinEquipsIt()
        {
            OpenShop(d => d.Shop.Stock[2].Locked = false);
            Run("click Item2", "wait 1");
            Assert.Equal(2, (int)Save()["Shop"]["CurrentlyPurchasedSkin"]);
            // Equipping an unlocked skin leaves the Selection object hidden.
            Assert.False(Shown("Selection"));
        }

        /// <summary>Each goal unlocks on opening when its value reaches the cost exactly, and not one below.</summary>
        [Theory]
        [InlineData(1, "BestScore", 100)]
        [InlineData(6, "AddsWatched", 1)]
        [InlineData(9, "TimeSurvived", 25)]
        [InlineData(12, "Streak", 50)]
        [InlineData(11, "DaysPlayed", 2)]
        public void GoalsUnlockOnOpeningAtTheirCost(int item, string stat, int cost)
        {
            // DaysPlayed lives on UserData, while the other stats are ClassicModeData fields set
            // by reflection. TimeSurvived is boxed as a float to match its field type, so cost 25
            // is tried as 24f and then as 25f.
            Action<UserData, int> set = (d, v) =>
            {
                if (stat == "DaysPlayed") d.DaysPlayed = v;
                else typeof(ClassicModeData).GetField(stat).SetValue(d.ClassicMode, stat == "TimeSurvived" ? (object)(float)v : v);
            };
            OpenShop(d => set(d, cost - 1));
            Assert.True(Locked(item));
            // Each OpenShop relaunches with a new save, so the second call sees only the value at
            // the cost.
            OpenShop(d => set(d, cost));
            Assert.False(Locked(item));
            Assert.False((bool)Save()["Shop"]["Stock"][item]["Locked"]);
        }

        [Fact]
        public void SwipeOpensAndClosesThePanel()
        {
            WriteSave(d => d.Shop.CurrentCreddit = 7);
            Launch();
            // A 200-unit drag does not open the panel, a 400-unit drag opens it with the coin
            // count shown, and a -400 drag closes it.
            Run("wait 1.5", "drag Shop 200 0", "wait 1");
            Assert.False(Shown("ShopPanel"));
            Run("drag Shop 400 0", "wait 1");
            Assert.True(Find<JToggle>("ShopPanel").Is_Open);
            Assert.Equal("Coins: 7", Find<Text>("Coins").text);
            Run("drag Shop -400 0", "wait 1");
            Assert.False(Shown("ShopPanel"));
        }

        [Fact]
        public void OlderSaveGainsTheNewStockAndKeepsItsUnlocks()
        {
            UserData old = new UserData();
            // Removing 6 entries from index 33 leaves 33 entries, ids 0 to 32. The item-2 cost and
            // type changes stand in for an older save's values.
            old.Shop.Stock.RemoveRange(33, 6);
            old.Shop.Stock[5].Locked = false;
            old.Shop.Stock[2].Cost = 1;
            old.Shop.Stock[2].Type = 1;
            // The save is written straight to SaveFile, bypassing WriteSave.
            File.WriteAllText(SaveFile, old.ToJson());

            Launch();
            var stock = Save()["Shop"]["Stock"];
            Assert.Equal(39, ((Newtonsoft.Json.Linq.JArray)stock).Count);
            Assert.False((bool)stock[5]["Locked"]);
            // After the upgrade the stock is back to 39 entries and item 5's unlock is kept. Item
            // 2's cost and type return to 300 and 0, and the last entry gets ID 38.
            Assert.Equal(300, (int)stock[2]["Cost"]);
            Assert.Equal(0, (int)stock[2]["Type"]);
            Assert.Equal(38, (int)stock[38]["ID"]);
        }
    }
}
