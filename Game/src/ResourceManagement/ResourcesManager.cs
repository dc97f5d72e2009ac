using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ResourceManagement
{
    /// <summary>
    /// Loads the game's prefabs and sprites from Resources and hands them out by object name. A
    /// plain object, so the game scene can use it when it was opened without the loading screen.
    /// </summary>
    public class ResourcesManager
    {
        private const string PREFABS_PATH = "Prefabs";
        private const string SPRITES_PATH = "Sprites";

        private static ResourcesManager m_instance;

        private Dictionary<string, GameObject> m_prefabs = new Dictionary<string, GameObject>();
        private Dictionary<string, Sprite> m_sprites = new Dictionary<string, Sprite>();

        public static ResourcesManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new ResourcesManager();
                }
                return m_instance;
            }
        }

        public bool hasDoneLoading { get; private set; }

        /// <summary>
        /// Loads the prefabs, waits a frame, then loads the sprites, so the loading screen keeps
        /// animating.
        /// </summary>
        public IEnumerator LoadEverything()
        {
            foreach (GameObject prefab in Resources.LoadAll<GameObject>(PREFABS_PATH))
            {
                m_prefabs[prefab.name] = prefab;
            }
            yield return null;

            foreach (Sprite sprite in Resources.LoadAll<Sprite>(SPRITES_PATH))
            {
                m_sprites[sprite.name] = sprite;
            }
            hasDoneLoading = true;
        }

        /// <summary>
        /// Runs LoadEverything to its end at once.
        /// </summary>
        public void LoadEverythingDebug()
        {
            IEnumerator loading = LoadEverything();
            while (loading.MoveNext())
            {
            }
        }

        public GameObject GetPrefabByName(string name)
        {
            return GetByName(m_prefabs, PREFABS_PATH, name);
        }

        public Sprite GetSpriteByName(string name)
        {
            return GetByName(m_sprites, SPRITES_PATH, name);
        }

        /// <summary>
        /// A name that was not loaded with the others, or whose object is gone, is looked up in the
        /// folder and kept.
        /// </summary>
        private static T GetByName<T>(Dictionary<string, T> loaded, string folder, string name) where T : Object
        {
            T asset;
            loaded.TryGetValue(name, out asset);
            if (asset == null)
            {
                asset = Resources.Load<T>(folder + "/" + name);
                loaded[name] = asset;
            }
            return asset;
        }
    }
}
