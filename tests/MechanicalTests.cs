/*
 * Tests the frequency-response window against a StandInDrive and the window's .svp and .spro
 * files. Measure connects a drive, opens the window through MainForm's private toolbar handler and
 * sweeps 10 Hz to 2 kHz. It waits until btnStart is enabled again, and by then the result is in
 * ServoProject.ServoDatas.MechanicalSampData as frequencies and two series: gain at index 0 and
 * phase at index 1. The file tests save that data, reopen it through MainForm's OpenFile and
 * compare both the data and the ZedGraph curves with what was saved. Each test uses its own
 * temporary folder, deleted in Dispose along with the measurement data.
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
using ServoMechanicalProperties;
using Utility.ServoDataStructure;
using Xunit;
using ZedGraph;

namespace Tests
{
    /// <summary>
    /// Frequency-response measurement (MechanicalPropertyForm) against the stand-in drive, and its
    /// .svp and .spro files.
    /// </summary>
    public class MechanicalTests : IDisposable
    {
        private readonly SavedConnection _saved = new SavedConnection();
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder name.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "mech-test-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Stays null until Measure, which every test calls.
        /// </summary>
        private StandInDrive _drive;

        public MechanicalTests()
        {
            ProgramStart.ShowMainForm();
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            MechanicalPropertyForm.Instance.Close();
            _saved.Restore(_drive);
            // A new ServoDatas drops this test's measurement so it cannot show up in the next
            // test.
            ServoProject.ServoDatas = new ServoDatas();
            // The recursive delete also removes the saved .svp or .spro.
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void MeasurementDrawsTheGainAndPhaseOfTheDrivesSimulatedLoad()
        {
            var form = Measure();

            var data = ServoProject.ServoDatas.MechanicalSampData.MechDatas.Single();
            Assert.Equal(100, data.Frequence.Count);
            // The last argument rounds both values to that many decimals: 3 at 10 Hz, 1 at 2000
            // Hz.
            Assert.Equal(10, data.Frequence[0], 3);
            Assert.Equal(2000, data.Frequence[99], 1);
            // Below both resonances the load is one inertia of 4e-4 kg·m²: 1/(ωJ), lagging 90°.
            Assert.InRange(data.DataSampled[0][0], 31.5, 32.5);
            Assert.InRange(data.DataSampled[1][0], -92, -88);
            // The first dip of the gain is the anti-resonance (205 Hz), the first peak the resonance (411 Hz).
            var gain = data.DataSampled[0];
            // Indices 1 to 98 leave both neighbours in range; First throws if the gain has no
            // local minimum or maximum.
            int dip = Enumerable.Range(1, 98).First(i => gain[i] < gain[i - 1] && gain[i] < gain[i + 1]);
            int peak = Enumerable.Range(1, 98).First(i => gain[i] > gain[i - 1] && gain[i] > gain[i + 1]);
            // The ranges are wide enough to cover the spacing of the 100 sampled frequencies.
            Assert.InRange(data.Frequence[dip], 195, 215);
            Assert.InRange(data.Frequence[peak], 395, 430);
            AssertCurves(form, data);
        }

        [Fact]
        public void SavedSvpOpensAgainOfflineFromFileOpenWithTheSameCurves()
        {
            string path = Path.Combine(_dir, "mech.svp");
            Measure().SaveFile(path);
            var saved = ServoProject.ServoDatas.MechanicalSampData.MechDatas.Single();
            MechanicalPropertyForm.Instance.Close();
            // Going offline and clearing the sample data means anything shown after OpenFile can
            // only come from the file.
            ServoProject.SerialPortState = false;
            SerialComm.Dispose();
            ServoProject.ServoDatas.MechanicalSampData = null;

            OpenFile(path);

            var opened = ServoProject.ServoDatas.MechanicalSampData.MechDatas.Single();
            // NotSame shows that a new object was read in rather than the old one kept.
            Assert.NotSame(saved, opened);
            Assert.Equal(saved.Frequence, opened.Frequence);
            Assert.Equal(saved.DataSampled, opened.DataSampled);
            AssertCurves(MechanicalPropertyForm.Instance, opened);
        }

        [Fact]
        public void ProjectSavedAfterAMeasurementReopensIt()
        {
            Measure();
            var project = ServoProject.BackgroundProject;
            // The project's SData is attached to ServoDatas and filled with the current groups, so
            // the .spro carries parameters along with the measurement.
            ServoProject.ServoDatas.PgroupData = project.SData;
            project.SData.SetGroupVals(project.PgroupInfo, project.UgroupInfo, project.CanOpenConfigInfo);
            string path = Path.Combine(_dir, "mech.spro");
            ServoProject.ServoDatas.SaveFile(path);
            var saved = ServoProject.ServoDatas.MechanicalSampData.MechDatas.Single();
            // The window is closed so that OpenFile has to show it again, and AssertCurves
            // requires it to be visible.
            MechanicalPropertyForm.Instance.Close();

            OpenFile(path);

            var opened = ServoProject.ServoDatas.MechanicalSampData.MechDatas.Single();
            Assert.Equal(saved.DataSampled, opened.DataSampled);
            AssertCurves(MechanicalPropertyForm.Instance, opened);
        }

        /// <summary>
        /// Connects to a stand-in drive, opens the window from the toolbar's Mech button and
        /// measures from 10 Hz to 2 kHz.
        /// </summary>
        private MechanicalPropertyForm Measure()
        {
            _drive = new StandInDrive("DS5L1-20P7-PTA");
            DriveTests.ConnectAndRead(_drive.Port);
            Invoke(MainForm.Instance, "tsbtnMech_Click", null, EventArgs.Empty);
            var form = MechanicalPropertyForm.Instance;
            Field<NumericUpDown>(form, "nudStartFreq").Value = 10;
            Field<NumericUpDown>(form, "nudEndFreq").Value = 2000;
            var start = Field<Button>(form, "btnStart");
            start.PerformClick();
            // The button must be disabled after the click, or the wait below would end at once.
            Assert.False(start.Enabled);
            // At most 100 rounds of 50 ms, about 5 s, with messages pumped between checks.
            for (int i = 0; i < 100 && !start.Enabled; i++)
            {
                Thread.Sleep(50);
                Application.DoEvents();
            }
            Assert.True(start.Enabled);
            return form;
        }

        /// <summary>
        /// Gain in the upper pane, phase in the lower one, each against frequency.
        /// </summary>
        private static void AssertCurves(MechanicalPropertyForm form, SampData data)
        {
            // The master pane must hold exactly two panes: gain first, then phase.
            var panes = Field<ZedGraphControl>(form, "zgcMech").MasterPane.PaneList;
            Assert.True(form.Visible);
            Assert.Equal(2, panes.Count);
            for (int p = 0; p < 2; p++)
            {
                var curve = panes[p].CurveList.Single();
                // Every X must equal the saved frequency and every Y the saved series value for
                // that pane.
                Assert.Equal(data.Frequence, Enumerable.Range(0, curve.Points.Count).Select(i => curve.Points[i].X));
                Assert.Equal(data.DataSampled[p], Enumerable.Range(0, curve.Points.Count).Select(i => curve.Points[i].Y));
            }
            Assert.Equal("Gain", panes[0].CurveList[0].Label.Text);
            Assert.Equal("Phase", panes[1].CurveList[0].Label.Text);
        }

        private static void OpenFile(string path)
        {
            Invoke(MainForm.Instance, "OpenFile", path);
            // Lets the window opened by OpenFile finish showing before the tests inspect it.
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
            // This one finds public methods as well as private ones.
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }
    }
}
