namespace ServoNetworkDebug.Communication
{
    /// <summary>
    /// State of one axis of a network drive. The values 0-7 are the state field of the drive's
    /// status word UF-10 (bits 1-3); Not comes only from the limit flags of UF-00.
    /// </summary>
    public enum ServoStatus
    {
        Init = 0,
        Idle = 1,
        Run = 2,
        Error = 3,
        PowerOff = 4,
        Rse = 5,
        UnComm = 6,
        Pot = 7,
        Not = 8
    }
}
