using System;

namespace Utility.ServoDataStructure
{
    /// <summary>
    /// Event data telling the real-time controls whether they are enabled.
    /// </summary>
    public class ControlEnableState : EventArgs
    {
        public bool Enable { get; private set; }

        public ControlEnableState(bool enable)
        {
            Enable = enable;
        }
    }
}
