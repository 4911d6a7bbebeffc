using System;
using System.Xml.Serialization;

namespace Servo.ParametersConfiguration.PDOConfig
{
    /// <summary>
    /// An object that can be mapped into a PDO. Type says which PDOs may carry it: RPdo, TPdo or
    /// All.
    /// </summary>
    public class PdoObject
    {
        /// <summary>
        /// Index and subindex in hex, e.g. "6040:00".
        /// </summary>
        [XmlAttribute] public string Index;
        [XmlAttribute] public string Name;
        [XmlAttribute] public string Name_En;
        [XmlAttribute] public DataType DType;
        [XmlAttribute] public PdoType Type;

        /// <summary>
        /// The mapping entry written to a mapping slot: index, subindex and length in bits, e.g.
        /// 0x60400010 for "6040:00" of type UINT16.
        /// </summary>
        public int Value
        {
            get { return (Convert.ToInt32(Index.Replace(":", ""), 16) << 8) | (PdoInfo.GetDataSize(DType) * 8); }
        }

        public override string ToString()
        {
            return string.Format("{0}  {1}", Index, Utility.ServoDataStructure.Lang.Nation == "zh-CHS" ? Name : Name_En);
        }
    }
}
