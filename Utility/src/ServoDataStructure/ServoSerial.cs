using System.Collections.Generic;
using System.Xml.Serialization;

namespace Utility.ServoDataStructure
{
    /// <summary>
    /// 伺服系列
    /// </summary>
    public class ServoSerial
    {
        /// <summary>
        /// 系列名
        /// </summary>
        public string SerialName { get; set; }

        /// <summary>
        /// 系列值
        /// </summary>
        public short SerialVal { get; set; }

        /// <summary>
        /// 系列类型
        /// </summary>
        public short SerialType { get; set; }


        /// <summary>
        /// 特殊系列个数，默认1，有一个地方使用
        /// </summary>
        public short SpecialNum { get; set; }
        
        /// <summary>
        /// At least one entry is expected. The list starts empty, so deserialization adds to it.
        /// </summary>
        [XmlArrayItem(typeof(string))]
        public List<string> FileVersions=new List<string>();//至少有一个
        
        /// <summary>
        /// The drive models in this series, each with its ModelVal.
        /// </summary>
        [XmlArrayItem(typeof(ServoType))]
        /// <summary>
        /// 类型列表
        /// </summary>
        public List<ServoType> Types=new List<ServoType>() ;
    }

    //-------------海外型号-----------------
    /// <summary>
    /// 海外伺服系列
    /// </summary>
    public class OverseasServoSerial
    {
        /// <summary>
        /// 系列名
        /// </summary>
        public string SerialName { get; set; }

        /// <summary>
        /// 海外系列名
        /// </summary>
        public string OverseasSerialName { get; set; }

        /// <summary>
        /// 系列值
        /// </summary>
        public short SerialVal { get; set; }

        /// <summary>
        /// 系列类型
        /// </summary>
        public short SerialType { get; set; }

        /// <summary>
        /// 特殊系列个数
        /// </summary>
        public short SpecialNum { get; set; }
        
        /// <summary>
        /// At least one entry is expected, as in ServoSerial.
        /// </summary>
        [XmlArrayItem(typeof(string))]
        /// <summary>
        /// 版本列表
        /// </summary>
        public List<string> FileVersions=new List<string>();//至少有一个
        
        /// <summary>
        /// Same model list as ServoSerial, with OverseasName per model.
        /// </summary>
        [XmlArrayItem(typeof(ServoType))]
        /// <summary>
        /// 类型列表
        /// </summary>
        public List<ServoType> Types=new List<ServoType>() ;
    }
}
