using System;
using System.IO;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Host
{
    /// <summary>
    /// The start of the game, as Unity's player does it: loads the assets, then the scene, then
    /// runs its first frame.
    /// </summary>
    public static class Game
    {
        /// <summary>
        /// The one scene of the game.
        /// </summary>
        public const string SceneName = "Game";

        /// <summary>
        /// Seed of Random when the game starts.
        /// </summary>
        public const int Seed = 1;

        /// <summary>
        /// The folder of the data files, beside the program.
        /// </summary>
        public static string DataFolder => Path.Combine(AppContext.BaseDirectory, "Data");

        /// <summary>
        /// Forgets any earlier run, builds the prefabs, loads the scene and runs one frame.
        /// </summary>
        public static void Start(int seed = Seed)
        {
            PlayerLoop.Reset();
            Random.InitState(seed);
            PlayerLoop.SceneBuilder = new SceneBuilder(new Assets(DataFolder)).Build;
            PlayerLoop.LoadScene(SceneName);
            PlayerLoop.RunFrame();
        }
    }
}
