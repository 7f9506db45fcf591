// Stand-in for the Unity engine: its frame loop, which the example and the tests play (not Unity's API).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static double clock;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<string[]> messages = new List<string[]>();
        private static readonly Dictionary<IEnumerator, double> routines = new Dictionary<IEnumerator, double>();
        private static Touch[] nextTouches = new Touch[0];

        /// <summary>
        /// puts a touch on the screen for the next frame
        /// </summary>
        public static void Touch(float x, float y)
        {
            Touch touch = new Touch();
            touch.phase = TouchPhase.Began;
            touch.position = new Vector2(x, y);
            nextTouches = new Touch[] { touch };
        }

        /// <summary>
        /// advances the clock, then runs one frame: the queued messages, Update, the coroutines whose wait is over
        /// </summary>
        public static void Frame(float seconds)
        {
            clock += seconds;
            Input.touches = nextTouches;
            nextTouches = new Touch[0];
            List<string[]> due = new List<string[]>(messages);
            messages.Clear();
            foreach (string[] message in due)
            {
                GameObject target = GameObject.Find(message[0]);
                foreach (Component component in target == null ? new Component[0] : target.GetComponents<Component>())
                {
                    Call(component, message[1], message[2]);
                }
            }
            foreach (GameObject go in objects.Where(o => o.activeSelf).ToList())
            {
                foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>())
                {
                    Call(behaviour, "Update");
                }
            }
            foreach (IEnumerator routine in routines.Where(r => r.Value <= clock).Select(r => r.Key).ToList())
            {
                Step(routine);
            }
        }

        /// <summary>
        /// a new start: no objects, prefs, messages, touches or coroutines, and the clock at 0
        /// </summary>
        public static void Reset()
        {
            clock = 0;
            objects.Clear();
            messages.Clear();
            routines.Clear();
            nextTouches = new Touch[0];
            Input.touches = nextTouches;
            PlayerPrefs.values.Clear();
        }

        // UnitySendMessage: delivered on the next frame
        internal static void SendMessage(string objectName, string methodName, string message)
        {
            messages.Add(new string[] { objectName, methodName, message });
        }

        internal static void Call(object target, string methodName, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                method.Invoke(target, args);
            }
        }

        // runs a coroutine to its next yield, and keeps it until its wait is over
        internal static void Step(IEnumerator routine)
        {
            routines.Remove(routine);
            if (routine.MoveNext())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                routines[routine] = clock + (wait == null ? 0 : wait.seconds);
            }
        }
    }
}
