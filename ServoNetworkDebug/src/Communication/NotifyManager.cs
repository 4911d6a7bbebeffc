using Utility.ServoDataStructure;

namespace ServoNetworkDebug.Communication
{
    /// <summary>
    /// Events of the network windows: RefreshUI asks every parameter view to show the values
    /// again after a read or an opened file.
    /// </summary>
    public static class NotifyManager
    {
        public static NotifyEvent RefreshUI = new NotifyEvent();
    }
}
