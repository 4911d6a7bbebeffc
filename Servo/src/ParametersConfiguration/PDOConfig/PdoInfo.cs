namespace Servo.ParametersConfiguration.PDOConfig
{
    public static class PdoInfo
    {
        /// <summary>
        /// Size in bytes of a value of this type: 1, 2 or 4. The PDO frames take it as their type
        /// byte, and a PDO holds at most 8 bytes of mapped objects.
        /// </summary>
        public static byte GetDataSize(DataType type)
        {
            switch (type)
            {
                case DataType.INT8:
                case DataType.UINT8:
                    return 1;
                case DataType.INT16:
                case DataType.UINT16:
                    return 2;
                default:
                    return 4;
            }
        }
    }
}
