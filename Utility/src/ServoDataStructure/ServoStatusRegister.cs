/*
 * Describes one status register by its serial number, its Chinese and English text, and the
 * StatusValue entries it can report, which XmlSerializer writes as StatusValue array items.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Utility.ServoDataStructure
{
    public class ServoStatusRegister
    {
        /// <summary>
        /// 数值
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// 中文：数值说明
        /// </summary>
        public string NumberInfo { get; set; }

        /// <summary>
        /// 英文：数值说明
        /// </summary>
        public string NumberInfo_En { get; set; }
        
        /// <summary>
        /// 状态
        /// </summary>
        [XmlArrayItem(typeof(StatusValue))]
        public List<StatusValue> StatusValue = new List<StatusValue>();
    }
}
