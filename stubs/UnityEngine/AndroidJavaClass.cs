// Stand-in for the Unity engine: a Java class, found among the Java-side stand-ins by its full name.
using System;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        private readonly Type javaClass;

        public AndroidJavaClass(string className)
        {
            // This stub looks the name up as a .NET type in its own assembly, unlike Unity, which
            // finds the class through the Java VM.
            javaClass = typeof(AndroidJavaClass).Assembly.GetType(className);
            if (javaClass == null)
            {
                throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
            }
        }

        public void CallStatic(string methodName, params object[] args)
        {
            CallStatic<object>(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return (T)javaClass.InvokeMember(methodName, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Static, null, null, args);
        }

        public T GetStatic<T>(string fieldName)
        {
            return (T)javaClass.InvokeMember(fieldName, BindingFlags.GetField | BindingFlags.Public | BindingFlags.Static, null, null, null);
        }
    }
}
