/*
 * XML container for a list of saved Config entries, each written as a Config element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Utility.ServoDataStructure
{
    public class SaveParaConfig
    {
        [XmlArrayItem(Type = typeof(Config))]
        public List<Config> SaveConfig = new List<Config>();
    }
}
