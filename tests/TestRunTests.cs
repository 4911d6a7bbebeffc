using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Servo;
using Servo.Communication;
using Servo.ServoAndMotorInfo;
using Servo.ServoPara;
using ServoTestRun;
using Utility.ServoDataStructure;
using Xunit;
using static Tests.Dialogs;

namespace Tests
{
    /// <summary>
    /// The test-run window (toolbar Test run) against the stand-in drive, connected as the program
    /// connects: servo on, jog while a button is held, closing.
    /// </summary>
    public class TestRunTests : IDisposable
    {
        private readonly SavedConnection _saved = new SavedConnection();
        private readonly MainForm _main;
        private readonly StandInDrive _drive;
        private readonly TestRunForm _form;

        public TestRunTests()
        {
            _main = ProgramStart.ShowMainForm();
            _drive = new StandInDrive("DS5L1-20P7-PTA");
            try
            {
                DriveTests.ConnectAndRead(_drive.Port);
            }
            catch
            {
                // xunit calls no Dispose after a failed constructor.
                _drive.Dispose();
                throw;
            }
            _form = TestRunForm.Instance;
            _form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            _form.Dispose();
            ServoProject.InitServoState();
            _saved.Restore(_drive);
        }

        [Fact]
        public void JogForwardAndReverseMoveTheDrivePositionAtTheJogSpeed()
        {
            Control<NumericUpDown>("nudJogSpeed").Value = 300;
            Control<CheckBox>("chkServoOn").Checked = true;
            Assert.True(ServoProject.ServoEnable[0]);
            Assert.Equal(1, DriveTests.Word(TestRunForm.DriveAllow));

            long start = Position();
            double seconds;
            Assert.Equal(300, Hold("btnForward", out seconds));
            long forward = Position();
            Thread.Sleep(300);
            Assert.Equal(forward, Position());
            // 300 r/min on the motor's 2^U3-07 pulses per turn.
            double expected = 300 / 60.0 * seconds * Math.Pow(2, DriveTests.Word(ServoProject.BackgroundProject.AllParas.FindParam("U3-07").ModbusAddress));
            Assert.InRange(forward - start, expected * 0.8, expected * 1.2);

            Assert.Equal(-300, Hold("btnReverse", out seconds));
            Assert.InRange(Position(), long.MinValue, forward - 1);
            // The jog speed written is the project's value too.
            Assert.Equal(300, Utility.InteractiveInterface.GetParamVal(0, TestRunForm.JogSpeed).Value);
        }

        [Fact]
        public void ClosingTheProgramWhileTheTestRunIsOnIsRefused()
        {
            Control<CheckBox>("chkServoOn").Checked = true;

            // Every box is answered with its first button, so a close prompt would be confirmed.
            var texts = new List<string>();
            Answer(() => _main.Close(), f =>
            {
                texts.Add(Text(f));
                Press(f, 0);
            });

            Assert.Equal(new[] { Lang.Tr("请先关闭试运行使能") }, texts);
            Assert.True(_main.Visible);
        }

        [Fact]
        public void ClosingTheWindowStopsTheMotorAndTurnsTheTestRunOff()
        {
            Control<CheckBox>("chkServoOn").Checked = true;
            Mouse("btnForward", "OnMouseDown");

            _form.Close();

            Assert.False(ServoProject.ServoEnable[0]);
            Assert.Equal(0, DriveTests.Word(TestRunForm.DriveAllow));
            Assert.Equal(TestRunForm.Stop, DriveTests.Word(TestRunForm.StopCommand));
            Assert.Equal(0, ServoComm.Read(0, new ServoParaVal(TestRunForm.MotorSpeed)).Value);
        }

        /// <summary>
        /// Holds the jog button for half a second; gives the motor speed read meanwhile and the time
        /// held.
        /// </summary>
        private int Hold(string button, out double seconds)
        {
            var held = Stopwatch.StartNew();
            Mouse(button, "OnMouseDown");
            Thread.Sleep(500);
            int speed = ServoComm.Read(0, new ServoParaVal(TestRunForm.MotorSpeed)).Value;
            Mouse(button, "OnMouseUp");
            seconds = held.Elapsed.TotalSeconds;
            return speed;
        }

        private void Mouse(string button, string method)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Control<Button>(button), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
        }

        /// <summary>U0-57～U0-60, the drive's absolute position: four words, low first.</summary>
        private static long Position()
        {
            var words = new short[4];
            SerialComm.ReadWords(0, ServoProject.BackgroundProject.AllParas.FindParam("U0-57～U0-60").ModbusAddress, words);
            return words.Select((w, i) => (long)(ushort)w << 16 * i).Sum();
        }

        private T Control<T>(string name) where T : Control
        {
            return (T)_form.Controls.Find(name, true)[0];
        }
    }
}
