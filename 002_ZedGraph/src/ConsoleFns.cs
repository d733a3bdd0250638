using System;

namespace ZedGraph
{
    /// <summary>
    /// A simple class that helps with outputting messages to a console window
    /// </summary>
    internal static class ConsoleFns
    {
        public static void WriteLine(string message)
        {
            // Not thread-safe: concurrent callers can skip or repeat a number; first message gets
            // 00001.
            msCount++;
            // Format "00000" pads to five digits, e.g. 42 becomes 00042; larger counts just widen.
            Console.WriteLine(msCount.ToString("00000") + " : " + message);
        }

        private static int msCount = 0;
    }
}
