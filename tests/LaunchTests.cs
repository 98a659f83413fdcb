using System;
using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class LaunchTests : Fixture
    {
        static void Launch()
        {
            Engine.AddScene("Main", () =>
            {
                new GameObject("Main Camera", typeof(Camera)).tag = "MainCamera";
                new GameObject("GameController", typeof(GameController));
            });
            Engine.LoadScene("Main");
        }

        [Fact]
        public void FirstLaunchWritesDefaultSave()
        {
            Launch();
            JObject save = JObject.Parse(File.ReadAllText(SaveFile));
            Assert.Equal(39, ((JArray)save["Shop"]["Stock"]).Count);
            Assert.False((bool)save["Shop"]["Stock"][0]["Locked"]);
            Assert.False((bool)save["TutorialCompleted"]);
            Assert.Equal(0, (int)save["DaysPlayed"]);
        }

        [Fact]
        public void NewDayCountsOnceAndIsSaved()
        {
            UserData old = new UserData();
            old.LastDauOpened = DateTime.Now.AddDays(-1).ToString("dd/MM/yyyy");
            old.DaysPlayed = 3;
            File.WriteAllText(SaveFile, old.ToJson());

            Launch();
            Assert.Equal(4, (int)JObject.Parse(File.ReadAllText(SaveFile))["DaysPlayed"]);

            ForgetSave();
            Launch();
            Assert.Equal(4, (int)JObject.Parse(File.ReadAllText(SaveFile))["DaysPlayed"]);
        }
    }
}
