/*
 * XML record pairing a Chinese and an English name with a list of serial strings, each written as
 * a string element inside AllSNs.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Utility.ServoDataStructure
{
    public class MonitorSNXml
    {
		public string Name { get; set; }
		public string Name_En { get; set; }
	    [XmlArrayItem(typeof (string))]
	    public List<string> AllSNs = new List<string>();
    }
}
