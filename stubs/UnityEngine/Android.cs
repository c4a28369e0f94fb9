// Stands in for Unity's Android bridge: the game's activity and the ad, market, billing and sign-in services behind it are not rebuilt.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public static List<string> calls = new List<string>(); // each call made, for the host to read
        public static Dictionary<string, object> answers = new Dictionary<string, object>(); // set by the host

        public void Call(string methodName, params object[] args)
        {
            calls.Add(methodName + "(" + string.Join(",", args) + ")");
        }

        // answers what the host set for that name, default(T) otherwise
        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            object answer;
            return answers.TryGetValue(methodName, out answer) ? (T)answer : default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }

        // the class's static object, such as the current activity
        public T GetStatic<T>(string fieldName)
        {
            return (T)(object)new AndroidJavaObject();
        }
    }
}
