/*
 * Tests the monitor and the free monitor, opened through MainForm's private menu handlers. The
 * constructor sets 0x1005 to 311 before connecting, so U0-05 starts at a known value. The tests
 * change registers with drive commands and poll the grid with WaitForValue. That method gives up
 * after about 3 s and returns the last shown value, so a test can also assert that a value did not
 * change. Menu returns the texts of the message boxes a handler shows, which lets the tests check
 * both the refusals between the two monitors and that no message appeared.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Servo;
using Servo.Communication;
using ServoMonitor;
using ServoMonitor.FreeMonitor.FreeMonitorManager;
using ServoMonitor.Monitor;
using Utility.ServoDataStructure;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The monitor and the free monitor against the stand-in drive, opened from the Monitor menu.
    /// </summary>
    public class MonitorTests : IDisposable
    {
        private readonly SavedConnection _saved = new SavedConnection();
        private readonly StandInDrive _drive;

        public MonitorTests()
        {
            ProgramStart.ShowMainForm();
            _drive = new StandInDrive("DS5L1-20P7-PTA");
            _drive.Send("set 0x1005 311");
            DriveTests.Connect(_drive.Port);
        }

        public void Dispose()
        {
            ServoMonitorForm.Instance.Close();
            FreeMonitor.Instance.Close();
            _saved.Restore(_drive);
        }

        [Fact]
        public void MonitorShowsTheDrivesUValuesAndFollowsAChange()
        {
            // An empty list means the monitor opened without a refusal.
            Assert.Empty(Menu("tsbtnMonitor_Click"));
            var grid = Grid(ServoMonitorForm.Instance);

            Assert.Equal("311", WaitForValue(grid, "U0-05", "311"));
            _drive.Send("set 0x1005 540");
            Assert.Equal("540", WaitForValue(grid, "U0-05", "540"));
        }

        [Fact]
        public void MonitorShowsStatusRegistersThroughTheirStatusTexts()
        {
            Menu("tsbtnMonitor_Click");
            var form = ServoMonitorForm.Instance;
            var groups = Field<ComboBox>(form, "cboGroup");
            // The group name depends on Lang.Nation, and only the Drive group lists the U2 entries
            // used below.
            groups.SelectedIndex = groups.Items.IndexOf(Lang.Nation == "zh-CHS" ? "驱动器" : "Drive");
            var grid = Grid(form);

            // U2-01 shows the model as text, and U2-31 shows a status text in place of its number.
            Assert.Equal("DS5L1", WaitForValue(grid, "U2-01", "DS5L1"));
            var single = Lang.Nation == "zh-CHS" ? "单轴" : "Single axis";
            Assert.Equal(single, WaitForValue(grid, "U2-31", single));
            // A value the register does not list shows as the number.
            _drive.Send("set 0x121F 50");
            Assert.Equal("50", WaitForValue(grid, "U2-31", "50"));
        }

        [Fact]
        public void FreeMonitorShowsOnlyThePickedParameters()
        {
            Assert.Empty(Menu("tsmiFreeMonitor_Click"));
            var form = FreeMonitor.Instance;
            Pick(form, "U2-01", "U0-05");
            var grid = Grid(form);

            // Picked as U2-01 then U0-05, but shown as U0-05 then U2-01, so the rows do not follow
            // the order of picking.
            Assert.Equal(new[] { "U0-05", "U2-01" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
            Assert.Equal("311", WaitForValue(grid, "U0-05", "311"));
            Assert.Equal("DS5L1", WaitForValue(grid, "U2-01", "DS5L1"));
        }

        [Fact]
        public void EachMonitorIsRefusedWhileTheOtherIsOpen()
        {
            Menu("tsbtnMonitor_Click");
            // While the monitor is open, the free monitor is refused and its form is never
            // created.
            Assert.Equal(new[] { Lang.Tr("请关闭监视器。") }, Menu("tsmiFreeMonitor_Click"));
            Assert.False(FreeMonitor.Instance.Created);

            ServoMonitorForm.Instance.Close();
            Menu("tsmiFreeMonitor_Click");
            // The refusal also works the other way, with its own message.
            Assert.Equal(new[] { Lang.Tr("请关闭自由监控监视") }, Menu("tsbtnMonitor_Click"));
            Assert.False(ServoMonitorForm.Instance.Created);
        }

        [Fact]
        public void FreeMonitorStopsReadingWhenTheProgramGoesOffline()
        {
            Menu("tsmiFreeMonitor_Click");
            Pick(FreeMonitor.Instance, "U0-05");
            var grid = Grid(FreeMonitor.Instance);
            Assert.Equal("311", WaitForValue(grid, "U0-05", "311"));

            // Called with no arguments, this takes the program offline, and after that the
            // register change must not show.
            Invoke(MainForm.Instance, "ChangeControlState");
            // Expecting 540 makes WaitForValue poll the full 3 s, so a result of 311 shows that no
            // further read took place.
            _drive.Send("set 0x1005 540");

            // The program disposes the monitor; the free monitor stays and reads no more.
            Assert.Equal("311", WaitForValue(grid, "U0-05", "540"));
        }

        private static void Pick(FreeMonitor form, params string[] serials)
        {
            var list = Field<CheckedListBox>(form, "clbParams");
            foreach (var serial in serials)
            {
                // The trailing space limits the match to the exact serial; when nothing matches,
                // FindIndex returns -1 and SetItemChecked throws.
                list.SetItemChecked(list.Items.Cast<string>().ToList().FindIndex(s => s.StartsWith(serial + " ")), true);
            }
        }

        /// <summary>
        /// Runs MainForm's menu handler; returns the texts of the message boxes it shows, closed.
        /// </summary>
        private static string[] Menu(string handler)
        {
            return Dialogs.Messages(() => Invoke(MainForm.Instance, handler, null, EventArgs.Empty)).ToArray();
        }

        /// <summary>
        /// The value shown for the parameter once it reads expected, or after 3 s.
        /// </summary>
        private static string WaitForValue(MonitorGrid grid, string serial, string expected)
        {
            string value = null;
            // Up to 60 reads 50 ms apart, about 3 s, stopping early once expected is shown.
            for (int i = 0; i < 60 && value != expected; i++)
            {
                Thread.Sleep(50);
                Application.DoEvents();
                // Column 0 holds the serial and column 2 the shown value; Single throws unless the
                // serial appears exactly once.
                value = (string)grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == serial).Cells[2].Value;
            }
            return value;
        }

        private static MonitorGrid Grid(Form form)
        {
            // Both monitor windows keep their grid in a private field named dgvMonitor.
            return Field<MonitorGrid>(form, "dgvMonitor");
        }

        private static void Invoke(object o, string name, params object[] args)
        {
            // Only non-public instance methods are found; a wrong name makes the call throw.
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
        }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }
    }
}
