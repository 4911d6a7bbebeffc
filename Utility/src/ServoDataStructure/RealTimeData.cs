/*
 * Keeps a growing list of real-time sampling records and stores it as one XML file. Each
 * RealTimeDatas holds sampling settings, a time stamp, the selected channels and axes, and one
 * list of values per channel.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.IO;

namespace Utility.ServoDataStructure
{
    /// <summary>
    /// 信息采集数据结构
    /// </summary>
    public class RealTimeDatas
    {
        public decimal sampFreq { get; set; }
        public decimal times { get; set; }
        public int hour { get; set; }
        public int min { get; set; }
        public int sec { get; set; }
        public string today { get; set; }
        public List<string> ChannelSet = new List<string>();
        public List<int> AxisSet = new List<int>();
        public List<List<double>> SampData = new List<List<double>>();
    }

    public class RealTimeDataSave
    {
        public List<RealTimeDatas> saveSampData = new List<RealTimeDatas>();
        public void ReadSampleData(string filepath)
        {
            // this serves only as the type hint; on a failed or mistyped read the current list is
            // kept.
            object tmp = this;
            if (!XMLFile.Read(ref tmp, filepath)) return;
            RealTimeDataSave tmpSampData = tmp as RealTimeDataSave;
            if (tmpSampData == null) return;
            saveSampData = tmpSampData.saveSampData;
        }

        /// <summary>
        /// The record is appended in memory and the whole list is written out, so the file holds
        /// every record in the list, not just the new one.
        /// </summary>
        public void SaveSampleData(RealTimeDatas record, string filepath)
        {
            saveSampData.Add(record);
            if (File.Exists(filepath))
            {
                File.Delete(filepath);
            }
            XMLFile.Write(this, filepath);
        }
    }
}
