// Stand-in for the Unity engine: a script; its Awake, Update and coroutines are run by Engine.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        /// <summary>
        /// runs the IEnumerator method of that name to its first yield, then on Engine's clock
        /// </summary>
        public void StartCoroutine(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
            Engine.Step((IEnumerator)method.Invoke(this, args));
        }
    }
}
