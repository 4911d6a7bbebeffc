using System.Collections.Generic;
using System.Xml.Serialization;

namespace Servo.ParametersConfiguration.PDOConfig
{
    /// <summary>
    /// The PDOs of one kind (receive, transmit or system) as CANOpenInfo.xml lists them.
    /// </summary>
    public class PdoParams : List<PdoParam>
    {
    }

    /// <summary>
    /// One PDO. A receive or transmit PDO lists nine entries: the mapping count, four mapping
    /// slots, COB-ID, transmission type, inhibit time and event time. The system PDO lists one.
    /// </summary>
    public class PdoParam
    {
        [XmlAttribute] public string Index;
        [XmlAttribute] public string Name;
        [XmlAttribute] public PdoType Type;
        public List<EntryInfo> Entrys = new List<EntryInfo>();
    }
}
