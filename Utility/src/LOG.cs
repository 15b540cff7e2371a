/*
 * Sends log text to the System.Diagnostics.Trace listeners.
 */
using System.Diagnostics;

namespace Utility
{
    public static class LOG
    {
        public static void WriteLine(string message)
        {
            Trace.WriteLine(message);
        }
    }
}
