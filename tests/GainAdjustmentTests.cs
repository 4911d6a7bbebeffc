/*
 * Tests auto-tuning on new and old firmware, and quick adjust, against a StandInDrive that each
 * test connects through Connect. Show displays a form and records it in _form, so that Control
 * finds its controls and Dispose disposes it. The tests click the form's buttons, then check the
 * drive's words through DriveTests, the project's parameter tables and the form's controls. Tune
 * takes the start button becoming enabled again as the sign that tuning has ended, and pumps
 * window messages while it waits. Dispose disposes the last form, resets ServoProject's servo
 * state and restores the saved connection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Servo;
using Servo.Communication;
using Servo.ParametersConfiguration;
using Servo.ServoAndMotorInfo;
using ServoGainAdjustment;
using ServoGainAdjustment.AutomaticTuning;
using ServoGainAdjustment.QuickAdjusting;
using Utility.ServoDataStructure;
using Xunit;
using static Tests.Dialogs;

namespace Tests
{
    /// <summary>
    /// Auto-tuning (new and old firmware) and quick adjust (menu Adjust) against the stand-in drive,
    /// connected as MainForm's connect does it.
    /// </summary>
    public class GainAdjustmentTests : IDisposable
    {
        /// <summary>
        /// Field initializers run in textual order, so this is built before ShowMainForm runs and
        /// before any drive connects.
        /// </summary>
        private readonly SavedConnection _saved = new SavedConnection();
        private readonly MainForm _main = ProgramStart.ShowMainForm();
        /// <summary>
        /// Stays null until Connect; Dispose passes whatever it holds to Restore.
        /// </summary>
        private StandInDrive _drive;
        /// <summary>
        /// The form last given to Show or taken from QuickAdjustingForm; Control searches it and
        /// Dispose disposes it.
        /// </summary>
        private Form _form;

        public void Dispose()
        {
            if (_form != null)
                _form.Dispose();
            // ServoProject is static and outlives each test, so its servo state is reset before
            // the connection is restored.
            ServoProject.InitServoState();
            _saved.Restore(_drive);
        }

        [Fact]
        public void AutoTuningRunsToItsEndAndTheProjectHoldsTheNewGains()
        {
            Connect("DS5L1-20P7-PTA");
            var form = Show(AutotuneForm.Instance);
            // Rigidity level 20, for which the drive ends with 86 at 0x020A.
            Control<NumericUpDown>("nudRigidity").Value = 20;

            Tune();

            // The drive set the gains of level 20; the project (and so the parameter view) holds them.
            Assert.Equal(86, DriveTests.Word(0x020A));
            // The tuned gain reaches the project's current data, and the chosen level 20 is stored
            // as P2-70.
            Assert.Equal(86, ServoProject.BackgroundProject.CurrentFormData[0].Find(p => p.SerialNumber == "P2-10").Value);
            Assert.Equal(20, ServoProject.BackgroundProject.PgroupInfo[0].Find(p => p.SerialNumber == "P2-70").Value);
            // The form's list shows the new value in its third column (sub-item 2).
            Assert.Contains(Control<ListView>("lvParams").Items.Cast<ListViewItem>(), i => i.Text == "P2-10" && i.SubItems[2].Text == "86");
            Assert.Equal(100, Control<ProgressBar>("progressBar1").Value);
            // The servo went off again.
            Assert.Equal(0, DriveTests.Word(AutoTune.DriveAllow));
        }

        [Fact]
        public void StopEndsTheTuningThroughTheTestRunStopAndLeavesTheGains()
        {
            Connect("DS5L1-20P7-PTA");
            Show(AutotuneForm.Instance);
            // While tuning runs, the command word reads 1.
            Control<Button>("btnStart").PerformClick();
            Assert.Equal(1, DriveTests.Word(AutoTune.Command));

            // Stopping at once leaves 0x020A at 40, not the 86 a finished level-20 tuning gives.
            Control<Button>("btnStop").PerformClick();

            Assert.Equal(0, DriveTests.Word(AutoTune.Command));
            Assert.Equal(0, DriveTests.Word(AutoTune.DriveAllow));
            Assert.Equal(0, ServoProject.ServoStatusWord(0) & AutoTune.Busy);
            Assert.Equal(40, DriveTests.Word(0x020A));
            Assert.True(Control<Button>("btnStart").Enabled);
        }

        [Fact]
        public void StartingWhileTheDriveRunsOrIsInAlarmIsRefusedWithTheCodesMessage()
        {
            Connect("DS5L1-20P7-PTA");
            Show(AutotuneForm.Instance);

            // After 1 is written to 0x2105, start is refused with the same message an alarm gives;
            // the word goes back to 0 before the next case.
            SerialComm.WriteWords(0, 0x2105, new short[] { 1 });
            Assert.Equal(Lang.Tr("当前处于非BB状态！"), Text(WithDialogs(Control<Button>("btnStart").PerformClick).Single()));
            SerialComm.WriteWords(0, 0x2105, new short[] { 0 });
            // The alarm case waits until polling reports Error on axis 0 before clicking.
            _drive.Send("alarm 16");
            DriveTests.WaitFor(0, ServoStatus.Error);
            Assert.Equal(Lang.Tr("当前处于非BB状态！"), Text(WithDialogs(Control<Button>("btnStart").PerformClick).Single()));
            _drive.Send("clear");
            DriveTests.WaitFor(0, ServoStatus.Idle);
            // The limit has no status to wait for, so a fixed 300 ms pause lets it be read; it
            // gets a different message from the two cases above.
            _drive.Send("limit pot");
            Thread.Sleep(300);
            Assert.Equal(Lang.Tr("处于报警或POT/NOT状态，无法开始整定"), Text(WithDialogs(Control<Button>("btnStart").PerformClick).Single()));

            // None of the refused starts set the command word or left the button disabled.
            Assert.Equal(0, DriveTests.Word(AutoTune.Command));
            Assert.True(Control<Button>("btnStart").Enabled);
        }

        [Fact]
        public void OldFirmwareReadsItsTuningValuesAtConnectAndTunesWithThem()
        {
            Connect("DS5L1-20P7-PTA --fw 3600");
            // The firmware before 365C: the old table's parameters and the tuning values.
            Assert.Equal(new[] { "P2-70", "P2-10", "P2-11", "P2-12" }, AutoTune.ReadParas().RelatedParas);
            // Values[0] has 61 entries, and its first is 0 until tuning; after tuning it holds
            // 250, which lblState also shows.
            Assert.Equal(61, TurningData.Values[0].Length);
            Assert.Equal(0, TurningData.Values[0][0]);
            var form = Show(OldAutotuneForm.Instance);
            Control<NumericUpDown>("nudRigidity").Value = 5;

            Tune();

            // The tool wrote the gains of level 5 from the tuning values; the drive identified the inertia.
            Assert.Equal(250, TurningData.Values[0][0]);
            // Gains(0, 5) derives the level-5 gains from axis 0's values; both are 16, the value
            // the drive and P2-12 then hold.
            short[] gains = TurningData.Gains(0, 5);
            Assert.Equal(new[] { 16, 16 }, gains.Select(g => (int)g));
            Assert.Equal(16, DriveTests.Word(0x020A));
            Assert.Equal(16, ServoProject.BackgroundProject.CurrentFormData[0].Find(p => p.SerialNumber == "P2-12").Value);
            Assert.Contains("250", Control<Label>("lblState").Text);
        }

        [Fact]
        public void AGainChangedInQuickAdjustIsWrittenAndClosingEnablesTheViews()
        {
            Connect("DS5L1-20P7-PTA");
            // Adjust → Quick adjust, as the menu does it.
            typeof(MainForm).GetMethod("tsmiQuickAdjust_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_main, new object[] { null, EventArgs.Empty });
            // Recorded so Control searches this form and Dispose disposes it.
            _form = QuickAdjustingForm.Instance;
            Application.DoEvents();
            // While quick adjust is open, ParameterForm stays disabled.
            Assert.False(ParameterForm.Instance.Enabled);

            // Committing the cell edit writes the value to the drive at once.
            Edit("P2-10", "55");
            Assert.Equal(55, DriveTests.Word(0x020A));
            // A value out of the parameter's range (1-2000) is refused and never written.
            Assert.Equal(Lang.Tr("设置值超出范围！！！"), Text(WithDialogs(() => Edit("P2-10", "5000")).Single()));
            // The refused edit leaves both the drive and the project at 55.
            Assert.Equal(55, DriveTests.Word(0x020A));
            Assert.Equal(55, ServoProject.BackgroundProject.CurrentFormData[0].Find(p => p.SerialNumber == "P2-10").Value);
            _form.Close();
            Assert.True(ParameterForm.Instance.Enabled);
        }

        /// <summary>The stand-in drive (model and options), connected and read.</summary>
        private void Connect(string model)
        {
            // The model string may carry options such as --fw, which go to the drive unchanged.
            _drive = new StandInDrive(model);
            DriveTests.ConnectAndRead(_drive.Port);
        }

        private Form Show(Form form)
        {
            _form = form;
            // Show raises Load, and DoEvents lets pending messages run before any control is
            // touched.
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>Starts the tuning and waits, at most 6 s, for the form to follow it to its end.</summary>
        private void Tune()
        {
            var start = Control<Button>("btnStart");
            start.PerformClick();
            // The button must be disabled right after the click; otherwise the loop below would
            // end at once without any tuning.
            Assert.False(start.Enabled);
            var clock = Stopwatch.StartNew();
            // The loop polls every 20 ms and pumps messages so the form's handlers run; after 6 s
            // it stops and the assert fails with the message.
            while (!start.Enabled && clock.Elapsed.TotalSeconds < 6)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(start.Enabled, "the tuning did not end");
        }

        private void Edit(string serialNumber, string text)
        {
            var grid = Control<DataGridView>("dgvParams");
            // Column 0 holds the serial and column 2 the editable value; Single throws unless the
            // serial appears exactly once.
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == serialNumber).Cells[2];
            // BeginEdit(true) selects the whole text, so setting Text replaces the value, and
            // EndEdit commits it through the grid's end-of-edit events.
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }

        private T Control<T>(string name) where T : Control
        {
            // Find with true searches nested controls; [0] throws if the name matches nothing.
            return (T)_form.Controls.Find(name, true)[0];
        }
    }
}
