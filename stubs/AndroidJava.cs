// Stand-in for the engine's Java bridge, which finds a Java class by its full name in this assembly,
// and plain stand-ins of the two Java classes the game asks for; nothing runs on Android.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        readonly Type type;
        readonly object instance;

        internal AndroidJavaObject(Type type, object instance) { this.type = type; this.instance = instance; }

        public T Call<T>(string methodName, params object[] args) =>
            Wrap<T>(type.GetMethod(methodName).Invoke(instance, Array.ConvertAll(args, a => a is AndroidJavaObject j ? j.instance : a)));

        public T CallStatic<T>(string methodName, params object[] args) => Call<T>(methodName, args);
        public T GetStatic<T>(string fieldName) => Wrap<T>(type.GetField(fieldName).GetValue(null));
        public void Dispose() { }

        static T Wrap<T>(object value) => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(value.GetType(), value) : (T)value;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(typeof(AndroidJavaClass).Assembly.GetType(className, true), null) { }
    }
}

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        public static object currentActivity = new();
    }
}

namespace com.consoliadsplugin.helper
{
    public class AdvertisingIDUnityWrapper
    {
        static readonly AdvertisingIDUnityWrapper instance = new();

        public static AdvertisingIDUnityWrapper getInstance() => instance;

        // Answers whether it got a context and an object name to post the ID back to.
        public bool generateAdvertisingId(object context, string gameObjectName) => context != null && !string.IsNullOrEmpty(gameObjectName);
    }
}
