namespace ServoNetworkDebug.Communication
{
    /// <summary>
    /// Results of the master library's calls: the SDO abort codes the drives answer with, and
    /// negative codes of the master itself.
    /// </summary>
    public enum ErrorCode
    {
        Success = 0,
        NotOpen = -1,
        NoSlave = -2,
        TooLarge = -3,
        VerifyFailed = -4,
        ReadOnly = 0x06010002,
        NoObject = 0x06020000,
        DeviceState = 0x08000022
    }
}
