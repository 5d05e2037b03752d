using System;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using Cinema;
using Host;
using Prototype;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Zenject;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Plays the game as a player would: starts it, types commands, reads what is shown.
    /// </summary>
    internal static class Play
    {
        /// <summary>
        /// Settings go to a folder of this test run, never to the user's.
        /// </summary>
        public static readonly string Prefs = Path.Combine(Path.GetTempPath(), "survival-tests-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Whatever the machine's locale, the game starts in English and writes numbers as "40.00".
        /// </summary>
        [ModuleInitializer]
        internal static void Init()
        {
            Directory.CreateDirectory(Prefs);
            Environment.SetEnvironmentVariable("SURVIVAL_PREFS_DIR", Prefs);
            Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.GetCultureInfo("en-US");
            CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo("en-US");
            AppDomain.CurrentDomain.ProcessExit += (sender, args) => Directory.Delete(Prefs, true);
        }

        /// <summary>
        /// A new game with no saved settings.
        /// </summary>
        public static void Start()
        {
            File.Delete(Path.Combine(Prefs, "prefs.json"));
            Game.Start();
        }

        /// <summary>
        /// Runs the command lines, then returns what `show` prints.
        /// </summary>
        public static string Run(params string[] lines)
        {
            StringWriter output = new StringWriter();
            foreach (string line in lines)
            {
                Commands.Run(line, output);
            }

            Assert.DoesNotContain("error:", output.ToString());
            Commands.Show(output);
            return output.ToString();
        }

        /// <summary>
        /// Walks to the crate in front of the man and picks it up.
        /// </summary>
        public static string PickUp()
        {
            return Run("click _action", "frames 60");
        }

        /// <summary>
        /// Turns the man toward the zombie beside him with a short push of the stick.
        /// </summary>
        public static string TurnToTheZombie()
        {
            return Run("down _stick 100 100", "drag _stick 150 150", "frames 1", "up _stick", "frames 30");
        }

        public static T Resolve<T>()
        {
            return Object.FindObjectOfType<SceneContext>().Container.Resolve<T>();
        }

        public static Transform Man => Object.FindObjectOfType<ManView>().transform;

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Transform Camera => (Transform) Serialized.Get(Object.FindObjectOfType<CameraFollow>(), "_root");

        /// <summary>
        /// The K-th cell of a panel as shown: "Wood 3", with " *" when selected, "" when empty.
        /// </summary>
        public static string Cell(string panel, int k)
        {
            Transform cell = Commands.Find(panel + "/_items/_prefab#" + k).transform;
            string text = string.Empty;
            for (int i = 0; i < cell.childCount; i++)
            {
                GameObject part = cell.GetChild(i).gameObject;
                if (!part.activeSelf)
                {
                    continue;
                }

                switch (part.name)
                {
                    case "_icon":
                        text += part.GetComponent<Image>().sprite.name;
                        break;
                    case "_quantity":
                        text += " " + part.GetComponent<Text>().text;
                        break;
                    case "_selection":
                        text += " *";
                        break;
                }
            }

            return text.Trim();
        }

        /// <summary>
        /// What the game logs (analytics, ads) while the action runs.
        /// </summary>
        public static string Logged(Action action)
        {
            TextWriter error = Console.Error;
            StringWriter log = new StringWriter();
            Console.SetError(log);
            try
            {
                action();
            }
            finally
            {
                Console.SetError(error);
            }

            return log.ToString();
        }
    }
}
