/*
 * Holds a sampling project's settings and captured data as nested per-channel lists, and converts
 * them to a Config with each inner list padded to four entries. CurveAttr keeps per-curve display
 * attributes as parallel lists, while CruveAttribute and TabIndex are EventArgs payloads for curve
 * edits and tab selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Utility.ServoDataStructure;

namespace Utility.ServoDataStructure
{
    /// <summary>
    /// Parallel lists, one entry per curve; readonly fixes the list instances, not their contents.
    /// </summary>
    public class CurveAttr
    {
        public readonly List<Color> Colors = new List<Color>();

        public readonly List<bool> Shown = new List<bool>();

        public readonly List<int> DiaplayAxis = new List<int>();

        public readonly List<string> Names = new List<string>();
    }
    /// <summary>
    /// 采集设置参数
    /// </summary>
    public class SampConfigAndData : EventArgs
    {
        //XML文档版本
        public int Ver { get; set; }
        //采集模式
        public int SampMode { get; set; }
        //采集轴号
        public int SampAxis { get; set; }
        //采集频率
        public string SampFreq { get; set; }
        //采集次数
        public string SampTimes { get; set; }
        //采样比
        public string SampRatio { get; set; }
        //触发通道
        public short TrigChannel { get; set; }
        //触发阈值
        public string TrigThreshold { get; set; }
        //触发条件
        public int TrigCondition { get; set; }
        //通道配置
        public List<List<int>> ChannelConfig = new List<List<int>>();
        //通道曲线颜色
        public List<List<string>> ChannelColor = new List<List<string>>();
        //通道曲线是否显示
        public List<List<bool>> ChannelState = new List<List<bool>>();
        //通道显示轴号
        public List<List<int>> DisplayAxis = new List<List<int>>();
        //通道采集数据
        public List<List<double>> SampData = new List<List<double>>();
        //通道站号
        public List<List<short>> StationNo = new List<List<short>>();
        //虚拟通道数据
        public List<VCInfo> VirtualDataList = new List<VCInfo>();

        /// <summary>
        /// 判断工程文件数据是否错误
        /// </summary>
        /// <returns></returns>
        public bool CheckData()
        {
            // Counts as erroneous when frequency, ratio or times text is missing or the mode is 0;
            // SampAxis, trigger fields and channel lists are not checked.
            if (this.SampFreq == null || this.SampMode == 0 || this.SampRatio == null || this.SampTimes == null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 将参数转换为SampleConfig
        /// </summary>
        /// <returns></returns>
        public Config TranToConfig(Config s)
        {
            // A new Config is built on every call; s supplies only SamplingChannal, everything
            // else comes from this object.
            Config con = new Config();
            con.SamplingFre = this.SampFreq;
            con.SamplingNum = this.SampTimes;
            con.SamplingMode = this.SampMode;
            con.SampleAxis = this.SampAxis;
            con.SamplingRatio = this.SampRatio;
            con.TriggerChannel = this.TrigChannel;
            con.TriggerThreshold = this.TrigThreshold;
            con.TriggerCondition = this.TrigCondition;

            con.SamplingChannal = s.SamplingChannal;
            //填充通道颜色
            ChannelColor.ForEach(item =>
            {
                con.ChannelColor.AddRange(item);
                if (item.Count == 4) return;
                for (int i = 0; i < 4 - item.Count; i++)
                    con.ChannelColor.Add(System.Drawing.ColorTranslator.ToHtml(Color.Transparent));
            });

            ChannelConfig.ForEach(item =>
            {
                // Channel numbers are narrowed from int to short; padding entries are 0.
                con.ChannelConfig.AddRange(item.ConvertAll<short>(val => { return (short)val; }));
                if (item.Count == 4) return;
                for (int i = 0; i < 4 - item.Count; i++)
                    con.ChannelConfig.Add(0);
            });

            StationNo.ForEach(item =>
            {
                // Station numbers follow the same four-per-group layout, padded with 0.
                con.ChannelStationNo.AddRange(item);
                if (item.Count == 4) return;
                for (int i = 0; i < 4 - item.Count; i++)
                    con.ChannelStationNo.Add(0);
            });
            return con;
        }
    }
    /// <summary>
    /// 用户操作的曲线属性
    /// </summary>
    public class CruveAttribute : EventArgs
    {
        /// <summary>
        /// 面板索引
        /// </summary>
        public int PaneIndex { get; set; }
        /// <summary>
        /// 曲线序号
        /// </summary>
        public int CruveIndex { get; set; }
        /// <summary>
        /// 颜色
        /// </summary>
        public Color CruveColor { get; set; }
        /// <summary>
        /// 是否显示
        /// </summary>
        public bool ShowState { get; set; }
        /// <summary>
        /// 显示控制
        /// </summary>
        public int DisplayIndex { get; set; }
    }

    /// <summary>
    /// tab页用户选择
    /// </summary>
    public class TabIndex : EventArgs
    {
        /// <summary>
        /// tabindex值
        /// </summary>
        public int Tabindex { get; set; }
    }
}
