/*
 * XML record holding, for one servo and motor serial pair, the differing parameters as DifParaData
 * entries.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Utility.ServoDataStructure
{
    public class ParaCompareResults
    {
        public string ServoSerial;
        public string MotoSerial;
        [XmlArrayItem(typeof(DifParaData))]
        public List<DifParaData> Group = new List<DifParaData>();
    }
}
