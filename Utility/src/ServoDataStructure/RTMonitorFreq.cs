/*
 * Table of real-time monitor sampling limits loaded through Comm from RTSampFreq.xml: for each
 * baud rate, its display text and the allowed frequency range per channel count.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Utility.ServoDataStructure
{
    public class RTMonitorFreq
    {
        public List<BaundRate> BaudRates = new List<BaundRate>();

        /// <summary>
        /// Replaces the whole list with the loaded one; earlier entries are discarded.
        /// </summary>
        public void Read()
        {
            BaudRates = Comm.GetRtMonitorFreq("RTSampFreq.xml").BaudRates;
        }
    }

    public class BaundRate
    {
        public int BaundRateNum { get; set; }
        public string BaundRateStr { get; set; }
        public List<Info> Infos = new List<Info>();
    }

    public class Info
    {
        /// <summary>
        /// 通道数量
        /// </summary>
        public int ChannelNum { get; set; }
        /// <summary>
        /// 最小值
        /// </summary>
        public int FreqMin { get; set; }
        /// <summary>
        /// 最大值
        /// </summary>
        public int FreqMax { get; set; }
    }
}
