// Stand-in for Unity's engine: Debug, one line each to the host's log.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Write(Text(message));
        }

        public static void LogWarning(object message)
        {
            Write("Warning: " + Text(message));
        }

        public static void LogError(object message)
        {
            Write("Error: " + Text(message));
        }

        public static void LogException(Exception exception)
        {
            // Only the exception's type name and message are written, where Unity also logs the
            // stack trace.
            Write("Exception: " + exception.GetType().Name + ": " + exception.Message);
        }

        static string Text(object message)
        {
            return message == null ? "Null" : message.ToString();
        }

        internal static void Write(string line)
        {
            TextWriter log = Host.Log;
            if (log != null)
                log.WriteLine(line);
        }
    }
}
