// Stand-in for UnityEngine.Application: OpenURL remembers and prints the address; Quit ends the host's loop.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static readonly List<string> openedURLs = new List<string>();
        public static bool isPlaying { get { return true; } }
        public static string persistentDataPath
        {
            // Unlike Unity's per-platform folder, this reads UNITY_DATA, else ./save.
            get { return Environment.GetEnvironmentVariable("UNITY_DATA") ?? Path.Combine(Directory.GetCurrentDirectory(), "save"); }
        }
        public static void OpenURL(string url)
        {
            openedURLs.Add(url);
            Console.WriteLine("open URL: " + url);
        }
        public static void Quit() { Host.quit = true; }
    }
}
