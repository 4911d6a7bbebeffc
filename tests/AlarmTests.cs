/*
 * Tests the alarm window against a two-axis "DM5F-20P4-PTA" StandInDrive. Each test tells the
 * drive to raise an alarm or a warning with a text command and waits until the program's polling
 * reports Error for axis index 1. It then opens the window through MainForm's private toolbar
 * handler and reads the window's grid back as "axis|item|text" strings. Each test gets its own
 * drive and connection from the constructor, and Dispose closes the singleton AlarmForm before
 * restoring the connection.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Servo;
using Servo.Communication;
using Servo.ServoAndMotorInfo;
using ServoAlarm;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The alarm view against the two-axis stand-in drive, opened from the toolbar's Alarm button.
    /// </summary>
    public class AlarmTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this is built before
        /// DriveTests.Connect changes anything; Dispose hands it the drive to restore.
        /// </summary>
        private readonly SavedConnection _saved = new SavedConnection();
        private readonly StandInDrive _drive;

        public AlarmTests()
        {
            ProgramStart.ShowMainForm();
            _drive = new StandInDrive("DM5F-20P4-PTA");
            DriveTests.Connect(_drive.Port);
        }

        public void Dispose()
        {
            AlarmForm.Instance.Close();
            _saved.Restore(_drive);
        }

        [Fact]
        public void AnAlarmShowsOnItsAxisWithTheTextsOfTheAlarmList()
        {
            // The alarm goes to the drive's second axis, which the grid labels Axis2 and
            // DriveTests addresses as index 1.
            _drive.Send("alarm 16 2");
            Assert.Equal(ServoStatus.Error, DriveTests.WaitFor(1, ServoStatus.Error));
            // The handler is private, so it is called by reflection with the arguments a click
            // passes: no sender and empty event args.
            Invoke(MainForm.Instance, "tsbtnAlarm_Click", null, EventArgs.Empty);

            // Axis1 has no alarm, so it shows no Reason or Remedy rows; Axis2's alarm adds both
            // rows from the alarm list and also fills history slot 1.
            Assert.Equal(new[]
            {
                "Axis1|Current alarm|No alarm",
                "Axis1|Alarm history 1|-", "Axis1|Alarm history 2|-", "Axis1|Alarm history 3|-",
                "Axis1|Alarm history 4|-", "Axis1|Alarm history 5|-",
                "Axis2|Current alarm|E-016：Overspeed",
                "Axis2|Reason|Motor speed above P3-21",
                "Axis2|Remedy|Check the speed command and gains",
                "Axis2|Alarm history 1|E-016：Overspeed",
                "Axis2|Alarm history 2|-", "Axis2|Alarm history 3|-", "Axis2|Alarm history 4|-", "Axis2|Alarm history 5|-",
            }, Rows());
        }

        [Fact]
        public void ClearResetsTheAlarmAndKeepsItsRecord()
        {
            _drive.Send("alarm 16 2");
            Assert.Equal(ServoStatus.Error, DriveTests.WaitFor(1, ServoStatus.Error));
            Invoke(MainForm.Instance, "tsbtnAlarm_Click", null, EventArgs.Empty);

            Invoke(AlarmForm.Instance, "btnReset_Click", null, EventArgs.Empty);

            // A fresh poll of axis index 1 reading Idle shows that the reset cleared the error on
            // the drive.
            Assert.Equal(ServoStatus.Idle, DriveTests.Poll(1));
            // Only the first two Axis2 rows are checked: the current alarm reads "No alarm" again
            // while history 1 still holds E-016.
            var axis2 = Rows().Where(r => r.StartsWith("Axis2|")).Take(2);
            Assert.Equal(new[] { "Axis2|Current alarm|No alarm", "Axis2|Alarm history 1|E-016：Overspeed" }, axis2);
        }

        [Fact]
        public void AWarningAndACodeMissingFromTheListShowTheirCodes()
        {
            // Axis1 gets a warning through a register write, and code 99, which the alarm list
            // lacks, goes to axis 2.
            _drive.Send("set 0x1101 3 1");
            _drive.Send("alarm 99 2");
            Assert.Equal(ServoStatus.Error, DriveTests.WaitFor(1, ServoStatus.Error));
            Invoke(MainForm.Instance, "tsbtnAlarm_Click", null, EventArgs.Empty);

            var rows = Rows();
            Assert.Equal(new[] { "Axis1|Current warning|A-003：Encoder battery low", "Axis1|Reason|Battery voltage below 3.0 V" }, rows.Take(2));
            // A code missing from the list shows as bare "E-099", and history 1 follows it
            // directly with no Reason or Remedy rows in between.
            Assert.Equal(new[] { "Axis2|Current alarm|E-099", "Axis2|Alarm history 1|E-099" },
                rows.Where(r => r.StartsWith("Axis2|")).Take(2));
        }

        /// <summary>The alarm window's rows, each as "axis|item|text".</summary>
        private static string[] Rows()
        {
            // Pending window messages run first so the grid is filled before it is read.
            Application.DoEvents();
            // Find searches nested controls; Single throws if the grid is absent or appears twice.
            var grid = (DataGridView)AlarmForm.Instance.Controls.Find("dgvAlarm", true).Single();
            // Each cell value is cast to string, so a non-string cell throws; string.Join writes
            // null cells as empty.
            return grid.Rows.Cast<DataGridViewRow>()
                .Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value))).ToArray();
        }

        private static void Invoke(object o, string name, params object[] args)
        {
            // Only non-public instance methods are found; a wrong or public name makes GetMethod
            // return null and the call throw.
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
        }
    }
}
