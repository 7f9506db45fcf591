// Stand-in for the Unity engine: a Java object; here one of the Java-side stand-ins in stubs/Android.
using System;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public T Call<T>(string methodName, params object[] args)
        {
            return (T)GetType().InvokeMember(methodName, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, this, args);
        }

        public void Dispose()
        {
        }
    }
}
