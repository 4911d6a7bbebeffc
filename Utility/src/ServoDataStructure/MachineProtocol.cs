namespace Utility.ServoDataStructure
{
    /// <summary>
    /// Series codes the drive reports at U2-01 (0x1201) that the code tests for. Codes from DS5
    /// up, or a serial type above 49, are the DS5 family.
    /// </summary>
    public enum MachineProtocol
    {
        DS5 = 51,
        DS5_2222 = 53,
        DS5C = 54,
        DS5_3 = 55,
        DS5_2223 = 56,
        DS5L3 = 58,
        /// <summary>
        /// High-power DS5C drives, reported as 54 and remapped to 59.
        /// </summary>
        Ds5C1 = 59,
    }
}
