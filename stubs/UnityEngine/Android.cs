// Stand-in for the engine's AndroidJavaClass and AndroidJavaObject (UnityEngine): Java is only reached on Android, never here.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        /// <summary>
        /// Every member throws here; on Android the engine creates the Java object and calls into
        /// it.
        /// </summary>
        public AndroidJavaObject(string className, params object[] args)
        {
            throw new NotSupportedException("AndroidJavaObject works only on Android: " + className);
        }

        public T GetStatic<T>(string fieldName)
        {
            throw new NotSupportedException("AndroidJavaObject works only on Android");
        }

        public void Call(string methodName, params object[] args)
        {
            throw new NotSupportedException("AndroidJavaObject works only on Android");
        }

        public T Call<T>(string methodName, params object[] args)
        {
            throw new NotSupportedException("AndroidJavaObject works only on Android");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
