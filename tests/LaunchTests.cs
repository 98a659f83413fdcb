/*
 * Checks first launch, the once-per-day counter and the audio setting by driving the game through
 * the shared fixture. Each test either writes a save or starts from none, calls Launch, scripts
 * input with Run, and then checks two things: the saved JSON read through Save(), and live objects
 * such as the session's scene objects or AudioListener.volume.
 */
using System;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>Launch and save, and the audio toggle.</summary>
    public class LaunchTests : Fixture
    {
        [Fact]
        public void FirstLaunchWritesDefaultsAndFadesTheMenuIn()
        {
            Launch();
            // Without a prior WriteSave, the launch writes a full default save: a stock of 39
            // entries with entry 0 unlocked, and the tutorial not completed.
            Assert.Equal(39, ((Newtonsoft.Json.Linq.JArray)Save()["Shop"]["Stock"]).Count);
            Assert.False((bool)Save()["Shop"]["Stock"][0]["Locked"]);
            Assert.False((bool)Save()["TutorialCompleted"]);

            // The menu fades in, so it is checked only after a one-second wait.
            Run("wait 1");
            Assert.True(Host.Session.Visible(Host.Session.Find("Start")));
            Assert.True(Host.Session.Visible(Host.Session.Find("Menu")));
            Assert.True(Host.Session.Visible(Host.Session.Find("Settings")));
            // Find returns null here, so no tutorial object exists at the menu even though
            // TutorialCompleted is still false.
            Assert.Null(Host.Session.Find("Tutorial"));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void NewDayCountsOnceAndIsSaved()
        {
            // The date string uses the dd/MM/yyyy form and is set to yesterday, so this launch is
            // a new day and 3 becomes 4. A second launch on the same day must leave it at 4.
            WriteSave(d => { d.LastDauOpened = DateTime.Now.AddDays(-1).ToString("dd/MM/yyyy"); d.DaysPlayed = 3; });
            Launch();
            Assert.Equal(4, (int)Save()["DaysPlayed"]);
            Launch();
            Assert.Equal(4, (int)Save()["DaysPlayed"]);
            // Reaching the controller through instance first loads the save as well.
            ForgetSave();
            // After ForgetSave, the save is loaded on first access to the static instance, not
            // only by Launch.
            Assert.NotNull(Data_Controller.instance);
            Assert.Equal(4, Data_Controller.CurrentUserData.DaysPlayed);
        }

        [Fact]
        public void AudioToggleFlipsSavesAndSetsVolume()
        {
            Launch();
            Run("wait 1", "click Audio");
            Assert.False((bool)Save()["Settings"]["AudioOn"]);
            // Audio off maps to volume 0 and audio on maps to volume 1, and each click is saved at
            // once.
            Assert.Equal(0, AudioListener.volume);
            Run("wait 1", "click Audio");
            Assert.True((bool)Save()["Settings"]["AudioOn"]);
            Assert.Equal(1, AudioListener.volume);
        }

        [Fact]
        public void SavedAudioOffStartsMutedWithTheToggleHidden()
        {
            WriteSave(d => d.Settings.AudioOn = false);
            Launch();
            Run("wait 1");
            Assert.Equal(0, AudioListener.volume);
            // When the save starts muted, the object named AudioOn is not visible after the menu
            // appears.
            Assert.False(Host.Session.Visible(Host.Session.Find("AudioOn")));
        }
    }
}
