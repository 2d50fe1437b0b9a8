// Stands in for the Unity engine's UnityEngine.Debug, which does not run here: Log writes to
// standard output and LogError to standard error.
using System;

namespace UnityEngine
{
    public class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }
}
