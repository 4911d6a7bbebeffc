using System;
using System.Xml.Serialization;
using Utility.ServoDataStructure;

namespace Servo.ParametersConfiguration.PDOConfig
{
    /// <summary>
    /// One CANopen object that the tool shows as a parameter. ShowIndex is its parameter name,
    /// "#x" + index + ":" + subindex in hex, e.g. "#x1600:01".
    /// </summary>
    public class EntryInfo
    {
        [XmlAttribute] public string ShowIndex;
        [XmlAttribute] public string Name;
        [XmlAttribute] public string Name_En;
        [XmlAttribute] public DataType Type;
        [XmlAttribute] public string Unit;
        /// <summary>
        /// Decimal text, or hex text when IsHex, as in AllPara.xml.
        /// </summary>
        [XmlAttribute] public string DefaultValue;
        [XmlAttribute] public string Min;
        [XmlAttribute] public string Max;
        [XmlAttribute] public bool IsHex;
        [XmlAttribute] public int ChangeState;

        /// <summary>
        /// The PDO frame address, index shifted left by 8 plus subindex: "#x1600:01" gives
        /// 0x00160001.
        /// </summary>
        public uint Address
        {
            get { return Convert.ToUInt32(ShowIndex.Substring(2).Replace(":", ""), 16); }
        }

        internal RealParaItem ConvertParam()
        {
            int fromBase = IsHex ? 16 : 10;
            return new RealParaItem
            {
                SerialNumber = ShowIndex,
                Name = Lang.Nation == "zh-CHS" ? Name : Name_En,
                Unit = Unit ?? "-",
                DefaultValue = Convert.ToInt32(DefaultValue, fromBase),
                Min = Convert.ToInt32(Min, fromBase),
                Max = Convert.ToInt32(Max, fromBase),
                IsHex = IsHex,
                IsUnsigned = Type == DataType.UINT8 || Type == DataType.UINT16 || Type == DataType.UINT32,
                IsWR = true,
                ChangeState = ChangeState,
                Type = ParameterType.CanOpen
            };
        }
    }
}
