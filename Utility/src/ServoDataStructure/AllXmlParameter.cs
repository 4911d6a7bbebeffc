using System.Collections.Generic;
using System.Xml.Serialization;

namespace Utility.ServoDataStructure
{
    /// <summary>
    /// Root of a model's &lt;model&gt;/&lt;ver&gt;/AllPara.xml in lib.xlib.
    /// </summary>
    public class AllXmlParameter
    {
        /// <summary>
        /// 参数表版本
        /// </summary>
        public string FileVersion { get; set; }

        /// <summary>
        /// Alarm-code parameters: read as bits 0-11 in decimal.
        /// </summary>
        [XmlArrayItem(typeof(string))]
        public List<string> AlarmParas = new List<string>();

        /// <summary>
        /// Every parameter, in display order.
        /// </summary>
        [XmlArrayItem(typeof(XMLParaItem))]
        public List<XMLParaItem> Params = new List<XMLParaItem>();
    }
}
