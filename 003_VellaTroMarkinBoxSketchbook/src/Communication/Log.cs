using System.Diagnostics;

namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    /// <summary>
    /// Writes to the trace listeners (Debug only in debug builds).
    /// </summary>
    public static class Log
    {
        public static void Info(string message)
        {
            Trace.WriteLine(message, "Info");
        }

        public static void Debug(string message)
        {
            System.Diagnostics.Debug.WriteLine(message);
        }

        public static void Debug(string title, string message)
        {
            System.Diagnostics.Debug.WriteLine(message, title);
        }
    }
}
