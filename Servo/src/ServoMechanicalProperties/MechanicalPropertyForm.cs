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

namespace ServoMechanicalProperties
{
    /// <summary>
    /// Mechanical characteristics: the drive measures the frequency response of the axis and its load
    /// (torque command to motor speed); the form draws its gain and phase against frequency.
    /// </summary>
    public partial class MechanicalPropertyForm : DockContent
    {
        // The drive's frequency-response measurement registers. Settings: speed limit (r/min), start and end
        // frequency (Hz), then the command (1 starts; reads 1 while measuring, 2 done, 0 stopped) and
        // the number of points measured.
        public const ushort SettingsRegister = 0x2900;
        public const ushort CommandRegister = 0x2903;
        public const ushort PointsRegister = 0x2904;
        // Six words per point: the frequency (Hz) and the real and imaginary part of the response,
        // each a float in two words, low word first.
        public const ushort DataRegister = 0x7000;

        // The channels of SampData.Names that a measurement holds, in DataSampled's order.
        private static readonly short[] Channels = { 2, 3 };

        private static MechanicalPropertyForm _mInstance;

        /// <summary>
        /// A closed DockContent is disposed, so a new form is created on the next access.
        /// </summary>
        public static MechanicalPropertyForm Instance
        {
            get
            {
                if (_mInstance == null || _mInstance.IsDisposed)
                {
                    _mInstance = new MechanicalPropertyForm();
                }
                return _mInstance;
            }
        }

        private volatile bool _stop;

        public MechanicalPropertyForm()
        {
            InitializeComponent();
            var master = zgcMech.MasterPane;
            master.PaneList.Clear();
            master.Title.IsVisible = false;
            foreach (short ch in Channels)
            {
                var pane = new GraphPane { IsFontsScaled = false };
                pane.Title.IsVisible = false;
                pane.XAxis.Type = AxisType.Log;
                pane.XAxis.Title.Text = Lang.Tr("频率(Hz)");
                pane.YAxis.Title.Text = string.Join(" ", new SampData().Names[ch].Split('|').Select(s => s.Trim()));
                master.Add(pane);
            }
            using (var g = zgcMech.CreateGraphics())
            {
                master.SetLayout(g, PaneLayout.SingleColumn);
            }
            // The scales fit the labels to the pane's size.
            zgcMech.SizeChanged += (s, e) => zgcMech.AxisChange();
            btnStop.Enabled = false;
        }

        private byte Axis
        {
            get { return (byte)((ItemStruct)cboAxis.SelectedItem).Value; }
        }

        /// <summary>
        /// The axes of the connection and of the data shown.
        /// </summary>
        private void MechanicalPropertyForm_Load(object sender, EventArgs e)
        {
            Icon = MachPaopertiesComm.GetIcon();
            var axes = InteractiveInterface.IsSerialPortOpen() ? InteractiveInterface.GetAxisCount() : new List<byte>();
            var data = MachPaopertiesComm.GetMechSampData();
            if (data != null && data.MechDatas != null)
            {
                axes = axes.Union(data.MechDatas.Select(d => (byte)d.AxisNum)).ToList();
            }
            if (axes.Count == 0)
            {
                axes.Add(0);
            }
            Util.InitCombox(cboAxis, axes.Select(a => new ItemStruct(string.Format(Lang.Tr("轴{0}"), a + 1), a)).ToList());
            cboAxis.SelectedIndex = 0;
        }

        /// <summary>
        /// Online, the speed limit goes up to the axis motor's maximum speed.
        /// </summary>
        private void cboAxis_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (InteractiveInterface.IsSerialPortOpen())
            {
                nudSpeed.Maximum = int.Parse(MachPaopertiesComm.GetMaxSpeed(Axis));
            }
            DrawCurves();
        }

        /// <summary>
        /// Gain and phase of the selected axis's measurement against frequency.
        /// </summary>
        private void DrawCurves()
        {
            var all = MachPaopertiesComm.GetMechSampData();
            var data = all == null || all.MechDatas == null ? null : all.MechDatas.Find(d => d.AxisNum == Axis);
            var panes = zgcMech.MasterPane.PaneList;
            for (int p = 0; p < panes.Count; p++)
            {
                panes[p].CurveList.Clear();
                if (data != null && p < data.SampleChannel.Count)
                {
                    int ch = data.SampleChannel[p];
                    panes[p].AddCurve(data.Names[ch].Split('|')[0].Trim(), data.Frequence.ToArray(), data.DataSampled[p].ToArray(),
                        Color.FromName(data.Colors[ch]), SymbolType.None);
                }
            }
            zgcMech.AxisChange();
            zgcMech.Invalidate();
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            if (!InteractiveInterface.IsSerialPortOpen())
            {
                Util.ShowInfoMsg(Lang.Tr("伺服未连接"));
                return;
            }
            byte axis = Axis;
            if (InteractiveInterface.IsEnable(axis))
            {
                Util.ShowInfoMsg(Lang.Tr("请先关闭使能！"));
                return;
            }
            if (InteractiveInterface.IsAlarm(axis))
            {
                Util.ShowInfoMsg(Lang.Tr("请先清除报警！"));
                return;
            }
            var settings = new[] { (int)nudSpeed.Value, (int)nudStartFreq.Value, (int)nudEndFreq.Value, 1 };
            SetRunning(true);
            MachPaopertiesComm.SetRealTimeMoiState(false);
            new Thread(() =>
            {
                string error = null;
                SampData data = null;
                try
                {
                    data = Measure(axis, settings, () => _stop);
                }
                catch (Exception ex)
                {
                    error = ex.Message;
                }
                MachPaopertiesComm.SetRealTimeMoiState(true);
                if (IsDisposed)
                {
                    return;
                }
                BeginInvoke((MethodInvoker)(() =>
                {
                    SetRunning(false);
                    if (error != null)
                    {
                        Util.ShowErrMsg(error);
                    }
                    else if (data != null)
                    {
                        MachPaopertiesComm.SetSampData(axis, data);
                        DrawCurves();
                    }
                }));
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Writes the settings and the start command, waits for the drive to finish and reads the
        /// response back: gain 20·lg|H| dB and phase arg H in degrees per frequency, the real and
        /// imaginary parts kept as the two reference series. Null when stopped or when the drive
        /// ended the measurement itself.
        /// </summary>
        private static SampData Measure(byte axis, int[] settings, System.Func<bool> stop)
        {
            InteractiveInterface.WriteMultipleRegisters(axis, SettingsRegister, settings);
            short state;
            while ((state = InteractiveInterface.ReadHoldingRegisters(axis, CommandRegister, 1)[0]) == 1)
            {
                if (stop())
                {
                    InteractiveInterface.WriteSingleRegister(axis, CommandRegister, 0);
                    return null;
                }
                Thread.Sleep(100);
            }
            if (state != 2)
            {
                return null;
            }
            int points = InteractiveInterface.ReadHoldingRegisters(axis, PointsRegister, 1)[0];
            short[] words = InteractiveInterface.ReadHoldingRegisters(axis, DataRegister, 6 * points);
            var data = new SampData { AxisNum = axis };
            data.SampleChannel.AddRange(Channels);
            data.DataSampled.Add(new List<double>());
            data.DataSampled.Add(new List<double>());
            for (int i = 0; i < points; i++)
            {
                double re = DataAlgorithm.WordsToSingle(words, 6 * i + 2), im = DataAlgorithm.WordsToSingle(words, 6 * i + 4);
                data.Frequence.Add(DataAlgorithm.WordsToSingle(words, 6 * i));
                data.Dada_Refer1.Add(re);
                data.Dada_Refer2.Add(im);
                data.DataSampled[0].Add(20 * Math.Log10(Math.Sqrt(re * re + im * im)));
                data.DataSampled[1].Add(Math.Atan2(im, re) * 180 / Math.PI);
            }
            return data;
        }

        private void SetRunning(bool running)
        {
            _stop = false;
            btnStart.Enabled = btnSave.Enabled = btnOpen.Enabled = cboAxis.Enabled = !running;
            btnStop.Enabled = running;
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            _stop = true;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            var data = MachPaopertiesComm.GetMechSampData();
            if (data == null || data.MechDatas == null || data.MechDatas.Count == 0)
            {
                Util.ShowInfoMsg(Lang.Tr("暂无可保存文件！"));
                return;
            }
            using (var dialog = new SaveFileDialog { Filter = "SVP|*.svp", FileName = MachPaopertiesComm.GetFileName() })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    SaveFile(dialog.FileName);
                }
            }
        }

        /// <summary>
        /// Writes the project's measurements as a .svp file (read back by MechUtility.OpenFile) and
        /// shows its path.
        /// </summary>
        public void SaveFile(string path)
        {
            XMLFile.Write(MachPaopertiesComm.GetMechSampData(), path);
            MachPaopertiesComm.ShowFilePath(path);
        }

        /// <summary>
        /// The main window opens the file; it replaces this form, so that runs after this click.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = "SVP|*.svp" })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    string path = dialog.FileName;
                    BeginInvoke((MethodInvoker)(() => MachPaopertiesComm.OpenFile(path)));
                }
            }
        }

        private void MechanicalPropertyForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            _stop = true;
        }
    }
}
