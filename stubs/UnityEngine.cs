// Stand-in for the Unity engine: only the members that this project calls.
using System;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Base of a script; SendMessage calls one of its methods by name, as the engine does.
    /// </summary>
    public class MonoBehaviour
    {
        public void SendMessage(string methodName)
        {
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            GetType().GetMethod(methodName, flags).Invoke(this, null);
        }
    }

    /// <summary>
    /// Marks a private field that the engine serializes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    /// <summary>
    /// Writes log lines to standard output.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// The running application; Quit only records that it was asked to quit.
    /// </summary>
    public static class Application
    {
        public static bool QuitRequested { get; set; }

        public static void Quit()
        {
            QuitRequested = true;
        }
    }
}
