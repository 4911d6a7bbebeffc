using System.Collections.Generic;
using System.Xml.Serialization;

namespace Utility.ServoDataStructure
{
    /// <summary>
    /// An auto-tuning table: the parameters tuning touches and the status registers it shows.
    /// </summary>
    public class AutoTuneParas
    {
        [XmlArrayItem(typeof(string))]
        public List<string> RelatedParas = new List<string>();

        [XmlArrayItem(typeof(ServoStatusRegister))]
        public List<ServoStatusRegister> AllRegisterTypes = new List<ServoStatusRegister>();
    }
}
