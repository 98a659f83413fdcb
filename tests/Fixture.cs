using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Newtonsoft.Json.Linq;
using Xunit;

// The engine stand-in holds global state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Each test gets a fresh engine, its own save folder and a fresh Data_Controller.</summary>
    public abstract class Fixture : IDisposable
    {
        protected readonly string SaveDir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        protected string SaveFile { get { return Path.Combine(SaveDir, "UserProgress.json"); } }

        protected Fixture()
        {
            Engine.Reset();
            Engine.Log = TextWriter.Null;
            Directory.CreateDirectory(SaveDir);
            Application.DataPath = SaveDir;
            UnityEngine.Random.InitState(1);
            ForgetSave();
        }

        protected readonly StringWriter Output = new StringWriter();
        protected Host.Session Game;

        /// <summary>Starts the main scene as the host does, with this test's save folder.</summary>
        protected Host.Session Launch(int seed = 1)
        {
            ForgetSave();
            Game = new Host.Session(new Host.Options { SaveDir = SaveDir, Seed = seed }, Output);
            return Game;
        }

        protected void Run(params string[] commands) { foreach (string c in commands) Game.Execute(c); }

        protected JObject Save() { return JObject.Parse(File.ReadAllText(SaveFile)); }

        /// <summary>Writes a save file as the game would, changed by edit.</summary>
        protected void WriteSave(Action<UserData> edit)
        {
            UserData data = new UserData();
            edit(data);
            File.WriteAllText(SaveFile, data.ToJson());
        }

        protected static T Find<T>(string name) { return Host.Session.Find(name).GetComponent<T>(); }

        /// <summary>As if the app was started anew: the next access loads the save file.</summary>
        protected static void ForgetSave()
        {
            foreach (string field in new[] { "_instance", "_CurrentUserData" })
                typeof(Data_Controller).GetField(field, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        }

        public void Dispose()
        {
            Application.DataPath = null;
            try { Directory.Delete(SaveDir, true); } catch (IOException) { }
        }
    }
}
