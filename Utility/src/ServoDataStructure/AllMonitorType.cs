using System.Collections.Generic;
using System.Xml.Serialization;

namespace Utility.ServoDataStructure
{
    /// <summary>
    /// The monitor table: named lists of the parameters a monitor view shows.
    /// </summary>
    public class AllMonitorType
    {
        [XmlArrayItem(typeof(MonitorSNXml))]
        public List<MonitorSNXml> MonitorTypes = new List<MonitorSNXml>();
    }
}
