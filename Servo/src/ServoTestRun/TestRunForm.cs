using System;
using System.Windows.Forms;
using Utility;
using Utility.ServoDataStructure;

namespace ServoTestRun
{
    /// <summary>
    /// Test run (jog) of one axis at a time: servo on through "drive allow", jog forward or reverse
    /// at the jog speed while a button is held. Closing stops the motor and every axis' test run.
    /// </summary>
    public partial class TestRunForm : Form
    {
        // The drive's test-run command registers, as ServoInformation.TestRunStop and MotorStop
        // write them.
        public const ushort DriveAllow = 0x2100;    // F1-00 驱动允许: 1 = servo on for the test run
        public const ushort JogCommand = 0x2105;    // F1-05 点动命令: 0 normal, 2 forward, 3 reverse (1 is the status bar's enable)
        public const ushort StopCommand = 0x2107;   // F1-07: 0x0A00 stops the motor
        public const int JogForward = 2, JogReverse = 3, Stop = 0x0A00;

        public const string JogSpeed = "P3-18";     // 点动速度
        public const string MotorSpeed = "U0-00";   // 电机转速

        private static TestRunForm _mInstance;

        private string _speedUnit;

        /// <summary>
        /// A disposed form is replaced by a new one on the next access.
        /// </summary>
        public static TestRunForm Instance
        {
            get
            {
                if (_mInstance == null || _mInstance.IsDisposed)
                {
                    _mInstance = new TestRunForm();
                }
                return _mInstance;
            }
        }

        public TestRunForm()
        {
            InitializeComponent();
            // Axes count from 0; they show from 1, as the status bar shows them.
            cboAxis.Format += (o, a) => a.Value = Convert.ToInt32(a.ListItem) + 1;
        }

        private byte Axis
        {
            get { return (byte)cboAxis.SelectedItem; }
        }

        private void TestRunForm_Load(object sender, EventArgs e)
        {
            Icon = ServoTestRunComm.GetIcon();
            var jog = InteractiveInterface.GetParamInfo(JogSpeed);
            lblJogSpeed.Text = Lang.Tr(jog.Name);
            lblJogUnit.Text = jog.Unit;
            nudJogSpeed.Minimum = jog.Min;
            nudJogSpeed.Maximum = jog.Max;
            _speedUnit = InteractiveInterface.GetParamInfo(MotorSpeed).Unit;
            cboAxis.DataSource = InteractiveInterface.GetAxisCount();
            timer1.Start();
        }

        /// <summary>
        /// Shows the picked axis: its test-run enable and its jog speed in the project.
        /// </summary>
        private void cboAxis_SelectedIndexChanged(object sender, EventArgs e)
        {
            chkServoOn.Checked = ServoTestRunComm.IsTestRunEnable(Axis);
            int speed = InteractiveInterface.GetParamVal(Axis, JogSpeed).Value;
            nudJogSpeed.Value = Math.Min(Math.Max(speed, nudJogSpeed.Minimum), nudJogSpeed.Maximum);
            btnForward.Enabled = btnReverse.Enabled = chkServoOn.Checked;
        }

        private void chkServoOn_CheckedChanged(object sender, EventArgs e)
        {
            btnForward.Enabled = btnReverse.Enabled = chkServoOn.Checked;
            if (chkServoOn.Checked == ServoTestRunComm.IsTestRunEnable(Axis))
            {
                return;
            }
            Util.Send(() =>
            {
                if (chkServoOn.Checked)
                {
                    InteractiveInterface.WriteSingleRegister(Axis, DriveAllow, 1);
                    ServoTestRunComm.SetEnableState(Axis, true);
                }
                else
                {
                    ServoTestRunComm.TestRunStop(Axis);
                }
            });
        }

        /// <summary>
        /// Writes the jog speed into the drive and the project, then commands the jog.
        /// </summary>
        private void btnJog_MouseDown(object sender, MouseEventArgs e)
        {
            var speed = new ServoParaVal(JogSpeed, (int)nudJogSpeed.Value);
            Util.Send(() =>
            {
                InteractiveInterface.WriteSingleParam(Axis, speed);
                InteractiveInterface.UpdataSingleParams(Axis, speed);
                InteractiveInterface.WriteSingleRegister(Axis, JogCommand, sender == btnForward ? JogForward : JogReverse);
            });
        }

        private void btnJog_MouseUp(object sender, MouseEventArgs e)
        {
            Util.Send(() => InteractiveInterface.WriteSingleRegister(Axis, JogCommand, 0));
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (!InteractiveInterface.IsSerialPortOpen())
            {
                return;
            }
            lblState.Text = Lang.Tr(InteractiveInterface.IsAlarm(Axis) ? "伺服处于报警状态"
                : InteractiveInterface.IsEnable(Axis) ? "伺服处于run状态" : "伺服处于bb状态");
            try
            {
                lblSpeed.Text = string.Format("{0} {1}", InteractiveInterface.ReadSingleParam(Axis, new ServoParaVal(MotorSpeed)).Value, _speedUnit);
            }
            catch (IllegalException)
            {
                // A lost link is the main window's to report: it takes the program offline.
            }
        }

        private void TestRunForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            timer1.Stop();
            if (!InteractiveInterface.IsSerialPortOpen())
            {
                return;
            }
            Util.Send(() => InteractiveInterface.GetAxisCount().ForEach(slaveAdd =>
            {
                InteractiveInterface.WriteSingleRegister(slaveAdd, StopCommand, Stop);
                ServoTestRunComm.TestRunStop(slaveAdd);
            }));
        }
    }
}
