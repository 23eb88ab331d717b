// Stand-in for the Unity engine's player loop. Public members here are the host's part alone:
// the scenes by build index, a frame step and a key tap.
using System.Collections;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>A frame's unscaled seconds: 1/64, so whole seconds add up exactly.</summary>
        public const float Frame = 1f / 64;
        /// <summary>Builds a scene's objects, by build index.</summary>
        public static Action[] Scenes;
        public static bool quit;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static int pending = -1;

        /// <summary>Builds the scene's objects, then wakes the active ones.</summary>
        public static void Load(int index)
        {
            pending = -1;
            objects.Clear();
            routines.Clear();
            Application.loadedLevel = index;
            Scenes[index]();
            Wake();
        }

        /// <summary>One frame: Start where not yet run, Update, coroutines, LateUpdate, then a level load.</summary>
        public static void Step()
        {
            Time.deltaTime = Frame * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour script in Scripts().Where(s => s.enabled && !s.started))
            {
                script.started = true;
                script.Call("Start");
            }
            foreach (MonoBehaviour script in Scripts().Where(s => s.enabled && s.started))
                script.Call("Update");
            foreach (Routine routine in routines.ToList())
            {
                if (!routine.owner.gameObject.activeInHierarchy)
                    routines.Remove(routine);
                else if (Time.time >= routine.until)
                    routine.Next();
            }
            foreach (MonoBehaviour script in Scripts().Where(s => s.enabled && s.started))
                script.Call("LateUpdate");
            Input.down = Input.up = null;
            if (pending >= 0)
                Load(pending);
        }

        /// <summary>The key goes down in this frame.</summary>
        public static void Press(KeyCode key) => Input.down = key;

        /// <summary>Down for one frame, up the next.</summary>
        public static void Tap(KeyCode key)
        {
            Press(key);
            Step();
            Input.up = key;
            Step();
        }

        /// <summary>An object by name or path; inactive ones only when asked.</summary>
        public static GameObject Find(string path, bool inactiveToo)
        {
            string[] names = path.Split('/', 2);
            return objects.Where(o => o.name == names[0])
                .Select(o => names.Length == 1 ? o : o.transform.Find(names[1])?.gameObject)
                .FirstOrDefault(o => o != null && (inactiveToo || o.activeInHierarchy));
        }

        /// <summary>Awake, once, on each script of an active object, in the order the objects were built.</summary>
        internal static void Wake()
        {
            foreach (MonoBehaviour script in Scripts().Where(s => !s.awoken))
            {
                script.awoken = true;
                script.Call("Awake");
            }
        }

        static List<MonoBehaviour> Scripts() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        internal class Routine
        {
            internal readonly MonoBehaviour owner;
            readonly IEnumerator steps;
            internal float until;

            internal Routine(MonoBehaviour owner, IEnumerator steps)
            {
                this.owner = owner;
                this.steps = steps;
                routines.Add(this);
            }

            /// <summary>Runs to the next yield; a WaitForSeconds holds it for that much scaled time.</summary>
            internal void Next()
            {
                if (!steps.MoveNext())
                    routines.Remove(this);
                else
                    until = Time.time + ((steps.Current as WaitForSeconds)?.seconds ?? 0);
            }
        }
    }
}
