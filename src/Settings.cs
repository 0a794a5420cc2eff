using System;
using System.Collections.Generic;
using System.IO;

namespace Client
{
    public static class Settings
    {
        public const int ScreenWidth = 1024, ScreenHeight = 768;
        public const string FontName = "Tahoma";

        // The game server; the stand-in server in stubs/GameServer listens here too.
        public static string IPAddress = "127.0.0.1";
        public static int Port = 7000;

        public static List<int> TrackedQuests = new List<int>();

        /// <summary>
        /// Reads the numbers saved for one character, one a line, from TrackedQuests-NAME.txt beside
        /// the program; no file gives an empty list.
        /// </summary>
        public static void LoadTrackedQuests(string characterName)
        {
            TrackedQuests = new List<int>();
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TrackedQuests-" + characterName + ".txt");
            if (!File.Exists(path)) return;

            foreach (string line in File.ReadAllLines(path))
                if (int.TryParse(line.Trim(), out int value))
                    TrackedQuests.Add(value);
        }
    }
}
