// Stand-in for Unity's Android bridge (AndroidJavaObject, AndroidJavaClass): instead of Java
// classes it reaches the C# stand-ins of the same full name (namespace com.unity3d.player here),
// found by reflection.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly Type type;
        readonly object instance;
        const BindingFlags Static = BindingFlags.Public | BindingFlags.Static;

        AndroidJavaObject(Type type, object instance)
        {
            this.type = type;
            this.instance = instance;
        }

        protected AndroidJavaObject(string className, bool construct)
        {
            // A missing class throws a plain System.Exception here, whereas Unity throws
            // AndroidJavaException.
            type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).FirstOrDefault(t => t != null)
                ?? throw new Exception("java.lang.ClassNotFoundException: " + className);
            if (construct) instance = Activator.CreateInstance(type);
        }

        public AndroidJavaObject(string className) : this(className, true) { }

        static object[] Unwrap(object[] args) => args.Select(a => a is AndroidJavaObject j ? j.instance : a).ToArray();

        public void Call(string methodName, params object[] args)
            => type.GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance).Invoke(instance, Unwrap(args));

        public void CallStatic(string methodName, params object[] args)
            => type.GetMethod(methodName, Static).Invoke(null, Unwrap(args));

        public T GetStatic<T>(string fieldName)
        {
            var value = type.GetField(fieldName, Static).GetValue(null);
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(value.GetType(), value) : (T)value;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, false) { }
    }
}
