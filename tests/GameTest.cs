using System;
using System.IO;
using System.Linq;
using Example;
using SaveSystem;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs the example's scenes on the engine stand-in, with a save folder and a seed of the test's
    /// own, and plays them through the example's commands.
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        protected readonly StringWriter Log = new();
        private readonly Commands _commands;
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "idle-rpg-tests-" + Guid.NewGuid());

        protected GameTest()
        {
            Engine.Reset();
            Engine.Output = Log;
            Application.persistentDataPath = _folder;
            UnityEngine.Random.InitState(1);
            Scenes.Register();
            _commands = new Commands(Log);
        }

        public void Dispose()
        {
            Engine.Reset();
            if (Directory.Exists(_folder)) Directory.Delete(_folder, true);
            Assert.DoesNotContain("[exception]", Log.ToString());
        }

        /// <summary>
        /// Loads a scene and runs the frame in which its objects start.
        /// </summary>
        protected void Load(int scene = 1)
        {
            SceneManager.LoadScene(scene);
            Engine.Frame();
            Engine.Frame();
        }

        protected void Do(params string[] commands)
        {
            foreach (var command in commands) _commands.Run(command);
        }

        /// <summary>
        /// Any object of that name, shown or not.
        /// </summary>
        protected static GameObject Obj(string name) => Engine.SceneObjects.First(o => o.name == name);

        protected static T Get<T>(string name) => Obj(name).GetComponent<T>();

        protected static string Text(string name) => Get<TMP_Text>(name).text;

        protected static bool Shown(string name) => Engine.SceneObjects.Any(o => o.name == name && o.activeInHierarchy);

        protected int Count(string line) => Log.ToString().Split('\n').Count(l => l.Contains(line));

        /// <summary>
        /// Saves the running game, changes the save and continues from it, as the menu's Continue does.
        /// </summary>
        protected void Continue(Action<GameSaveData> change)
        {
            Get<SaveMediator>("SaveMediator").Save();
            Saver.TryLoadData(out GameSaveData save, "save");
            change(save);
            Saver.SaveData(save, "save");
            Load();
        }

        /// <summary>
        /// A level 10 goblin with 75 HP, which three hits don't kill and which strikes for 9.
        /// </summary>
        protected void Goblin(int[] skills = null, int hp = 110) => Continue(save =>
        {
            save.Field = new FieldSaveData { Level = 10, EnemiesLeft = 10, EnemySaveData = new EnemySaveData { ID = 1, CurrentHp = 75 } };
            save.Player = new PlayerSaveData { HP = hp, MaxHP = 110 };
            if (skills is not null) save.Skills.Levels = skills.ToList();
        });

        /// <summary>
        /// With skill 4 learned and this seed, a pig shows when level 2 starts.
        /// </summary>
        protected void ShowPig()
        {
            Load();
            UnityEngine.Random.InitState(0);
            Continue(save => save.Skills.Levels = new() { 0, 0, 0, 0, 1, 0 });
            KillLevel();
            Do("click Chest");
        }

        protected void KillLevel()
        {
            for (var i = 0; i < 50 && !Shown("Chest"); i++) Do(Shown("Enemy") ? "click Enemy" : "wait 0.02");
        }

        /// <summary>
        /// Ends the turn: the three hits that one turn allows.
        /// </summary>
        protected void Turn() => Do("click Enemy", "click Enemy", "click Enemy");
    }
}
