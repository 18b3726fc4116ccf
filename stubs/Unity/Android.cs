// Stand-in for the Unity engine's Android bridge (AndroidJavaObject, AndroidJavaClass): inert, each call is
// logged and answers a default value (headless, for running the game's code without Unity).
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        readonly string className;
        public AndroidJavaObject(string className, params object[] args) { this.className = className; Log("new", args); }

        void Log(string what, object[] args)
        {
            Console.WriteLine("[Android] " + className + "." + what + "(" + string.Join(", ", args ?? new object[0]) + ")");
        }
        static T Default<T>()
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject("java.lang.Object");
            return default(T);
        }

        public void Call(string methodName, params object[] args) { Log(methodName, args); }
        public T Call<T>(string methodName, params object[] args) { Log(methodName, args); return Default<T>(); }
        public T GetStatic<T>(string fieldName) { Log("get " + fieldName, null); return Default<T>(); }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
