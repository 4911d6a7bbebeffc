using System;
using System.Windows.Forms;
using Utility;
using Utility.ServoDataStructure;

namespace ServoGainAdjustment.AutomaticTuning
{
    /// <summary>
    /// Auto-tuning of one axis (firmware 360A and later): the drive tunes at the chosen rigidity
    /// level while its progress shows; the gain parameters it set are then read into the project.
    /// </summary>
    public partial class AutotuneForm : Form
    {
        private static AutotuneForm _mInstance;

        private AutoTuneParas _paras;

        /// <summary>
        /// A disposed form is replaced by a new one on the next access.
        /// </summary>
        public static AutotuneForm Instance
        {
            get
            {
                if (_mInstance == null || _mInstance.IsDisposed)
                {
                    _mInstance = new AutotuneForm();
                }
                return _mInstance;
            }
        }

        public AutotuneForm()
        {
            InitializeComponent();
        }

        private byte Axis
        {
            get { return (byte)cboAxis.SelectedItem; }
        }

        private void AutotuneForm_Load(object sender, EventArgs e)
        {
            Icon = ServoGainAdjustmentComm.GetIcon();
            _paras = AutoTune.ReadParas();
            var rigidity = InteractiveInterface.GetParamInfo(AutoTune.Rigidity);
            nudRigidity.Minimum = rigidity.Min;
            nudRigidity.Maximum = rigidity.Max;
            // Axes count from 0; they show from 1, as the status bar shows them.
            cboAxis.Format += (o, a) => a.Value = Convert.ToInt32(a.ListItem) + 1;
            cboAxis.DataSource = InteractiveInterface.GetAxisCount();
        }

        private void cboAxis_SelectedIndexChanged(object sender, EventArgs e)
        {
            int level = InteractiveInterface.GetParamVal(Axis, AutoTune.Rigidity).Value;
            nudRigidity.Value = Math.Min(Math.Max(level, nudRigidity.Minimum), nudRigidity.Maximum);
            ShowParams();
            Util.Send(ShowState);
        }

        /// <summary>
        /// Writes the rigidity level, turns the servo on and commands the tuning, once the axis is
        /// idle in normal mode and free of alarm and overtravel.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            if (!ServoGainAdjustmentComm.IsAllowOperating(Axis) || !ServoGainAdjustmentComm.IsAllowCommandSetting(Axis))
            {
                return;
            }
            var level = new ServoParaVal(AutoTune.Rigidity, (int)nudRigidity.Value);
            if (!Util.Send(() =>
            {
                InteractiveInterface.WriteSingleParam(Axis, level);
                InteractiveInterface.UpdataSingleParams(Axis, level);
                InteractiveInterface.WriteSingleRegister(Axis, AutoTune.DriveAllow, 1);
                InteractiveInterface.WriteSingleRegister(Axis, AutoTune.Command, 1);
            }))
            {
                return;
            }
            progressBar1.Value = 0;
            SetRunning(true);
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            Stop();
        }

        /// <summary>
        /// Follows the tuning through the status word; when its busy bit clears, the servo goes off
        /// and, if the tuning is done, the tuned gains are read into the project.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            bool busy = (ServoGainAdjustmentComm.GetServoStatusWord(Axis) & AutoTune.Busy) != 0;
            progressBar1.Value = Math.Min(Math.Max((int)Read(AutoTune.Progress), 0), 100);
            ShowState();
            if (busy)
            {
                return;
            }
            SetRunning(false);
            // A tuning the drive broke off (servo off, alarm) leaves the gains as they were.
            bool done = Read(AutoTune.Command) == AutoTune.Done;
            Util.Send(() =>
            {
                ServoGainAdjustmentComm.StopTestRun(Axis);
                if (!done)
                {
                    return;
                }
                ApplyTuning(Axis, (int)nudRigidity.Value);
                ServoGainAdjustmentComm.UpDataGroupParams(Axis, "P");
                InteractiveInterface.Notify();
            });
            ShowParams();
        }

        /// <summary>
        /// What the tool adds to the drive's tuning before the gains are read back; the drive of this
        /// firmware sets them all itself.
        /// </summary>
        protected virtual void ApplyTuning(byte axis, int level)
        {
        }

        private void Stop()
        {
            SetRunning(false);
            Util.Send(() =>
            {
                ServoGainAdjustmentComm.StopTestRun(Axis);
                ServoGainAdjustmentComm.MotroStop(Axis, false);
                ShowState();
            });
        }

        private void AutotuneForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (timer1.Enabled)
            {
                Stop();
            }
        }

        private void SetRunning(bool running)
        {
            timer1.Enabled = running;
            btnStop.Enabled = running;
            btnStart.Enabled = cboAxis.Enabled = nudRigidity.Enabled = !running;
        }

        /// <summary>
        /// The gain parameters with the axis' values in the project.
        /// </summary>
        private void ShowParams()
        {
            lvParams.BeginUpdate();
            lvParams.Items.Clear();
            _paras.RelatedParas.ForEach(serialNumber =>
            {
                var item = InteractiveInterface.GetParamInfo(serialNumber);
                int value = InteractiveInterface.GetParamVal(Axis, serialNumber).Value;
                lvParams.Items.Add(new ListViewItem(new[] { serialNumber, item.Name, item.GetValue(value), item.Unit }));
            });
            lvParams.EndUpdate();
        }

        /// <summary>
        /// The tuning registers of the lib table, read from the drive.
        /// </summary>
        private void ShowState()
        {
            lblState.Text = string.Join("\r\n", _paras.AllRegisterTypes.ConvertAll(r => AutoTune.Describe(r, Read(AutoTune.Address(r.SerialNumber)))));
        }

        private short Read(ushort address)
        {
            return InteractiveInterface.ReadHoldingRegisters(Axis, address, 1)[0];
        }
    }
}
