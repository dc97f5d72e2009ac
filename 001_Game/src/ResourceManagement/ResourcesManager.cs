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

        /// <summary>
        /// A name that was not loaded with the others, or whose object is gone, is looked up in the
        /// prefab folder and kept.
        /// </summary>
        public GameObject GetPrefabByName(string name)
        {
            GameObject prefab;
            m_prefabs.TryGetValue(name, out prefab);
            if (prefab == null)
            {
                prefab = Resources.Load<GameObject>(PREFABS_PATH + "/" + name);
                m_prefabs[name] = prefab;
            }
            return prefab;
        }

        public Sprite GetSpriteByName(string name)
        {
            Sprite sprite;
            m_sprites.TryGetValue(name, out sprite);
            if (sprite == null)
            {
                sprite = Resources.Load<Sprite>(SPRITES_PATH + "/" + name);
                m_sprites[name] = sprite;
            }
            return sprite;
        }
    }
}
