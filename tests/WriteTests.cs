/*
 * Integration tests that drive the main form against a StandInDrive the way a user would. Edits
 * are recorded in the parameter view's modified list, buttons and menu items are clicked, and Run
 * answers every dialog that appears. The base constructor saves the serial configuration and
 * project, points the port at the drive and connects through the status-bar handler. Dispose calls
 * the same handler again to disconnect, then restores project, axis type and configuration and
 * writes the configuration back. Results are checked by reading registers over the connection, so
 * each test sees the drive's stored values rather than the UI's.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Servo;
using Servo.Communication;
using Servo.DataGridViewEx.ColumnEx;
using Servo.ParametersConfiguration;
using Servo.ServoPara;
using Utility;
using Utility.ServoDataStructure;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Writing parameters (parameter view > Write), downloading a .svo, factory restore and the
    /// encoder menu, against the stand-in drive connected through the status bar's reconnect.
    /// Dialogs are answered as a user would: message boxes with their first button, the write
    /// dialog with Write, the station picker with the given stations.
    /// </summary>
    public abstract class WriteTestsBase : IDisposable
    {
        private readonly Project _project = ServoProject.BackgroundProject;
        private readonly AxisType _axisType = ServoProject.ServoAxisType;
        /// <summary>
        /// Port name, baud rate, stop bits, parity and axis count, in the order Dispose casts them
        /// back.
        /// </summary>
        private readonly object[] _config;
        protected readonly MainForm Main;
        private readonly StandInDrive _drive;

        protected WriteTestsBase(string model)
        {
            var c = ServoProject.SpConfig;
            _config = new object[] { c.PortName, c.BaudRate, c.StopBits, c.Parity, c.AxisCount };
            Main = ProgramStart.ShowMainForm();
            // The connect shows the status bar's progress bar; Mono's finalizer of a painted
            // ToolStripControlHost throws when the test domain unloads and kills the runner.
            GC.SuppressFinalize(Main.DataReadProgress);
            _drive = new StandInDrive(model);
            c.PortName = _drive.Port;
            // 115200 is also the rate that ANewStationAddressAndBaudRateMoveThePort restores at
            // its end.
            c.BaudRate = 115200;
            c.StopBits = 1;
            c.Parity = 0;
            c.AxisCount = 1;
            // The double-click handler toggles the connection. Here it connects, and the assert
            // stops the test at once if it did not.
            Invoke(Main, "tslblComm_DoubleClick", null, EventArgs.Empty);
            Assert.True(ServoProject.SerialPortState);
        }

        public void Dispose()
        {
            // The second call of the same handler disconnects before the drive is disposed.
            Invoke(Main, "tslblComm_DoubleClick", null, EventArgs.Empty);
            _drive.Dispose();
            ServoProject.BackgroundProject = _project;
            ServoProject.ServoAxisType = _axisType;
            var c = ServoProject.SpConfig;
            c.PortName = (string)_config[0];
            c.BaudRate = (int)_config[1];
            c.StopBits = (int)_config[2];
            c.Parity = (int)_config[3];
            c.AxisCount = (int)_config[4];
            // WriteXml persists the restored values, so the saved configuration ends as it began.
            c.WriteXml();
        }

        /// <summary>A value entered in the parameter view, recorded as the grid records it.</summary>
        protected static void Edit(byte axis, string serial, int value)
        {
            // Goes through the grid's own update path, so the edit lands in the axis's
            // ModifiedParas just as a typed value would.
            ParamUtility.UpdateListAndCellColor(axis, new ServoParaVal(serial, value, axis));
        }

        /// <summary>Drive commands; the drive reads them from its input, so give it a moment.</summary>
        protected void Send(params string[] commands)
        {
            Array.ForEach(commands, _drive.Send);
            // 300 ms lets the drive apply the commands before the test reads.
            Thread.Sleep(300);
        }

        protected static int Read(byte axis, string serial)
        {
            // Reads over the live connection, not from the grid.
            return ServoComm.Read(axis, new ServoParaVal(serial, 0)).Value;
        }

        protected static string Address(string serial)
        {
            // Four hex digits prefixed with 0x, the form the drive's set command takes.
            return "0x" + ServoProject.BackgroundProject.AllParas.FindParam(serial).ModbusAddress.ToString("X4");
        }

        /// <summary>U0-57～U0-60 of the axis, four words low first.</summary>
        protected static long Position(byte axis)
        {
            var words = new short[4];
            SerialComm.ReadWords(axis, ServoProject.BackgroundProject.AllParas.FindParam("U0-57～U0-60").ModbusAddress, words);
            // Each word is widened through ushort so a negative short is not sign-extended, then
            // shifted 16 bits per place: 0x1234 and 5 give 0x51234.
            return words.Select((w, i) => (long)(ushort)w << 16 * i).Sum();
        }

        /// <summary>
        /// Runs the action; answers every dialog it opens and returns the message boxes' texts.
        /// stations are ticked in the station picker; inspect sees the write dialog before Write.
        /// </summary>
        protected List<string> Run(System.Action action, int[] stations = null, Action<WritePrompt> inspect = null)
        {
            var texts = new List<string>();
            // Dialogs.Answer runs the action and passes each form it opens to Answer; texts
            // collects the message-box texts in the order they appear.
            Dialogs.Answer(action, f => Answer(f, texts, stations, inspect));
            return texts;
        }

        private static void Answer(Form f, List<string> texts, int[] stations, Action<WritePrompt> inspect)
        {
            if (Dialogs.IsMessageBox(f))
            {
                texts.Add(Dialogs.Text(f));
                // Index 0 presses the first button.
                Dialogs.Press(f, 0);
            }
            else if (f is AxisCheckForm)
            {
                // stations must be given whenever the action opens the picker; each index ticks
                // that row before OK.
                Array.ForEach(stations, s => Field<CheckedListBox>(f, "clbSlaves").SetItemChecked(s, true));
                Field<Button>(f, "btnOK").PerformClick();
            }
            else if (f is WritePrompt)
            {
                if (inspect != null) inspect((WritePrompt)f);
                // button1 is the Write button. inspect runs first so it can untick rows or read
                // the grid.
                Field<Button>(f, "button1").PerformClick();
            }
        }

        protected static void Invoke(object o, string name, params object[] args)
        {
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
        }

        protected static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        protected static void Click(Control form, string button)
        {
            ((Button)form.Controls.Find(button, true)[0]).PerformClick();
        }

        protected void Menu(string item)
        {
            Field<ToolStripMenuItem>(Main, item).PerformClick();
        }
    }

    public class WriteTests : WriteTestsBase
    {
        public WriteTests() : base("DS5L1-20P7-PTA")
        {
        }

        [Fact]
        public void AChangedValueIsWrittenAndReadsBackFromTheDrive()
        {
            Edit(0, "P1-02", 250);

            var texts = Run(() => Click(ParameterForm.Instance, "btnWrite"));

            // A successful write shows only the success message, reads back 250 and empties the
            // axis's modified list.
            Assert.Equal(new[] { Lang.Tr("参数写入成功！") }, texts);
            Assert.Equal(250, Read(0, "P1-02"));
            Assert.Empty(ServoProject.BackgroundProject.ModifiedParas[0]);
        }

        [Fact]
        public void AWriteTheDriveRefusesKeepsTheUncheckedEditAndThePolling()
        {
            int before = Read(0, "P1-02");
            // 600 is the value the drive refuses, while 150 for P1-06 is valid. ReadFlag true
            // means status polling is running before the write.
            Edit(0, "P1-02", 600);
            Edit(0, "P1-06", 150);
            Assert.True(Main.ReadFlag);

            // Column 2 holds the serial and column 0 the tick. Unticking P1-06 leaves only the
            // refused P1-02 to write.
            var texts = Run(() => Click(ParameterForm.Instance, "btnWrite"), inspect: prompt =>
                Field<DataGridView>(prompt, "DG").Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[2].Value == "P1-06").Cells[0].Value = false);

            // The failure text opens the single message box, which also names the refused serial.
            Assert.StartsWith(Lang.Tr("参数写入失败，请确认参数修改值是否正确！"), texts.Single());
            Assert.Contains("P1-02", texts.Single());
            Assert.False(WritePrompt.Instance.Visible);
            Assert.Equal(before, Read(0, "P1-02"));
            Assert.True(Main.ReadFlag);
            // The unticked edit is not lost: it stays in ModifiedParas with its value.
            Assert.Contains(ServoProject.BackgroundProject.ModifiedParas[0], p => p.SerialNumber == "P1-06" && p.Value == 150);

            // The next Write opens the window afresh: both edits still to write, both ticked.
            var rows = new List<string>();
            Run(() => Click(ParameterForm.Instance, "btnWrite"), inspect: prompt =>
                rows.AddRange(Field<DataGridView>(prompt, "DG").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value + " " + r.Cells[0].Value)));
            Assert.Equal(new[] { "P1-02 True", "P1-06 True" }, rows);
        }

        [Fact]
        public void AParameterListedTwiceIsWrittenAndReadOnce()
        {
            // Duplicates go straight to ServoComm, and each copy must still get its value on read.
            ServoComm.Write(0, new List<ServoParaVal> { new ServoParaVal("P1-02", 260), new ServoParaVal("P1-02", 260), new ServoParaVal("P1-06", 120) });

            var read = ServoComm.Read(0, new List<ServoParaVal> { new ServoParaVal("P1-02", 0), new ServoParaVal("P1-02", 0), new ServoParaVal("P1-06", 0) });

            Assert.Equal(new[] { 260, 260, 120 }, read.Select(p => p.Value));
        }

        [Fact]
        public void WhileTheAxisRunsAParameterSetOnlyWhenStoppedIsGreyedAndSkipped()
        {
            Edit(0, "P1-00", 1);
            Edit(0, "P1-02", 200);
            // The drive command sets the run state. The loop pumps messages for up to 3 s until
            // polling reports the axis running.
            Send("set 0x2105 1");
            for (int i = 0; i < 60 && !ServoProject.ServoState[0]; i++)
            {
                Thread.Sleep(50);
                Application.DoEvents();
            }
            Assert.True(ServoProject.ServoState[0]);

            var rows = new Dictionary<string, DataGridViewCell>();
            bool hint = false;
            Run(() => Click(ParameterForm.Instance, "btnWrite"), inspect: prompt =>
            {
                var grid = Field<DataGridView>(prompt, "DG");
                // Select all off and on again leaves the greyed row unticked.
                var header = ((DataGridViewCheckBoxColumnEx)grid.Columns[0]).HeaderCellEx;
                // Toggling select-all twice must not tick a read-only row.
                header.ToggleAll();
                header.ToggleAll();
                foreach (DataGridViewRow row in grid.Rows)
                    rows[(string)row.Cells[2].Value] = row.Cells[0];
                hint = Field<Label>(prompt, "label1").Visible;
            });

            // While running, P1-00 is greyed, read-only and unticked and the hint label shows.
            // Only P1-02 is written, and P1-00 stays pending.
            Assert.True(rows["P1-00"].ReadOnly);
            Assert.Equal(Color.Gray, rows["P1-00"].Style.BackColor);
            Assert.False((bool)rows["P1-00"].Value);
            Assert.True((bool)rows["P1-02"].Value);
            Assert.True(hint);
            Assert.Equal(0, Read(0, "P1-00"));
            Assert.Equal(200, Read(0, "P1-02"));
            Assert.Contains(ServoProject.BackgroundProject.ModifiedParas[0], p => p.SerialNumber == "P1-00");

            // Stopped, the same dialog offers it again, without the hint, and writes it.
            Send("set 0x2105 0");
            // Waits up to 3 s for polling to report the stop.
            for (int i = 0; i < 60 && ServoProject.ServoState[0]; i++)
            {
                Thread.Sleep(50);
                Application.DoEvents();
            }
            Run(() => Click(ParameterForm.Instance, "btnWrite"), inspect: prompt => hint = Field<Label>(prompt, "label1").Visible);
            Assert.False(hint);
            Assert.Equal(1, Read(0, "P1-00"));
        }

        [Fact]
        public void ANewStationAddressAndBaudRateMoveThePort()
        {
            Edit(0, "P7-10", 3);
            Edit(0, "P7-11.0～1", 8);

            // Station 3 and baud code 8 are written together, and the port follows: Zh[0] holds 3
            // and the rate becomes 57600. The read over the moved port shows the drive answers
            // there.
            Assert.Equal(new[] { Lang.Tr("参数写入成功！") }, Run(() => Click(ParameterForm.Instance, "btnWrite")));

            Assert.Equal(3, SerialComm.Zh[0]);
            Assert.Equal(57600, ServoProject.SerialPort.BaudRate);
            Assert.Equal(3, Read(0, "P7-10"));

            // And back, so that the next connect finds station 1.
            Edit(0, "P7-10", 1);
            // Code 9 gives 115200.
            Edit(0, "P7-11.0～1", 9);
            Run(() => Click(ParameterForm.Instance, "btnWrite"));
            Assert.Equal(1, SerialComm.Zh[0]);
            Assert.Equal(115200, ServoProject.SerialPort.BaudRate);
            Assert.Equal(1, Read(0, "P7-10"));
        }

        [Fact]
        public void DownloadWritesTheValuesOfTheFile()
        {
            // The file is saved before the edit, so P1-06 is stored as 100, the value the download
            // must bring back.
            string path = SaveSvo(data => { });
            Edit(0, "P1-06", 150);
            Run(() => Click(ParameterForm.Instance, "btnWrite"));
            Assert.Equal(150, Read(0, "P1-06"));

            // With true, OpenFileSvo writes the file's values to the drive and shows the success
            // message.
            var texts = Run(() => Invoke(Main, "OpenFileSvo", path, true));

            Assert.Equal(new[] { Lang.Tr("参数写入成功！") }, texts);
            Assert.Equal(100, Read(0, "P1-06"));
            File.Delete(path);
        }

        [Fact]
        public void DownloadOfAnotherModelsFileIsRefused()
        {
            Send("set " + Address("P1-06") + " 150");
            string path = SaveSvo(data =>
            {
                // Model, axis count, series number and version are set to another model's, so the
                // file no longer matches the connected drive.
                data.SevroSerial = "DM5F-20P4-PTA";
                data.ServoSerialNum = 2;
                data.ServoSerialNo = 51;
                data.FileVersion = "3790";
            });

            var texts = Run(() => Invoke(Main, "OpenFileSvo", path, true));

            // The refusal text ends with a newline, and the drive keeps 150.
            Assert.Equal(new[] { Lang.Tr("本次打开工程的驱动器型号与此时连接的型号不同") + "\n" }, texts);
            Assert.Equal(150, Read(0, "P1-06"));
            File.Delete(path);
        }

        /// <summary>The parameter view's Save file (Project.SaveFile) without its dialog.</summary>
        private static string SaveSvo(Action<SaveSevroPgroupData> change)
        {
            var project = ServoProject.BackgroundProject;
            var data = project.SData;
            // SetGroupVals refreshes the data from the groups, and Ver records the axis type in
            // the saved file.
            data.SetGroupVals(project.PgroupInfo, project.UgroupInfo, project.CanOpenConfigInfo);
            data.Ver = (int)ServoProject.ServoAxisType;
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".svo");
            change(data);
            XMLFile.Write(data, path);
            return path;
        }
    }

    public class TwoAxisWriteTests : WriteTestsBase
    {
        public TwoAxisWriteTests() : base("DM5F-20P4-PTA")
        {
        }

        [Fact]
        public void RestoreBringsTheDefaultsBackOnTheChosenStationOnly()
        {
            // One drive command sets P1-02 to 250 on both axes, as the reads show.
            Send("set " + Address("P1-02") + " 250");
            Assert.Equal(250, Read(1, "P1-02"));

            // Picker row 1 is ticked, so only axis 1 returns to its default of 300.
            var texts = Run(() => Click(ParameterForm.Instance, "btnRestore"), new[] { 1 });

            // Only the text before the first carriage return is compared.
            Assert.Equal(Lang.Tr("恢复出厂设置成功！"), texts.Last().Split('\r')[0]);
            Assert.Equal(250, Read(0, "P1-02"));
            Assert.Equal(300, Read(1, "P1-02"));
            // The port follows the defaults written: 115200, 1 stop bit, no parity.
            Assert.Equal(System.IO.Ports.Parity.None, ServoProject.SerialPort.Parity);
            Assert.Equal(System.IO.Ports.StopBits.One, ServoProject.SerialPort.StopBits);
        }

        [Fact]
        public void ClearingTheMultiTurnCountActsOnTheChosenAxisOnly()
        {
            // The same values apply to both axes: words 0x1234 and 5 make position 0x51234, and
            // clearing leaves 0x51234 & 0x1FFFF = 0x11234 on axis 1.
            Send("set " + Address("U3-07") + " 17", "set 0x1039 0x1234", "set 0x103A 5");
            long before = Position(0);

            var texts = Run(() => Menu("tsmiPosClear"), new[] { 1 });

            Assert.Equal(Lang.Tr("清除多圈圈数成功。"), texts.Last());
            Assert.Equal(before, Position(0));
            // The turns above the encoder's 17 single-turn bits go.
            Assert.Equal(before & 0x1FFFF, Position(1));
        }

        [Fact]
        public void ZeroCalibrationActsOnTheChosenAxisOnly()
        {
            // With the position set on both axes, calibrating station 0 zeroes axis 0 and leaves
            // axis 1 as it was.
            Send("set 0x1039 0x1234");
            long before = Position(1);

            var texts = Run(() => Menu("tsmiZeroCalibration"), new[] { 0 });

            Assert.Equal(Lang.Tr("零点标定成功。"), texts.Last());
            Assert.Equal(0, Position(0));
            Assert.Equal(before, Position(1));
        }
    }
}
