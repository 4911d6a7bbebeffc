using System;
using System.Runtime.InteropServices;

namespace Servo
{
    /// <summary>
    /// Keeps Windows from sleeping or turning the display off while the tool runs, so a serial
    /// session is not cut by the power settings. Other hosts have no such call and keep their own
    /// power settings.
    /// </summary>
    internal static class SystemSleepManagement
    {
        private const uint EsContinuous = 0x80000000;
        private const uint EsSystemRequired = 0x00000001;
        private const uint EsDisplayRequired = 0x00000002;

        [DllImport("kernel32.dll")]
        private static extern uint SetThreadExecutionState(uint esFlags);

        /// <summary>
        /// The request lasts until the next call; false lifts it.
        /// </summary>
        public static void PreventSleep(bool prevent)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT) return;
            SetThreadExecutionState(prevent ? EsContinuous | EsSystemRequired | EsDisplayRequired : EsContinuous);
        }
    }
}
