// Stands in for Unity's scene loading; the host registers each scene's builder under its name.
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
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string pending;
        static Scene active;

        public static void Register(string name, Action build)
        {
            builders[name] = build;
        }

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(string sceneName)
        {
            if (sceneName != null && builders.ContainsKey(sceneName))
            {
                pending = sceneName;
            }
            else
            {
                Console.Error.WriteLine("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
            }
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            LoadScene(sceneName);
            // The operation returned has no progress or completion state, unlike Unity's. The
            // scene still loads on the next frame.
            return new AsyncOperation();
        }

        internal static void LoadPending()
        {
            if (pending == null)
            {
                return;
            }
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (go.transform.parent == null && !go.persistent)
                {
                    go.DestroyTree();
                }
            }
            active.name = pending;
            pending = null;
            builders[active.name]();
        }

        internal static void Clear()
        {
            builders.Clear();
            pending = null;
            active = new Scene();
        }
    }
}
