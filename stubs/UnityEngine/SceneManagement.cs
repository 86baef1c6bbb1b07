// Stand-in for the Unity engine: scenes, each built anew by the builder that the host registered for its name.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        // the host: the scenes of the build settings, by name
        public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static Scene active;
        static string pending;

        public static Scene GetActiveScene() => active;

        // at the end of the frame, before the next one runs
        public static void LoadScene(string name) => pending = name;

        internal static void LoadPending()
        {
            if (pending == null)
            {
                return;
            }
            active.name = pending;
            pending = null;
            Engine.Load(builders[active.name]);
        }
    }
}
