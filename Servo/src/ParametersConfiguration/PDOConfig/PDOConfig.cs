/*
 * Serializable enums for PDO field integer widths and PDO kinds, with All as an extra kind.
 */
using System;

namespace Servo.ParametersConfiguration.PDOConfig
{
    [Serializable]
    public enum DataType
    {
        INT8,
        UINT8,
        INT16,
        UINT16,
        INT32,
        UINT32
    }


    [Serializable]
    public enum PdoType { Normal, RPdo, TPdo, All }
}
