// Stand-in for Unity's player loop (UnityEngine): scene loading and the frame step at 60 frames a
// second: Start, FixedUpdate and physics, Update, coroutines, then a pending level load.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class EngineLoop
    {
        internal const float FrameTime = 1f / 60f;
        internal static System.Action<string> builder;
        static List<(MonoBehaviour, IEnumerator)> routines = new List<(MonoBehaviour, IEnumerator)>();

        /// <summary>Drops every object, builds the named scene, then wakes what it holds.</summary>
        internal static void Load(string level)
        {
            foreach (GameObject g in GameObject.all.ToArray()) Object.Destroy(g);
            routines.Clear();
            builder(level);
            List<GameObject> roots = GameObject.all.FindAll(g => g.transform.parent == null && g.active);
            foreach (GameObject g in roots) g.SetActive(false);
            foreach (GameObject g in roots) g.SetActive(true);
        }

        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add((owner, routine));
        }

        static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject g in GameObject.all.ToArray())
                if (g.activeInHierarchy) list.AddRange(g.Scripts());
            return list;
        }

        static bool Runs(MonoBehaviour m) { return m.enabled && m.gameObject.activeInHierarchy; }

        internal static void Frame()
        {
            Input.backNow = Input.back;
            Input.back = false;
            Time.realtimeSinceStartup += FrameTime;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour m in Live())
                if (Runs(m) && !m.started) { m.started = true; m.Send("Start", null); }
            if (Time.timeScale > 0)
            {
                // FixedUpdate and Physics.Step run once a frame with that frame's delta here,
                // unlike Unity, which runs them zero or more times a frame at a fixed step.
                foreach (MonoBehaviour m in Live()) if (Runs(m) && m.started) m.Send("FixedUpdate", null);
                Physics.Step(Time.deltaTime);
            }
            foreach (MonoBehaviour m in Live()) if (Runs(m) && m.started) m.Send("Update", null);
            foreach ((MonoBehaviour, IEnumerator) r in routines.ToArray())
            {
                WaitForSeconds wait = r.Item2.Current as WaitForSeconds;
                if (!r.Item1.gameObject.activeInHierarchy || (wait == null || Time.time >= wait.until) && !r.Item2.MoveNext())
                    routines.Remove(r);
            }
            Input.backNow = false;
            if (Application.pendingLevel != null)
            {
                string level = Application.pendingLevel;
                Application.pendingLevel = null;
                Load(level);
            }
        }
    }
}
