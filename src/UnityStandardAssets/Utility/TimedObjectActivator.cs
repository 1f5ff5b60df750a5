/*
 * Schedules timed actions on other objects when this component wakes. Each serialized entry names
 * a target, an action and a delay, and Awake starts a coroutine or a delayed destroy for it. Each
 * coroutine waits out its delay, then activates or deactivates the target or reloads a scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace UnityStandardAssets.Utility
{
    public class TimedObjectActivator : MonoBehaviour
    {
        public enum Action
        {
            Activate,
            Deactivate,
            Destroy,
            ReloadLevel,
            Call
        }
        
        public Entries entries = new Entries();

        [System.Serializable]
        public class Entry
        {
            public GameObject target;
            public Action action;
            public float delay;
        }

        [System.Serializable]
        public class Entries
        {
            public Entry[] entries;
        }

        void Awake()
        {
            // All entries are scheduled at once, so every delay counts from Awake and not from the
            // end of the previous entry.
            foreach (var entry in entries.entries)
            {
                switch (entry.action)
                {
                    case Action.Activate:
                        StartCoroutine(Activate(entry));
                        break;

                    case Action.Deactivate:
                        StartCoroutine(Deactivate(entry));
                        break;

                    case Action.Destroy:
                        // A delayed Destroy needs no coroutine; the engine removes the target
                        // after entry.delay seconds.
                        Destroy(entry.target, entry.delay);
                        break;

                    case Action.ReloadLevel:
                        StartCoroutine(ReloadLevel(entry));
                        break;
                }
            }
        }


        IEnumerator Activate(Entry entry)
        {
            yield return new WaitForSeconds(entry.delay);
            entry.target.SetActive(true);
        }


        IEnumerator Deactivate(Entry entry)
        {
            yield return new WaitForSeconds(entry.delay);
            entry.target.SetActive(false);
        }


        IEnumerator ReloadLevel(Entry entry)
        {
            yield return new WaitForSeconds(entry.delay);
            // Reloads the first loaded scene by name, which is the current level when only one
            // scene is open.
            SceneManager.LoadScene(SceneManager.GetSceneAt(0).name);
        }
    }

}
