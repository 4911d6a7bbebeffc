/*
 * Sets up a dockable window that captures up to four drive registers through the drive's sampling
 * registers and plots them against time. On start, the window's controls become a
 * SampConfigAndData through ReadSettings, and a background thread runs Sample, which writes the
 * settings and the start command, polls the state register and reads the samples back. The UI
 * thread then stores that data with WaveformCurveComm and DrawCurves plots it. RefreshForm,
 * ShowSettings and ChangeCurve keep the controls and the stored capture in step, and the _loading
 * flag stops the controls from writing back while ShowSettings fills them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Utility;
using Utility.ServoDataStructure;
using WeifenLuo.WinFormsUI.Docking;
using ZedGraph;

namespace ServoWaveformCurve.CurveAcquisition
{
    public partial class CurveCollection : DockContent
    {
        // The drive's sampling registers (F8 group). Settings: mode, ratio, count, trigger channel,
        // threshold, condition, the CH1-CH4 registers (0 = unused), then the command (1 start, 0 stop).
        public const ushort SettingsRegister = 0x2800;
        /// <summary>
        /// SettingsRegister plus 10: Sample writes eleven words from SettingsRegister, so its final
        /// value of 1 lands here.
        /// </summary>
        public const ushort CommandRegister = 0x280A;
        // 0 idle, 1 waiting for the trigger or sampling, 2 done.
        public const ushort StateRegister = 0x280B;
        // The samples of channel n (one word each, two for DS3 float data, low word first) start at
        // DataRegister + 0x1000 * n.
        public const ushort DataRegister = 0x3000;

        /// <summary>
        /// The drive samples at this frequency divided by the ratio.
        /// </summary>
        public const int BaseFrequency = 8000;

        /// <summary>
        /// Fixed at four because Sample always writes regs[0] to regs[3] and reads back exactly
        /// this many data blocks.
        /// </summary>
        private const int Channels = 4;
        /// <summary>
        /// Each entry divides BaseFrequency evenly, so ReadSettings gets a whole ratio, for example
        /// 8000 / 200 = 40.
        /// </summary>
        private static readonly int[] Frequencies = { 8000, 4000, 2000, 1000, 500, 200, 100 };
        private static readonly Color[] DefaultColors = { Color.Red, Color.Blue, Color.Green, Color.DarkOrange };

        /// <summary>
        /// Backing field for Instance; it is replaced once the form has been disposed.
        /// </summary>
        private static CurveCollection _mInstance;

        /// <summary>
        /// A closed DockContent is disposed, so a new form is created on the next access.
        /// </summary>
        public static CurveCollection Instance
        {
            get
            {
                if (_mInstance == null || _mInstance.IsDisposed)
                {
                    _mInstance = new CurveCollection();
                }
                return _mInstance;
            }
        }

        /// <summary>
        /// Sampling configuration of this window.
        /// </summary>
        public SampleConfig Config = new SampleConfig();

        /// <summary>
        /// These four arrays hold one row of channel controls each, built in the constructor and
        /// indexed by channel number 0 to 3.
        /// </summary>
        private readonly CheckBox[] _chkShow = new CheckBox[Channels];
        private readonly ComboBox[] _cboReg = new ComboBox[Channels];
        private readonly Panel[] _pnlColor = new Panel[Channels];
        private readonly ComboBox[] _cboY = new ComboBox[Channels];
        /// <summary>
        /// Set by the UI thread (Stop button, form closed) and read by the capture thread through
        /// the lambda passed to Sample, hence volatile.
        /// </summary>
        private volatile bool _stop;
        private bool _running;
        /// <summary>
        /// True while ShowSettings fills the controls, so the change events it triggers do not call
        /// ChangeCurve on a half-loaded state.
        /// </summary>
        private bool _loading;

        public CurveCollection()
        {
            InitializeComponent();
            for (int i = 0; i < Channels; i++)
            {
                // Rows are 28 pixels apart from y = 20, giving 20, 48, 76 and 104. ch copies i
                // because a lambda in a for loop would otherwise capture the shared loop variable
                // and see 4.
                int y = 20 + 28 * i, ch = i;
                _chkShow[i] = new CheckBox { Text = "CH" + (i + 1), Checked = true, Location = new Point(8, y), Size = new Size(52, 21) };
                _cboReg[i] = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(62, y), Size = new Size(130, 21) };
                _pnlColor[i] = new Panel { BackColor = DefaultColors[i], BorderStyle = BorderStyle.FixedSingle, Location = new Point(198, y + 2), Size = new Size(16, 16) };
                _cboY[i] = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(218, y), Size = new Size(40, 21) };
                _cboY[i].Items.AddRange(new object[] { "Y1", "Y2" });
                // Set before the handler below is attached, so the initial selection does not call
                // ChangeCurve.
                _cboY[i].SelectedIndex = 0;
                _chkShow[i].CheckedChanged += (s, e) => ChangeCurve(ch);
                _pnlColor[i].Click += (s, e) => PickColor(ch);
                _cboY[i].SelectedIndexChanged += (s, e) => ChangeCurve(ch);
                grpChannels.Controls.AddRange(new Control[] { _chkShow[i], _cboReg[i], _pnlColor[i], _cboY[i] });
            }
            Util.InitCombox(cboFreq, Frequencies.Select(f => new ItemStruct(f.ToString(), f)).ToList());
            // Preselects the 1000 entry, which gives a ratio of 8.
            Util.SetUIControl(cboFreq, 1000);
            cboMode.SelectedIndex = 0;
            cboTrigChannel.SelectedIndex = 0;
            cboCondition.SelectedIndex = 0;
            // Stop is enabled only by SetRunning(true) while a capture runs.
            btnStop.Enabled = false;
            var pane = zgcCurve.GraphPane;
            pane.Title.IsVisible = false;
            pane.IsFontsScaled = false;
            pane.XAxis.Title.Text = Lang.Tr("时间(ms)");
            pane.YAxis.Title.IsVisible = false;
            pane.Y2Axis.Title.IsVisible = false;
        }

        /// <summary>
        /// The handler for NotifyEvent.OnEvent (Modbus reads). It is always the same method of this
        /// form, so the delegate given to += removes with -=.
        /// </summary>
        public EventHandler GetHandler()
        {
            return ModbusRead_OnEvent;
        }

        /// <summary>
        /// Start is offered only while the drive answers and no capture runs.
        /// </summary>
        private void ModbusRead_OnEvent(object sender, EventArgs e)
        {
            if (IsHandleCreated && !IsDisposed)
            {
                // BeginInvoke runs the update on the UI thread whichever thread raises the event.
                // The handle check is needed because BeginInvoke requires a created handle.
                BeginInvoke((MethodInvoker)(() => btnStart.Enabled = !_running && InteractiveInterface.IsSerialPortOpen()));
            }
        }

        /// <summary>
        /// Redraws the window from the project's sample data (WaveformCurveComm.GetSampData).
        /// </summary>
        public void RefreshForm()
        {
            // Choices are rebuilt when the config flag asks for it or on the first call, when the
            // register lists are still empty.
            if (Config.InitSampConfig || _cboReg[0].Items.Count == 0)
            {
                InitChoices();
                Config.InitSampConfig = false;
            }
            if (!WaveformCurveComm.CheckIsNull())
            {
                ShowSettings(WaveformCurveComm.GetSampData());
            }
            DrawCurves();
        }

        /// <summary>
        /// The axes of the connection and the channel choices of the connected series (SampRegVal.xml);
        /// the first two channels are preset.
        /// </summary>
        private void InitChoices()
        {
            // The saved axis list wins over the connection's axis count when it has entries.
            var axes = Config.SaveConfig.Axes.Count > 0 ? Config.SaveConfig.Axes : InteractiveInterface.GetAxisCount();
            Util.InitCombox(cboAxis, axes.Select(a => new ItemStruct(string.Format(Lang.Tr("轴{0}"), a + 1), a)).ToList());
            cboAxis.SelectedIndex = 0;
            string serial = ((DeviceInfo.ServoModel)WaveformCurveComm.GetServoSerialNum()).ToString();
            // Falls back to the first series when the connected model has no entry. With no series
            // at all, each channel offers only the none entry.
            var regs = InitControl.SampRegs.Serials.Find(s => s.Serial == serial) ?? InitControl.SampRegs.Serials.FirstOrDefault();
            for (int i = 0; i < Channels; i++)
            {
                var items = new List<ItemStruct> { new ItemStruct(Lang.Tr("无"), 0) };
                if (regs != null)
                {
                    items.AddRange(regs.CombReg);
                }
                Util.InitCombox(_cboReg[i], items);
                // Channel 0 gets the first register and channel 1 the second. With only one
                // register available, channel 1 stays at none (index 0), as do channels 2 and 3.
                _cboReg[i].SelectedIndex = i < 2 && i + 1 < items.Count ? i + 1 : 0;
            }
        }

        /// <summary>
        /// The name of a channel's register in any series, or its address.
        /// </summary>
        private static string RegName(int reg)
        {
            // Searches every series, so a capture made on another model still gets a name. The
            // first match wins.
            var item = InitControl.SampRegs.Serials.SelectMany(s => s.CombReg).FirstOrDefault(o => o.Value == reg);
            return item != null ? item.Name : "0x" + reg.ToString("X4");
        }

        /// <summary>
        /// The settings of the window as a new capture: one channel group per axis (at least four,
        /// as older files have), the sampled axis's group holding the four channels.
        /// </summary>
        private SampConfigAndData ReadSettings()
        {
            // Both combos must have a selection here, or the casts fail.
            int axis = ((ItemStruct)cboAxis.SelectedItem).Value;
            int freq = ((ItemStruct)cboFreq.SelectedItem).Value;
            var data = new SampConfigAndData
            {
                Ver = 1,
                SampMode = cboMode.SelectedIndex + 1,
                SampAxis = axis,
                SampFreq = freq.ToString(),
                SampTimes = nudCount.Value.ToString(),
                SampRatio = (BaseFrequency / freq).ToString(),
                TrigChannel = (short)cboTrigChannel.SelectedIndex,
                TrigThreshold = nudThreshold.Value.ToString(),
                TrigCondition = cboCondition.SelectedIndex
            };
            short station;
            // TryGetValue leaves station at 0 when the axis has no entry, and the line below then
            // uses axis + 1.
            Config.SaveConfig.StationNo.TryGetValue(axis, out station);
            // For axis 5 this makes Math.Max(4, 6) = 6 groups, and only group 5 is filled. For
            // axis 1 it makes 4 groups, and group 1 is filled.
            for (int g = 0; g < Math.Max(4, axis + 1); g++)
            {
                bool sampled = g == axis;
                data.ChannelConfig.Add(sampled ? _cboReg.Select(c => ((ItemStruct)c.SelectedItem).Value).ToList() : new List<int>());
                data.ChannelColor.Add(sampled ? _pnlColor.Select(p => ColorTranslator.ToHtml(p.BackColor)).ToList() : new List<string>());
                data.ChannelState.Add(sampled ? _chkShow.Select(c => c.Checked).ToList() : new List<bool>());
                data.DisplayAxis.Add(sampled ? _cboY.Select(c => c.SelectedIndex).ToList() : new List<int>());
                data.StationNo.Add(sampled ? Enumerable.Repeat(station != 0 ? station : (short)(axis + 1), Channels).ToList() : new List<short>());
            }
            return data;
        }

        private void ShowSettings(SampConfigAndData data)
        {
            _loading = true;
            int axis = data.SampAxis;
            // A negative lookup result adds the axis, so a capture from an axis outside the
            // current connection can still be selected and shown.
            if (Util.GetCombBoxItemValue(cboAxis, string.Format(Lang.Tr("轴{0}"), axis + 1)) < 0)
            {
                cboAxis.Items.Add(new ItemStruct(string.Format(Lang.Tr("轴{0}"), axis + 1), axis));
            }
            Util.SetUIControl(cboAxis, axis);
            Util.SetUIControl(cboFreq, Convert.ToInt32(data.SampFreq));
            nudCount.Value = Convert.ToDecimal(data.SampTimes);
            cboMode.SelectedIndex = data.SampMode - 1;
            cboTrigChannel.SelectedIndex = data.TrigChannel;
            nudThreshold.Value = Convert.ToDecimal(data.TrigThreshold);
            cboCondition.SelectedIndex = data.TrigCondition;
            // Reads only the sampled axis's group and stops at the shorter of four or that group's
            // length.
            for (int i = 0; i < Channels && i < data.ChannelConfig[axis].Count; i++)
            {
                int reg = data.ChannelConfig[axis][i];
                Util.SetUIControl(_cboReg[i], reg);
                // A register not in the current list is added under its RegName and selected
                // again.
                if (_cboReg[i].SelectedIndex < 0)
                {
                    _cboReg[i].Items.Add(new ItemStruct(RegName(reg), reg));
                    Util.SetUIControl(_cboReg[i], reg);
                }
                _chkShow[i].Checked = data.ChannelState[axis][i];
                _pnlColor[i].BackColor = ColorTranslator.FromHtml(data.ChannelColor[axis][i]);
                _cboY[i].SelectedIndex = data.DisplayAxis[axis][i];
            }
            _loading = false;
        }

        /// <summary>
        /// One curve per sampled channel against time in ms, with the channel's colour, shown state
        /// and Y axis.
        /// </summary>
        private void DrawCurves()
        {
            var pane = zgcCurve.GraphPane;
            pane.CurveList.Clear();
            if (!WaveformCurveComm.CheckIsNull())
            {
                var data = WaveformCurveComm.GetSampData();
                int axis = data.SampAxis;
                // The step is the sample period in ms. At 2000 Hz it is 0.5, so 1000 samples span
                // 0 to 499.5 ms.
                double step = 1000.0 / Convert.ToDouble(data.SampFreq);
                for (int i = 0; i < data.SampData.Count; i++)
                {
                    // Empty lists stand for unused channels (see Sample), so index i still matches
                    // channel CH(i + 1).
                    if (data.SampData[i].Count == 0)
                    {
                        continue;
                    }
                    var ys = data.SampData[i].ToArray();
                    var xs = Enumerable.Range(0, ys.Length).Select(k => k * step).ToArray();
                    var curve = pane.AddCurve(string.Format("CH{0} {1}", i + 1, RegName(data.ChannelConfig[axis][i])), xs, ys,
                        ColorTranslator.FromHtml(data.ChannelColor[axis][i]), SymbolType.None);
                    curve.IsY2Axis = data.DisplayAxis[axis][i] == 1;
                    curve.IsVisible = data.ChannelState[axis][i];
                }
            }
            // Y2 is shown only when some curve uses it. AxisChange then rescales the axes to the
            // new data.
            pane.Y2Axis.IsVisible = pane.CurveList.Any(c => c.IsY2Axis);
            zgcCurve.AxisChange();
            zgcCurve.Invalidate();
        }

        /// <summary>
        /// Shown state and Y axis apply to the capture on screen at once.
        /// </summary>
        private void ChangeCurve(int ch)
        {
            // Skips the write-back while ShowSettings runs and when there is no capture to change.
            if (_loading || WaveformCurveComm.CheckIsNull())
            {
                return;
            }
            var data = WaveformCurveComm.GetSampData();
            data.ChannelState[data.SampAxis][ch] = _chkShow[ch].Checked;
            // The colour is copied as well, so PickColor can reuse this path.
            data.ChannelColor[data.SampAxis][ch] = ColorTranslator.ToHtml(_pnlColor[ch].BackColor);
            data.DisplayAxis[data.SampAxis][ch] = _cboY[ch].SelectedIndex;
            DrawCurves();
        }

        private void PickColor(int ch)
        {
            using (var dialog = new ColorDialog { Color = _pnlColor[ch].BackColor })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    _pnlColor[ch].BackColor = dialog.Color;
                    ChangeCurve(ch);
                }
            }
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // The checks run on the UI thread before any thread starts.
            if (!InteractiveInterface.IsSerialPortOpen())
            {
                Util.ShowInfoMsg(Lang.Tr("伺服未连接"));
                return;
            }
            var data = ReadSettings();
            // A capture needs at least one channel other than none (register 0).
            if (data.ChannelConfig[data.SampAxis].All(reg => reg == 0))
            {
                Util.ShowInfoMsg(Lang.Tr("请选择采集通道！"));
                return;
            }
            SetRunning(true);
            new Thread(() =>
            {
                string error = null;
                bool done = false;
                try
                {
                    // data is built on the UI thread and used only by this thread until it is
                    // handed back below, so both threads never touch it at the same time.
                    done = Sample((byte)data.SampAxis, data, () => _stop);
                }
                catch (Exception ex)
                {
                    error = ex.Message;
                }
                // The form may close during a capture. FormClosed sets _stop, the loop ends within
                // about one poll, and no invoke is made on a disposed form.
                if (IsDisposed)
                {
                    return;
                }
                BeginInvoke((MethodInvoker)(() =>
                {
                    SetRunning(false);
                    // An exception is reported. A stopped capture (done false) leaves the stored
                    // data and the plot unchanged.
                    if (error != null)
                    {
                        Util.ShowErrMsg(error);
                    }
                    else if (done)
                    {
                        WaveformCurveComm.SetSampData(data);
                        DrawCurves();
                    }
                }));
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Writes the settings and the start command to the drive, waits for it to finish and reads
        /// the samples back into data.SampData (an empty list for an unused channel). False when
        /// stopped first; the drive is then told to stop.
        /// </summary>
        public static bool Sample(byte axis, SampConfigAndData data, System.Func<bool> stop)
        {
            // Requires at least four entries in the sampled axis's channel group, as ReadSettings
            // produces.
            var regs = data.ChannelConfig[data.SampAxis];
            int count = Convert.ToInt32(data.SampTimes);
            var settings = new[] { data.SampMode, Convert.ToInt32(data.SampRatio), count, data.TrigChannel,
                Convert.ToInt32(data.TrigThreshold), data.TrigCondition, regs[0], regs[1], regs[2], regs[3], 1 };
            InteractiveInterface.WriteMultipleRegisters(axis, SettingsRegister, settings);
            // The state register is polled every 100 ms until it reads 2 (done). Stop is checked
            // only between polls, and the drive then gets the stop command (0).
            while (InteractiveInterface.ReadHoldingRegisters(axis, StateRegister, 1)[0] != 2)
            {
                if (stop())
                {
                    InteractiveInterface.WriteSingleRegister(axis, CommandRegister, 0);
                    return false;
                }
                Thread.Sleep(100);
            }
            data.SampData.Clear();
            for (int i = 0; i < Channels; i++)
            {
                if (regs[i] == 0)
                {
                    data.SampData.Add(new List<double>());
                    continue;
                }
                // With DS3 float data each sample takes two words, so 1000 samples read 2000 words
                // and sample k is converted from words 2k and 2k + 1.
                short[] words = InteractiveInterface.ReadHoldingRegisters(axis, (ushort)(DataRegister + 0x1000 * i), InitControl.IsDs3Float ? 2 * count : count);
                data.SampData.Add(InitControl.IsDs3Float
                    ? Enumerable.Range(0, count).Select(k => (double)DataAlgorithm.WordsToSingle(words, 2 * k)).ToList()
                    : words.Select(w => (double)w).ToList());
            }
            return true;
        }

        private void SetRunning(bool running)
        {
            _running = running;
            // Resetting here clears a stop request from the previous run both at start and at end.
            _stop = false;
            btnStart.Enabled = !running;
            // Save stays disabled during a capture, so the stored data is not written while a new
            // capture is pending.
            btnSave.Enabled = !running;
            btnStop.Enabled = running;
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            _stop = true;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (WaveformCurveComm.CheckIsNull())
            {
                Util.ShowInfoMsg(Lang.Tr("暂无可保存文件！"));
                return;
            }
            using (var dialog = new SaveFileDialog { Filter = "SVM|*.svm", FileName = WaveformCurveComm.GetSaveFileName() })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    SaveFile(dialog.FileName);
                }
            }
        }

        /// <summary>
        /// Writes the project's capture as a .svm file and shows its path.
        /// </summary>
        public void SaveFile(string path)
        {
            // Writes the stored capture, which holds the last completed run or the one
            // ShowSettings displayed.
            XMLFile.Write(WaveformCurveComm.GetSampData(), path);
            WaveformCurveComm.ShowFilePath(path);
        }

        private void CurveCollection_Load(object sender, EventArgs e)
        {
            Icon = WaveformCurveComm.GetIcon();
            // Paired with ClearNotifyManager in FormClosed.
            WaveformCurveComm.AddNotifyManager();
        }

        private void CurveCollection_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Ends a running capture, because the capture thread checks this flag between polls.
            _stop = true;
            WaveformCurveComm.ClearNotifyManager();
        }
    }
}
