using System.Collections.Generic;
using System.Xml.Serialization;

namespace Utility.ServoDataStructure
{
    /// <summary>
    /// The alarm table, ServoAlarm.xml in lib.xlib.
    /// </summary>
    public class AllServoAlarm
    {
        private const string FileName = "ServoAlarm.xml";

        [XmlArrayItem(typeof(ServoAlarmType))]
        public List<ServoAlarmType> AlarmLists = new List<ServoAlarmType>();

        /// <summary>
        /// Replaces AlarmLists with the table read through Comm.GetAllServoAlarm.
        /// </summary>
        public void ReadFromXml()
        {
            AlarmLists = Comm.GetAllServoAlarm(FileName).AlarmLists;
        }
    }
}
