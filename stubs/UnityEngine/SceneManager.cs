// Stands in for UnityEngine.SceneManagement (SceneManager, Scene, LoadSceneMode). Scenes are not stored
// here: LoadScene(name) takes effect at the end of the frame, destroying every root object not kept by
// DontDestroyOnLoad, making `name` the active scene and raising sceneLoaded; the host fills the new scene's
// root objects from that event.
using System;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0
    }

    public struct Scene
    {
        readonly string m_Name;

        internal Scene(string name)
        {
            m_Name = name;
        }

        public string name => m_Name ?? "";
    }

    public static class SceneManager
    {
        static string s_ActiveScene = "";
        static string s_Pending;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => new Scene(s_ActiveScene);

        /// <summary>Loads the scene (Single mode) at the end of the current frame, or of the next one when
        /// called between frames.</summary>
        public static void LoadScene(string sceneName)
        {
            s_Pending = sceneName;
        }

        internal static void LoadPending()
        {
            if (s_Pending == null)
                return;
            string sceneName = s_Pending;
            s_Pending = null;
            foreach (GameObject root in SceneObjects.Roots())
                if (!root.m_Destroyed && !root.m_DontDestroyOnLoad)
                    Lifecycle.DestroyNow(root);
            s_ActiveScene = sceneName;
            UnityAction<Scene, LoadSceneMode> handlers = sceneLoaded;
            if (handlers == null)
                return;
            var scene = new Scene(sceneName);
            foreach (UnityAction<Scene, LoadSceneMode> h in handlers.GetInvocationList())
            {
                try
                {
                    h(scene, LoadSceneMode.Single);
                }
                catch (Exception e)
                {
                    Debug.LogExceptionInternal(e);
                }
            }
        }

        internal static void Clear()
        {
            s_Pending = null;
            s_ActiveScene = "";
        }
    }
}
