/*
 * Runs a jog test on one axis at a time, chosen from the online axes of the given servo
 * dictionary. Each control writes one test-run word to the selected axis through Servo.WriteWord.
 * A 200 ms timer reads motor speed and position through Servo.ReadWord and shows them, or the
 * error text if a read fails. All reads and writes go to whichever axis cmbAxis selects; while
 * servo-on is checked the list is locked. Closing the form clears the jog and turns the servo off.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ServoNetworkDebug.Communication;
using Utility;
using Utility.ServoDataStructure;

namespace ServoNetworkDebug.TrialRun
{
    /// <summary>
    /// Test run of the network's drives: servo on, jog forward or reverse while a button is held,
    /// stop. The test-run words are those of the serial test run, read and written through the
    /// axis's Servo (Servo.ReadWord, Servo.WriteWord).
    /// </summary>
    public class TestRunForm : Form
    {
        public const ushort DriveAllow = 0x2100;    // F1-00 驱动允许: 1 = servo on for the test run
        public const ushort JogCommand = 0x2105;    // F1-05 点动命令: 0 normal, 2 forward, 3 reverse
        public const ushort StopCommand = 0x2107;   // F1-07: 0x0A00 stops the motor
        public const ushort JogSpeed = 0x0312;      // P3-18 点动速度, r/min
        public const ushort MotorSpeed = 0x1000;    // U0-00 电机转速
        public const ushort Position = 0x1039;      // U0-57～U0-60, 64 bits, low word first
        public const int JogForward = 2, JogReverse = 3, Stop = 0x0A00;

        /// <summary>
        /// Each entry pairs the Servo that talks to a drive with the byte passed first to its
        /// ReadWord and WriteWord. The order matches the cmbAxis items, so SelectedIndex indexes
        /// this list.
        /// </summary>
        private readonly List<KeyValuePair<Servo, byte>> _axes;
        private readonly ComboBox cmbAxis = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 260 };
        private readonly NumericUpDown nudSpeed = new NumericUpDown { Maximum = 6000, Width = 80 };
        private readonly CheckBox chkServoOn = new CheckBox { Name = "chkServoOn", Appearance = Appearance.Button, AutoSize = true };
        private readonly Label lblState = new Label { AutoSize = true };
        private readonly Timer tmrState = new Timer { Interval = 200 };

        public TestRunForm(Dictionary<ushort, Servo> servos)
        {
            _axes = Servo.OnlineAxes(servos);
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TestRunForm));
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(8) };
            Label lblSpeed = new Label { Name = "lblSpeed", AutoSize = true };
            Button btnForward = new Button { Name = "btnForward" }, btnReverse = new Button { Name = "btnReverse" }, btnStop = new Button { Name = "btnStop" };
            panel.Controls.AddRange(new Control[] { cmbAxis, lblSpeed, nudSpeed, chkServoOn, btnForward, btnReverse, btnStop, lblState });
            panel.SetFlowBreak(nudSpeed, true);
            panel.SetFlowBreak(btnStop, true);
            foreach (Control control in new Control[] { lblSpeed, chkServoOn, btnForward, btnReverse, btnStop })
            {
                resources.ApplyResources(control, control.Name);
            }
            Controls.Add(panel);
            ClientSize = new System.Drawing.Size(380, 140);
            StartPosition = FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");

            cmbAxis.Items.AddRange(_axes.Select(a => (object)Servo.AxisText(a)).ToArray());
            cmbAxis.SelectedIndexChanged += (o, e) => ReadAxis();
            // A change made by ReadAxis also fires this handler, so selecting an axis writes back
            // the speed it just read, clamped to 6000.
            nudSpeed.ValueChanged += (o, e) => Write(JogSpeed, (int)nudSpeed.Value);
            chkServoOn.CheckedChanged += (o, e) =>
            {
                // Setting Checked to false in ServoOff also runs this handler, which writes 0.
                // Locking cmbAxis while the servo is on keeps that write going to the axis that
                // was turned on.
                Write(DriveAllow, chkServoOn.Checked ? 1 : 0);
                cmbAxis.Enabled = !chkServoOn.Checked;
            };
            // The jog lasts only while the mouse button is held: MouseDown writes 2 or 3, and
            // MouseUp writes 0.
            btnForward.MouseDown += (o, e) => Write(JogCommand, JogForward);
            btnReverse.MouseDown += (o, e) => Write(JogCommand, JogReverse);
            btnForward.MouseUp += (o, e) => Write(JogCommand, 0);
            btnReverse.MouseUp += (o, e) => Write(JogCommand, 0);
            btnStop.Click += (o, e) => Write(StopCommand, Stop);
            tmrState.Tick += (o, e) => ShowState();
            FormClosing += (o, e) => ServoOff();
            // With no online axes nothing is selected, so Read and Write skip the drive entirely.
            if (_axes.Count > 0)
            {
                // This fires SelectedIndexChanged, which loads the first axis's jog speed into
                // nudSpeed.
                cmbAxis.SelectedIndex = 0;
            }
            tmrState.Start();
        }

        private KeyValuePair<Servo, byte> Axis
        {
            get { return _axes[cmbAxis.SelectedIndex]; }
        }

        private void ReadAxis()
        {
            short speed;
            if (Read(JogSpeed, out speed) == ErrorCode.Success)
            {
                // The word is read as unsigned, so -1 (0xFFFF) becomes 65535 and is clamped to
                // 6000 instead of falling below nudSpeed's minimum of 0.
                nudSpeed.Value = Math.Min(nudSpeed.Maximum, (ushort)speed);
            }
        }

        /// <summary>
        /// The test run ends with no jog and the servo off.
        /// </summary>
        private void ServoOff()
        {
            if (chkServoOn.Checked)
            {
                // The jog is cleared before the servo is turned off.
                Write(JogCommand, 0);
                chkServoOn.Checked = false;
            }
        }

        private void ShowState()
        {
            if (cmbAxis.SelectedIndex < 0)
            {
                return;
            }
            short speed;
            long position = 0;
            ErrorCode code = Read(MotorSpeed, out speed);
            // The loop stops at the first failed read, and that read's code is what the label
            // shows.
            for (int i = 0; i < 4 && code == ErrorCode.Success; i++)
            {
                short word;
                code = Read((ushort)(Position + i), out word);
                // Each word is widened as unsigned, so its sign bit does not spread into the
                // higher words. For example, 0xFFFF then 0x0001, 0, 0 gives 0x1FFFF = 131071.
                position |= (long)(ushort)word << (16 * i);
            }
            lblState.Text = code != ErrorCode.Success ? MultiLanguage.Tr(code)
                : string.Format("{0}: {1} r/min    {2}: {3}", Lang.Tr("电机转速"), speed, Lang.Tr("位置"), position);
        }

        private ErrorCode Read(ushort address, out short value)
        {
            value = 0;
            // With no axis selected this reports success with value 0.
            return cmbAxis.SelectedIndex < 0 ? ErrorCode.Success : Axis.Key.ReadWord(Axis.Value, address, out value);
        }

        private void Write(ushort address, int value)
        {
            if (cmbAxis.SelectedIndex >= 0)
            {
                Write(Axis, address, value);
            }
        }

        private static void Write(KeyValuePair<Servo, byte> axis, ushort address, int value)
        {
            // The int is cut to its low 16 bits; 0x0A00 stays 2560, and a 6000 speed fits.
            ErrorCode code = axis.Key.WriteWord(axis.Value, address, (short)value);
            if (code != ErrorCode.Success)
            {
                // A failed write only shows a message naming the drive. The caller is not told
                // about it.
                Util.ShowErrMsg(string.Format("{0}：{1}", axis.Key.SlaveName, MultiLanguage.Tr(code)));
            }
        }
    }
}
