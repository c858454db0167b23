// Stand-in for the engine's player loop, the host side for the start and the tests: scenes and
// resources registered by name, frames run at 60 a second, keys held and released, clicks sent to
// objects by a path of names, and the active objects printed.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public static class cHost
    {
        internal static List<GameObject> m_roots = new List<GameObject>();
        internal static List<GameObject> m_destroyQueue = new List<GameObject>();
        internal static Dictionary<string, Object> m_resources = new Dictionary<string, Object>();
        static Dictionary<string, Action> m_scenes = new Dictionary<string, Action>();
        internal static string m_levelToLoad;
        internal static bool m_isQuitAsked;
        public static bool m_isQuit;
        public static string m_dataPath = "data";

        public static void registerScene(string name, Action build)
        {
            m_scenes[name] = build;
        }

        public static void registerResource(string path, Object asset)
        {
            m_resources[path] = asset;
        }

        /// <summary>
        /// Takes the object out of the scene: an asset is never updated nor destroyed by a load.
        /// </summary>
        public static GameObject makeAsset(GameObject obj)
        {
            m_roots.Remove(obj);
            return obj;
        }

        /// <summary>
        /// Empties the scene and forgets the scenes, resources, keys and a quit, for a new start.
        /// </summary>
        public static void reset()
        {
            m_roots.Clear();
            m_destroyQueue.Clear();
            m_resources.Clear();
            m_scenes.Clear();
            m_levelToLoad = null;
            m_isQuitAsked = false;
            m_isQuit = false;
            Time.timeScale = 1f;
            Input.m_held.Clear();
            Input.m_heldBefore.Clear();
        }

        public static void loadScene(string name)
        {
            m_roots.RemoveAll(obj => !obj.m_isKeptOnLoad);
            m_scenes[name]();
        }

        public static void runFrames(float seconds)
        {
            for (int i = (int)Math.Round(seconds * 60); i > 0 && !m_isQuit; i--)
            {
                frame();
            }
        }

        public static void frame()
        {
            Time.deltaTime = Time.timeScale / 60f;
            startAll();
            foreach (GameObject root in m_roots.ToArray())
            {
                tick(root, true);
            }
            Collider2D.checkTriggers();
            foreach (GameObject obj in m_destroyQueue)
            {
                if (obj.transform.parent == null)
                {
                    m_roots.Remove(obj);
                }
                else
                {
                    obj.transform.parent.m_children.Remove(obj.transform);
                }
            }
            m_destroyQueue.Clear();
            Input.m_heldBefore = new HashSet<KeyCode>(Input.m_held);
            if (m_levelToLoad != null)
            {
                string level = m_levelToLoad;
                m_levelToLoad = null;
                loadScene(level);
            }
            if (m_isQuitAsked)
            {
                foreach (KeyValuePair<string, GameObject> found in activeObjects())
                {
                    found.Value.send("OnApplicationQuit", null);
                }
                m_isQuit = true;
            }
        }

        /// <summary>
        /// Starts what has not started, as before each frame's updates and its input.
        /// </summary>
        static void startAll()
        {
            foreach (GameObject root in m_roots.ToArray())
            {
                tick(root, false);
            }
        }

        static void tick(GameObject obj, bool isUpdate)
        {
            if (!obj.m_isActive)
            {
                return;
            }
            for (int i = 0, n = obj.m_components.Count; i < n; i++)
            {
                (obj.m_components[i] as MonoBehaviour)?.tick(isUpdate);
            }
            List<Transform> children = obj.transform.m_children;
            for (int i = 0, n = children.Count; i < n && i < children.Count; i++)
            {
                tick(children[i].gameObject, isUpdate);
            }
        }

        public static void keyDown(KeyCode key)
        {
            Input.m_held.Add(key);
        }

        public static void keyUp(KeyCode key)
        {
            Input.m_held.Remove(key);
        }

        /// <summary>
        /// The active scene object whose path of names ends with this path ("05/Button"), or null.
        /// </summary>
        public static GameObject find(string path)
        {
            foreach (KeyValuePair<string, GameObject> found in activeObjects())
            {
                if (found.Key == path || found.Key.EndsWith("/" + path))
                {
                    return found.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Sends OnClick to the object, as the UI does on a click; false where no such object is active.
        /// </summary>
        public static bool click(string path)
        {
            startAll();
            GameObject obj = find(path);
            obj?.SendMessage("OnClick");
            return obj != null;
        }

        /// <summary>
        /// The active objects as a tree, with label texts, slider values, checkboxes and sprites;
        /// alike siblings are printed once with their count.
        /// </summary>
        public static string show()
        {
            StringBuilder text = new StringBuilder();
            foreach (string line in describe(m_roots, ""))
            {
                text.Append(line);
            }
            return text.ToString();
        }

        static List<string> describe(IEnumerable<GameObject> objects, string indent)
        {
            List<string> lines = new List<string>();
            Dictionary<string, int> counts = new Dictionary<string, int>();
            foreach (GameObject obj in objects)
            {
                if (!obj.m_isActive)
                {
                    continue;
                }
                string line = indent + obj.name;
                foreach (Component c in obj.m_components)
                {
                    if (c is UILabel label) line += " \"" + label.text + "\"";
                    else if (c is UISlider slider) line += " slider=" + slider.sliderValue.ToString("0.00");
                    else if (c is UICheckbox checkbox) line += checkbox.isChecked ? " [x]" : " [ ]";
                    else if (c is SpriteRenderer renderer && renderer.sprite != null) line += " sprite=" + renderer.sprite.name;
                }
                List<GameObject> children = obj.transform.m_children.ConvertAll(t => t.gameObject);
                line += "\n" + string.Concat(describe(children, indent + "  "));
                if (counts.ContainsKey(line))
                {
                    counts[line]++;
                }
                else
                {
                    counts[line] = 1;
                    lines.Add(line);
                }
            }
            return lines.ConvertAll(line => counts[line] == 1 ? line : line.Insert(line.IndexOf('\n'), " x" + counts[line]));
        }

        static IEnumerable<KeyValuePair<string, GameObject>> activeObjects()
        {
            List<KeyValuePair<string, GameObject>> found = new List<KeyValuePair<string, GameObject>>();
            foreach (GameObject root in m_roots)
            {
                collect(root, "", found);
            }
            return found;
        }

        static void collect(GameObject obj, string path, List<KeyValuePair<string, GameObject>> found)
        {
            if (obj.m_isActive)
            {
                found.Add(new KeyValuePair<string, GameObject>(path + obj.name, obj));
                foreach (Transform child in obj.transform.m_children)
                {
                    collect(child.gameObject, path + obj.name + "/", found);
                }
            }
        }
    }
}
