/*
 * Tests waveform capture end to end through the UI. Each test connects to a StandInDrive, opens
 * the capture window from the main form's menu handler and samples two channels. It then checks
 * both the stored sample data and the plotted curves, or saves and reopens .svm and .spro files
 * through the main form's OpenFile. Private controls and handlers are reached by reflection.
 * Shared static state is reset in Dispose: the capture window singleton, the connection and
 * ServoProject.ServoDatas.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Servo;
using Servo.Communication;
using Servo.ServoAndMotorInfo;
using ServoWaveformCurve.CurveAcquisition;
using Utility.ServoDataStructure;
using Xunit;
using ZedGraph;

namespace Tests
{
    /// <summary>
    /// Waveform capture (CurveCollection) against the stand-in drive, and its .svm and .spro files.
    /// </summary>
    public class WaveformTests : IDisposable
    {
        /// <summary>
        /// Register addresses of the two sampled channels. The drive's simulated signal also
        /// depends on them through R % 8.
        /// </summary>
        private const int BusVoltage = 0x1005, TorqueCommand = 0x1002;
        private readonly SavedConnection _saved = new SavedConnection();
        /// <summary>
        /// One fresh folder per test instance, deleted recursively in Dispose.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "waveform-test-" + Guid.NewGuid().ToString("N"));
        private StandInDrive _drive;

        public WaveformTests()
        {
            // The main form must exist before Capture invokes its menu handler.
            ProgramStart.ShowMainForm();
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            // The window is a singleton, so it is closed here and the next test opens it afresh.
            CurveCollection.Instance.Close();
            _saved.Restore(_drive);
            ServoProject.ServoDatas = new ServoDatas();
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void CaptureOfTwoChannelsDrawsTheDrivesSimulatedSignals()
        {
            var form = Capture();

            var data = ServoProject.ServoDatas.SampData;
            // The channel configuration holds four addresses per set; unused channels are 0.
            Assert.Equal(new[] { BusVoltage, TorqueCommand, 0, 0 }, data.ChannelConfig[0]);
            // The stand-in samples Reg[R] + 1000·sin(2π·(1 + R % 8)·t) at t = i / 1000 s.
            Assert.Equal(Simulated(BusVoltage, 311), data.SampData[0]);
            // Torque command starts from 0, so only the sine remains.
            Assert.Equal(Simulated(TorqueCommand, 0), data.SampData[1]);
            AssertCurves(form, data);
        }

        [Fact]
        public void SavedSvmOpensAgainFromFileOpenWithTheSameCurves()
        {
            Capture().SaveFile(Path.Combine(_dir, "capture.svm"));
            var saved = ServoProject.ServoDatas.SampData;
            // Clearing the data proves that what is checked afterwards comes from the file, not
            // from memory.
            ServoProject.ServoDatas.SampData = null;

            OpenFile(Path.Combine(_dir, "capture.svm"));

            var opened = ServoProject.ServoDatas.SampData;
            // NotSame confirms that a new object was built from the file.
            Assert.NotSame(saved, opened);
            Assert.Equal(saved.SampData, opened.SampData);
            Assert.Equal(saved.ChannelColor, opened.ChannelColor);
            AssertCurves(CurveCollection.Instance, opened);
        }

        [Fact]
        public void ProjectSavedAfterACaptureReopensIt()
        {
            Capture();
            var project = ServoProject.BackgroundProject;
            // Pointing PgroupData at the project's freshly filled data makes the .spro carry
            // parameters as well as the capture.
            ServoProject.ServoDatas.PgroupData = project.SData;
            project.SData.SetGroupVals(project.PgroupInfo, project.UgroupInfo, project.CanOpenConfigInfo);
            string path = Path.Combine(_dir, "capture.spro");
            ServoProject.ServoDatas.SaveFile(path);
            var saved = ServoProject.ServoDatas.SampData;
            // Closing first means the reopen must show the window again, which AssertCurves checks
            // through Visible.
            CurveCollection.Instance.Close();

            OpenFile(path);

            Assert.Equal(saved.SampData, ServoProject.ServoDatas.SampData.SampData);
            AssertCurves(CurveCollection.Instance, ServoProject.ServoDatas.SampData);
        }

        /// <summary>
        /// Connects to a stand-in drive with 311 in the bus voltage, opens the window from the
        /// Waveform menu and captures bus voltage and torque command, 200 samples at 1 kHz.
        /// </summary>
        private CurveCollection Capture()
        {
            _drive = new StandInDrive("DS5L1-20P7-PTA");
            // The base value 311 for bus voltage is what Simulated expects.
            _drive.Send("set 0x1005 311");
            DriveTests.ConnectAndRead(_drive.Port);
            Invoke(MainForm.Instance, "tsmiCurve_Click", null, EventArgs.Empty);
            var form = CurveCollection.Instance;
            var channels = Field<ComboBox[]>(form, "_cboReg");
            Utility.Util.SetUIControl(channels[0], BusVoltage);
            Utility.Util.SetUIControl(channels[1], TorqueCommand);
            // 200 samples at 1 kHz take 0.2 s of drive time.
            Field<NumericUpDown>(form, "nudCount").Value = 200;
            var start = Field<Button>(form, "btnStart");
            start.PerformClick();
            // Start stays disabled while capturing. The loop pumps UI messages for up to 100 × 50
            // ms = 5 s until Start is enabled again, and the assert fails the test on timeout.
            for (int i = 0; i < 100 && !start.Enabled; i++)
            {
                Thread.Sleep(50);
                Application.DoEvents();
            }
            Assert.True(start.Enabled);
            return form;
        }

        private static double[] Simulated(int reg, int value)
        {
            // i · 8 / 8000 equals i / 1000 s, and the frequency is 1 + R % 8 Hz: bus voltage
            // 0x1005 gives 6 Hz and torque 0x1002 gives 3 Hz. Rounding and then casting to short
            // keeps each value to a 16-bit register, so out-of-range values wrap.
            return Enumerable.Range(0, 200).Select(i => (double)(short)Math.Round(value + 1000 * Math.Sin(2 * Math.PI * (1 + reg % 8) * (i * 8) / 8000))).ToArray();
        }

        /// <summary>
        /// One curve per sampled channel, holding its samples against time in ms.
        /// </summary>
        private static void AssertCurves(CurveCollection form, SampConfigAndData data)
        {
            var curves = Field<ZedGraphControl>(form, "zgcCurve").GraphPane.CurveList;
            Assert.True(form.Visible);
            Assert.Equal(2, curves.Count);
            for (int c = 0; c < 2; c++)
            {
                Assert.Equal(data.SampData[c], Enumerable.Range(0, curves[c].Points.Count).Select(i => curves[c].Points[i].Y));
                // X is time in ms, so sample 199 at 1 kHz sits at 199.
                Assert.Equal(199.0, curves[c].Points[199].X);
                // The stored colours are HTML strings, so both sides are compared as ARGB.
                Assert.Equal(ColorTranslator.FromHtml(data.ChannelColor[0][c]).ToArgb(), curves[c].Color.ToArgb());
            }
        }

        private static void OpenFile(string path)
        {
            // DoEvents lets the window opened by OpenFile finish showing before the asserts.
            Invoke(MainForm.Instance, "OpenFile", path);
            Application.DoEvents();
        }

        private static T Field<T>(object o, string name)
        {
            // Reads a private instance field; a wrong name makes GetField return null and the call
            // throw.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        private static void Invoke(object o, string name, params object[] args)
        {
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }
    }
}
