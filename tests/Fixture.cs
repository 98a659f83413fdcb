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

        /// <summary>
        /// Plays like a person: steps out from under a tile about to land, and moves into the side of a
        /// tile beside the player. Runs until done or the game seconds run out; true when done.
        /// </summary>
        protected bool PlayUntil(Func<bool> done, float seconds = 60, bool dodge = true, bool hit = true)
        {
            const float PlayerY = -3f;
            for (float t = 0; t < seconds; t += Host.Session.FrameTime * 3)
            {
                if (done()) return true;
                int lane = Player.Position_ID;
                var tiles = Host.Session.Tiles();
                Func<int, bool> beside = l => tiles.Exists(x => x.lane == l && Math.Abs(x.y - PlayerY) < 2.2f);
                Func<int, bool> danger = l => tiles.Exists(x => x.lane == l && x.y - 2 > PlayerY - 0.5f && x.y - 2 < PlayerY + 2.2f);
                string move = "wait " + (Host.Session.FrameTime * 3).ToString(System.Globalization.CultureInfo.InvariantCulture);
                if (dodge && danger(lane))
                {
                    if (lane < 3 && !danger(lane + 1) && !beside(lane + 1)) move = "tap 0.8";
                    else if (lane > 0 && !danger(lane - 1) && !beside(lane - 1)) move = "tap 0.2";
                }
                else if (hit && lane < 3 && beside(lane + 1)) move = "tap 0.8";
                else if (hit && lane > 0 && beside(lane - 1)) move = "tap 0.2";
                Game.Execute(move);
                if (move.StartsWith("tap")) Game.Execute("wait 0.2");
            }
            return done();
        }

        protected static bool Shown(string name)
        {
            GameObject go = Host.Session.Find(name);
            return go != null && Host.Session.Visible(go);
        }

        protected static GM_Classic Mode { get { return (GM_Classic)Find<GameController>("GameController").Current_Mode; } }
        /// <summary>The factory's first tile, for driving the mode's hit and death calls directly.</summary>
        protected static Tile FirstTile { get { return Find<TileFactory>("TileFactory").Tile_Pool[0]; } }

        protected static T Find<T>(string name) { return Host.Session.Find(name).GetComponent<T>(); }

        /// <summary>As if the app was started anew: the next access loads the save file.</summary>
        protected static void ForgetSave()
        {
            foreach (string field in new[] { "_instance", "_CurrentUserData" })
                typeof(Data_Controller).GetField(field, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        }

        public virtual void Dispose()
        {
            Application.DataPath = null;
            try { Directory.Delete(SaveDir, true); } catch (IOException) { }
        }
    }
}
