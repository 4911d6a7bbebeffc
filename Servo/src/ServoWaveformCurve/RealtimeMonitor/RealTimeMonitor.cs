using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Utility;
using Utility.ServoDataStructure;
using WeifenLuo.WinFormsUI.Docking;
using ZedGraph;

namespace ServoWaveformCurve.RealtimeMonitor
{
    /// <summary>
    /// Reads the ticked U parameters from the drive at a fixed interval on its own thread and plots
    /// them over time; a record saves as .rsvm and a saved one is shown without the drive.
    /// </summary>
    public partial class RealTimeMonitor : DockContent
    {
        private static readonly Color[] CurveColors = { Color.Red, Color.Blue, Color.Green, Color.DarkOrange };

        private static RealTimeMonitor _mInstance;

        /// <summary>
        /// A closed DockContent is disposed, so a new form is created on the next access.
        /// </summary>
        public static RealTimeMonitor Instance
        {
            get
            {
                if (_mInstance == null || _mInstance.IsDisposed)
                {
                    _mInstance = new RealTimeMonitor();
                }
                return _mInstance;
            }
        }

        /// <summary>
        /// True when the window shows a saved record (.rsvm) instead of sampling the drive.
        /// </summary>
        public bool IsOpenFile;

        /// <summary>
        /// The record shown: the one opened, or the one sampled last (locked while it grows). An
        /// open window shows a record set after IsOpenFile at once.
        /// </summary>
        public RealTimeDatas Datas
        {
            get { return _datas; }
            set
            {
                _datas = value;
                if (Created)
                {
                    ShowParams();
                    SetButtons();
                    DrawCurves();
                }
            }
        }

        /// <summary>
        /// Path of the record shown when IsOpenFile is true.
        /// </summary>
        public string FilePath;

        private RealTimeDatas _datas;
        private readonly List<string> _serials = new List<string>();
        // The points of each curve; a record's curves are made once and then only grow.
        private readonly List<PointPairList> _points = new List<PointPairList>();
        private bool _running;
        private bool _loading;

        public RealTimeMonitor()
        {
            InitializeComponent();
            var pane = zgcCurve.GraphPane;
            pane.IsFontsScaled = false;
            pane.XAxis.Title.Text = Lang.Tr("时间(s)");
            pane.YAxis.Title.IsVisible = false;
            // The scale steps depend on the size, so they are worked out again when it changes.
            zgcCurve.Resize += (o, e) => zgcCurve.AxisChange();
        }

        /// <summary>
        /// The handler for NotifyEvent.ChangeRTControlsState (a ControlEnableState argument).
        /// </summary>
        public EventHandler GetHandler()
        {
            return ChangeRTControlsState;
        }

        /// <summary>
        /// Start is offered online only; going offline ends the sampling.
        /// </summary>
        private void ChangeRTControlsState(object sender, EventArgs e)
        {
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }
            if (!((ControlEnableState)e).Enable)
            {
                RtMonitor.ThreadFlag = false;
            }
            BeginInvoke((MethodInvoker)SetButtons);
        }

        private void RealTimeMonitor_Load(object sender, EventArgs e)
        {
            Icon = WaveformCurveComm.GetIcon();
            WaveformCurveComm.AddChangeRTControlsState();
            Util.InitCombox(cboAxis, InteractiveInterface.GetAxisCount().Select(a => new ItemStruct(string.Format(Lang.Tr("轴{0}"), a + 1), a)).ToList());
            cboAxis.SelectedIndex = 0;
            ShowParams();
            SetButtons();
            DrawCurves();
        }

        /// <summary>
        /// The parameters of an opened record, ticked, or else the U parameters of the project's
        /// overview group.
        /// </summary>
        private void ShowParams()
        {
            _serials.Clear();
            if (IsOpenFile)
            {
                _serials.AddRange(_datas.ChannelSet);
            }
            else
            {
                _serials.AddRange(InteractiveInterface.GetAllGroupParas(0)
                    .FindParams(InteractiveInterface.GetParamInfo, InteractiveInterface.IsExistParam)
                    .Select(item => item.SerialNumber).Where(s => s.StartsWith("U", StringComparison.Ordinal)).Distinct());
            }
            _loading = true;
            clbParams.Items.Clear();
            _serials.ForEach(s => clbParams.Items.Add(ParamName(s), IsOpenFile));
            _loading = false;
            ShowRange(clbParams.CheckedItems.Count);
        }

        private static string ParamName(string serial)
        {
            return InteractiveInterface.IsExistParam(serial) ? serial + "  " + InteractiveInterface.GetParamInfo(serial).Name : serial;
        }

        /// <summary>
        /// The intervals (ms) allowed for a channel count at the port's baud rate, from the frequency
        /// range of RTSampFreq.xml; false when the count is not allowed.
        /// </summary>
        private static bool GetRange(int channels, out int min, out int max)
        {
            var freq = RtMonitor.Freq;
            var info = freq == null ? null : freq.Infos.Find(i => i.ChannelNum == channels);
            min = info == null ? 0 : (int)Math.Ceiling(1000.0 / info.FreqMax);
            max = info == null ? 0 : 1000 / info.FreqMin;
            return info != null;
        }

        private void ShowRange(int channels)
        {
            int min, max;
            lblRange.Text = GetRange(Math.Max(1, channels), out min, out max)
                ? string.Format(Lang.Tr("采样间隔范围：{0}～{1} ms"), min, max) : "";
        }

        /// <summary>
        /// At most as many parameters as the baud rate allows; ItemCheck comes before the change.
        /// </summary>
        private void clbParams_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (_loading)
            {
                return;
            }
            int count = clbParams.CheckedItems.Count + (e.NewValue == CheckState.Checked ? 1 : -1);
            int max = RtMonitor.MaxChannels;
            if (e.NewValue == CheckState.Checked && count > max)
            {
                e.NewValue = CheckState.Unchecked;
                Util.ShowInfoMsg(string.Format(Lang.Tr("最多可选{0}个参数。"), max));
                return;
            }
            ShowRange(count);
        }

        private void SetButtons()
        {
            btnStart.Enabled = !_running && InteractiveInterface.IsSerialPortOpen();
            btnStop.Enabled = _running;
            btnSave.Enabled = !_running && Datas != null;
            cboAxis.Enabled = nudInterval.Enabled = clbParams.Enabled = !_running;
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            if (!RtMonitor.CheckBaudRate())
            {
                return;
            }
            var serials = clbParams.CheckedIndices.Cast<int>().Select(i => _serials[i]).ToList();
            if (serials.Count == 0)
            {
                Util.ShowInfoMsg(Lang.Tr("请选择监控参数！"));
                return;
            }
            // The text as shown: Mono's NumericUpDown can leave a typed edit out of Value.
            int min, max, interval;
            int.TryParse(nudInterval.Text, out interval);
            if (!GetRange(serials.Count, out min, out max))
            {
                Util.ShowInfoMsg(string.Format(Lang.Tr("最多可选{0}个参数。"), RtMonitor.MaxChannels));
                return;
            }
            if (interval < min || interval > max)
            {
                Util.ShowInfoMsg(string.Format(Lang.Tr("采样间隔超出范围：{0}～{1} ms"), min, max));
                return;
            }
            byte axis = (byte)((ItemStruct)cboAxis.SelectedItem).Value;
            var now = DateTime.Now;
            var datas = new RealTimeDatas
            {
                sampFreq = 1000m / interval,
                hour = now.Hour,
                min = now.Minute,
                sec = now.Second,
                today = now.ToString("yyyy-MM-dd")
            };
            foreach (var serial in serials)
            {
                datas.ChannelSet.Add(serial);
                datas.AxisSet.Add(axis);
                datas.SampData.Add(new List<double>());
            }
            _datas = datas;
            IsOpenFile = false;
            WaveformCurveComm.SetRealData(datas);
            RtMonitor.MonitorFlag = true;
            RtMonitor.ThreadFlag = true;
            _running = true;
            SetButtons();
            DrawCurves();
            tmrDraw.Start();
            new Thread(() => Sample(axis, datas, interval)) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Reads the record's parameters every interval ms until ThreadFlag is cleared; while
        /// MonitorFlag is clear no reads are made.
        /// </summary>
        private void Sample(byte axis, RealTimeDatas datas, int interval)
        {
            string error = null;
            var clock = Stopwatch.StartNew();
            try
            {
                // Each read sets every value of the list, so one list serves all reads.
                var paras = datas.ChannelSet.Select(s => new ServoParaVal(s)).ToList();
                for (long k = 1; RtMonitor.ThreadFlag; k++)
                {
                    if (RtMonitor.MonitorFlag)
                    {
                        var values = InteractiveInterface.ReadMultParam(axis, paras);
                        lock (datas)
                        {
                            for (int i = 0; i < datas.ChannelSet.Count; i++)
                            {
                                datas.SampData[i].Add(values.Find(v => v.SerialNumber == datas.ChannelSet[i]).Value);
                            }
                            datas.times = datas.SampData[0].Count;
                        }
                    }
                    long wait = k * interval - clock.ElapsedMilliseconds;
                    if (wait > 0)
                    {
                        Thread.Sleep((int)wait);
                    }
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            RtMonitor.ThreadFlag = false;
            if (IsDisposed)
            {
                return;
            }
            BeginInvoke((MethodInvoker)(() =>
            {
                _running = false;
                tmrDraw.Stop();
                DrawCurves();
                SetButtons();
                if (error != null)
                {
                    Util.ShowErrMsg(error);
                }
            }));
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            RtMonitor.ThreadFlag = false;
        }

        private void tmrDraw_Tick(object sender, EventArgs e)
        {
            AddPoints();
        }

        /// <summary>
        /// One curve per parameter against the time since the record's start.
        /// </summary>
        private void DrawCurves()
        {
            var pane = zgcCurve.GraphPane;
            pane.CurveList.Clear();
            _points.Clear();
            pane.Title.Text = "";
            if (Datas != null)
            {
                pane.Title.Text = string.Format("{0} {1:D2}:{2:D2}:{3:D2}", Datas.today, Datas.hour, Datas.min, Datas.sec);
                for (int i = 0; i < Datas.ChannelSet.Count; i++)
                {
                    string name = ParamName(Datas.ChannelSet[i]);
                    if (cboAxis.Items.Count > 1)
                    {
                        name = string.Format(Lang.Tr("轴{0}"), Datas.AxisSet[i] + 1) + " " + name;
                    }
                    _points.Add(new PointPairList());
                    pane.AddCurve(name, _points[i], CurveColors[i % CurveColors.Length], SymbolType.None);
                }
            }
            AddPoints();
        }

        /// <summary>
        /// Appends to the curves the samples recorded since they were last drawn. Only the copy holds
        /// the record's lock, so the sampling thread is not kept waiting by the drawing.
        /// </summary>
        private void AddPoints()
        {
            if (Datas != null)
            {
                var added = new List<double>[_points.Count];
                lock (Datas)
                {
                    for (int i = 0; i < added.Length; i++)
                    {
                        var ys = Datas.SampData[i];
                        added[i] = ys.GetRange(_points[i].Count, ys.Count - _points[i].Count);
                    }
                }
                for (int i = 0; i < added.Length; i++)
                {
                    foreach (double y in added[i])
                    {
                        // Divided in decimal: k * (double)(1 / sampFreq) can differ in the last bit.
                        _points[i].Add((double)(_points[i].Count / Datas.sampFreq), y);
                    }
                }
            }
            zgcCurve.AxisChange();
            zgcCurve.Invalidate();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog { Filter = "RSVM|*.rsvm", FileName = WaveformCurveComm.GetSaveFileName() })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    SaveFile(dialog.FileName);
                }
            }
        }

        /// <summary>
        /// Writes the record shown as a .rsvm file and shows its path.
        /// </summary>
        public void SaveFile(string path)
        {
            new RealTimeDataSave().SaveSampleData(Datas, path);
            WaveformCurveComm.ShowFilePath(path);
        }

        private void RealTimeMonitor_FormClosed(object sender, FormClosedEventArgs e)
        {
            RtMonitor.ThreadFlag = false;
        }
    }
}
