namespace ServoNetworkDebug.Other
{
    /// <summary>
    /// The job a ProgressForm runs.
    /// </summary>
    public enum ProgressType
    {
        /// <summary>
        /// Reads the parameters of the drives in NetworkManager._SelectedSlave.
        /// </summary>
        ReadData,

        /// <summary>
        /// Downloads a firmware file into the drives.
        /// </summary>
        FileDownload,

        /// <summary>
        /// Writes NetworkManager.UpdateEepromInfo into a drive's EEPROM.
        /// </summary>
        UpdateEeprom
    }
}
