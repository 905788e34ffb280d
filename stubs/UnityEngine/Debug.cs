// Zamena za Unity-jev UnityEngine.Debug (Unity se ovde ne pokreće): samo Log i LogError.
using System;

namespace UnityEngine
{
    public static class Debug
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
