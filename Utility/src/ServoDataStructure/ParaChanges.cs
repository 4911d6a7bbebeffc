/*
 * XML record of parameter differences against a base version for one servo serial: names added,
 * names removed, and per-parameter property changes held as PropertyChanges entries.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Utility.ServoDataStructure
{
    public class ParaChanges
    {
        public string BasedVer { get; set; }
        public string ServoSerial { get; set; }

        [XmlArrayItem(typeof(string))]
        public List<string> IncreaseParas = new List<string>();//增参

        [XmlArrayItem(typeof(string))]
        public List<string> DecreaseParas = new List<string>();//減参

        [XmlArrayItem(typeof(PropertyChanges))]
        public List<PropertyChanges> PropertyChangesParas = new List<PropertyChanges>();
    }
}
