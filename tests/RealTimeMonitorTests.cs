/*
 * Runs the real-time monitor window against a StandInDrive that the constructor connects to, with
 * the value shown as U0-05 preset. Start ticks parameters, sets the sampling interval, clicks
 * Start and returns the messages it raised. WaitFor then pumps the UI loop until the samples reach
 * the ZedGraph curves. Dispose closes the monitor, restores the saved connection, resets the
 * project data and the main window title, and deletes the temporary folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Servo;
using Servo.Communication;
using Servo.ServoAndMotorInfo;
using ServoWaveformCurve;
using ServoWaveformCurve.RealtimeMonitor;
using Utility.ServoDataStructure;
using Xunit;
using ZedGraph;

namespace Tests
{
    /// <summary>
    /// The real-time monitor against the stand-in drive, opened from the Waveform menu, and its
    /// .rsvm files opened from File > Open.
    /// </summary>
    public class RealTimeMonitorTests : IDisposable
    {
        private readonly SavedConnection _saved = new SavedConnection();
        private readonly string _title;
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "rtmonitor-test-" + Guid.NewGuid().ToString("N"));
        private readonly StandInDrive _drive;

        public RealTimeMonitorTests()
        {
            _title = ProgramStart.ShowMainForm().Text;
            Directory.CreateDirectory(_dir);
            _drive = new StandInDrive("DS5L1-20P7-PTA");
            // The drive starts reporting 311 for the value that U0-05 shows, which the first
            // plotted point is checked against.
            _drive.Send("set 0x1005 311");
            DriveTests.Connect(_drive.Port);
        }

        public void Dispose()
        {
            RealTimeMonitor.Instance.Close();
            _saved.Restore(_drive);
            // The recording is attached to the project's data, so that data is replaced to keep it
            // from reaching the next test.
            ServoProject.ServoDatas = new ServoDatas();
            // Saving and opening show the file's path in the title.
            MainForm.Instance.Text = _title;
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void TwoValuesPlotOverTimeAndFollowAChangeInTheDrive()
        {
            var form = Open();
            // An empty result means sampling started without any message.
            Assert.Empty(Start(form, 20, "U0-02", "U0-05"));
            // The curves come in the list's order: U0-02 (torque command, 0), U0-05 (bus voltage).
            WaitFor(() => Curves(form)[1].Points.Count >= 5);
            _drive.Send("set 0x1005 540");
            // After the drive's value changes, sampling goes on until the newest U0-05 point reads
            // 540.
            WaitFor(() => Last(Curves(form)[1]) == 540);
            Stop(form);

            var curves = Curves(form);
            Assert.Equal(2, curves.Count);
            Assert.StartsWith("U0-05", curves[1].Label.Text);
            Assert.Equal(311, curves[1].Points[0].Y);
            // With a 20 ms interval, the second point lies at 0.02 s, and the record's rate is
            // 1000 / 20 = 50 Hz.
            Assert.Equal(0.02, curves[1].Points[1].X, 6);
            Assert.All(Enumerable.Range(0, curves[0].Points.Count), i => Assert.Equal(0, curves[0].Points[i].Y));
            // The record is the project's, so a .spro takes it.
            Assert.Same(form.Datas, ServoProject.ServoDatas.RealTimeData);
            Assert.Equal(50m, form.Datas.sampFreq);
        }

        [Fact]
        public void SavedRsvmOpensOfflineFromFileOpenWithTheSameData()
        {
            var form = Open();
            Start(form, 20, "U0-05", "U0-02");
            WaitFor(() => Curves(form)[0].Points.Count >= 5);
            Stop(form);
            string path = Path.Combine(_dir, "record.rsvm");
            form.SaveFile(path);
            var saved = form.Datas;
            // ChangeControlState takes the program offline, as in the offline test below, before
            // the saved file is opened.
            Invoke(MainForm.Instance, "ChangeControlState");

            // The window stays open and shows the file's record instead.
            Invoke(MainForm.Instance, "OpenFile", path);
            // The queued UI work of opening the file must run before the window is inspected.
            Application.DoEvents();

            var opened = RealTimeMonitor.Instance;
            Assert.Same(form, opened);
            Assert.True(opened.Visible && opened.IsOpenFile);
            Assert.NotSame(saved, opened.Datas);
            Assert.Equal(saved.ChannelSet, opened.Datas.ChannelSet);
            Assert.Equal(saved.SampData, opened.Datas.SampData);
            var curve = Curves(opened)[0];
            Assert.Equal(saved.SampData[0], Enumerable.Range(0, curve.Points.Count).Select(i => curve.Points[i].Y));
            Assert.False(Field<Button>(opened, "btnStart").Enabled);
        }

        [Fact]
        public void AnIntervalOutsideTheBaudRatesRangeIsRefused()
        {
            var form = Open();
            // 115200 baud, two channels: 1 to 80 Hz, so 13 to 1000 ms.
            var refused = string.Format(Lang.Tr("采样间隔超出范围：{0}～{1} ms"), 13, 1000);
            // 12 and 1001 lie just outside 13 to 1000. The second call ticks nothing new because
            // the list keeps its ticks. No record is created until 13 is accepted.
            Assert.Equal(new[] { refused }, Start(form, 12, "U0-05", "U0-02"));
            Assert.Equal(new[] { refused }, Start(form, 1001));
            Assert.Null(form.Datas);
            Assert.Empty(Start(form, 13));
            Stop(form);
        }

        [Fact]
        public void SamplingEndsWhenTheProgramGoesOffline()
        {
            var form = Open();
            Start(form, 20, "U0-05");
            WaitFor(() => Curves(form)[0].Points.Count >= 2);

            Invoke(MainForm.Instance, "ChangeControlState");

            // The Save button is enabled again once sampling has ended, after which the sampling
            // thread flag must be cleared.
            WaitFor(() => Field<Button>(form, "btnSave").Enabled);
            Assert.False(RtMonitor.ThreadFlag);
            Assert.False(Field<Button>(form, "btnStart").Enabled);
        }

        private static RealTimeMonitor Open()
        {
            Assert.Empty(Dialogs.Messages(() => Invoke(MainForm.Instance, "tsmiRealTime_Click", null, EventArgs.Empty)));
            var form = RealTimeMonitor.Instance;
            Assert.True(form.Visible);
            return form;
        }

        /// <summary>
        /// Ticks the parameters, sets the interval and clicks Start; returns the messages shown.
        /// </summary>
        private static string[] Start(RealTimeMonitor form, int interval, params string[] serials)
        {
            var list = Field<CheckedListBox>(form, "clbParams");
            foreach (var serial in serials)
            {
                // A serial matches the item that starts with it followed by a space, so "U0-0"
                // would not match "U0-02".
                list.SetItemChecked(list.Items.Cast<string>().ToList().FindIndex(s => s.StartsWith(serial + " ")), true);
            }
            Field<NumericUpDown>(form, "nudInterval").Value = interval;
            return Dialogs.Messages(() => Field<Button>(form, "btnStart").PerformClick()).ToArray();
        }

        private static void Stop(RealTimeMonitor form)
        {
            Field<Button>(form, "btnStop").PerformClick();
            WaitFor(() => Field<Button>(form, "btnStart").Enabled);
        }

        private static CurveList Curves(RealTimeMonitor form)
        {
            return Field<ZedGraphControl>(form, "zgcCurve").GraphPane.CurveList;
        }

        private static double Last(CurveItem curve)
        {
            return curve.Points.Count == 0 ? double.NaN : curve.Points[curve.Points.Count - 1].Y;
        }

        /// <summary>Pumps messages for at most 5 s until the condition holds.</summary>
        private static void WaitFor(Func<bool> condition)
        {
            // 100 tries of 50 ms give at most 5 s; the final assertion fails the test if the
            // condition still does not hold.
            for (int i = 0; i < 100 && !condition(); i++)
            {
                Thread.Sleep(50);
                Application.DoEvents();
            }
            Assert.True(condition());
        }

        private static T Field<T>(object o, string name)
        {
            // Only the form's own type is searched, with no walk through base classes.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        private static void Invoke(object o, string name, params object[] args)
        {
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }
    }
}
