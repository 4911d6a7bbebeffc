/*
 * Drives the offline project workflow through the real main window and parameter view, as a user
 * would. Each test creates, edits, saves, closes and opens projects by clicking menu items, while
 * Answer responds to every dialog that opens. The constructor captures the global ServoProject
 * axis type and data. Dispose closes the project and puts that captured state back, so a test that
 * replaces the shared static state does not affect the next one. Helpers read private fields by
 * reflection: Menu and ViewMenu find menu items, Grids returns the per-axis grids of the single
 * ParameterForm instance, and Row and Value read a parameter's displayed cell. Each test writes
 * its files into its own temporary folder, which is removed at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Servo;
using Servo.ParametersConfiguration;
using Utility.ServoDataStructure;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The offline project jobs of issue 4 (File menu and parameter view), run from the program's
    /// start as a user would: dialogs are answered, cells edited and menu items clicked.
    /// </summary>
    public class ProjectTests : IDisposable
    {
        /// <summary>
        /// A new GUID for each test instance keeps the folders of different tests and runs apart;
        /// Dispose deletes the folder with everything in it.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "project-test-" + Guid.NewGuid().ToString("N"));
        private readonly MainForm _main;
        /// <summary>
        /// Several tests assign ServoProject.ServoAxisType and ServoDatas directly, so both are
        /// captured here and restored in Dispose.
        /// </summary>
        private readonly AxisType _axisType;
        private readonly ServoDatas _datas;

        public ProjectTests()
        {
            // The main window is needed later: Menu searches its menu strip, and the firmware
            // assertions read its status label.
            _main = ProgramStart.ShowMainForm();
            _axisType = ServoProject.ServoAxisType;
            _datas = ServoProject.ServoDatas;
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            // Closing runs under Answer, so any question the close raises is declined and any
            // message is dismissed rather than left open.
            Answer(() => Menu("tsmiClose").PerformClick());
            ServoProject.ServoAxisType = _axisType;
            ServoProject.ServoDatas = _datas;
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Each row gives a series to pick, the model string that series yields, the axis count
        /// (one grid per axis) and the expected default of P0-33 on every axis.
        /// </summary>
        [Theory]
        [InlineData("TDL1", "DS5L1-20P7-PTA", 1, "0002")]
        [InlineData("TDF", "DM5F-20P4-PTA", 2, "0001")]
        public void NewProject_OfEachModel_ListsItsDefaults(string series, string model, int axes, string motorCode)
        {
            New(series);

            Assert.Equal(model, ServoProject.BackgroundProject.SData.SevroSerial);
            // The firmware status label must end with the version that a new project of these
            // series uses.
            Assert.EndsWith("3790", Field<ToolStripStatusLabel>(_main, "tsslblFirm").Text);
            Assert.Equal(axes, Grids().Count);
            Assert.All(Grids(), dg =>
            {
                Assert.Equal(motorCode, Value(dg, "P0-33"));
                Assert.Equal("200", Value(dg, "P3-18"));
                foreach (DataGridViewRow row in dg.Rows)
                {
                    var item = (RealParaItem)row.Tag;
                    // Only rows whose serial starts with 'P' are compared with their defaults.
                    // Shown gives the option name when the default matches an option, and the
                    // formatted number otherwise.
                    if (item.SerialNumber[0] == 'P')
                        Assert.Equal(Shown(item, item.DefaultValue), row.Cells[2].Value);
                }
            });
        }

        [Fact]
        public void EditedValue_SurvivesSaveCloseAndOpenOfASpro()
        {
            New("TDF");
            // Only the second axis is edited, so after reopening, the first axis must still show
            // its default "1" while the second shows "5".
            Edit(Grids()[1], "P0-13", "5");
            var file = Save("tsmiSave", "a.spro");
            Answer(() => Menu("tsmiClose").PerformClick());
            // Close clears the project's file name, so the Open below really reloads from disk.
            Assert.Null(ServoProject.BackgroundProject.AllParaFileName);

            Answer(() => Menu("tsmiOpen").PerformClick(), path: file);

            Assert.Equal("DM5F-20P4-PTA", ServoProject.BackgroundProject.SData.SevroSerial);
            Assert.Equal("1", Value(Grids()[0], "P0-13"));
            Assert.Equal("5", Value(Grids()[1], "P0-13"));
        }

        [Fact]
        public void ASproOfFirmware3770_OpensWithThatFirmwaresLibrary()
        {
            // As saved online with a 3770 drive: File > New lists this series from 3790 on only.
            var lib = new AllParameter();
            // The library is built for firmware 3770 with the same series numbers that are written
            // into the saved data below, so the file names a library other than the one File > New
            // would use.
            lib.ReadAllParaXml(ServoProject.FileCheck(57, 49, "DS5L1-20P7-PTA", "3770"));
            var values = lib.GetServoParaVal(0, 1, "P");
            values.Single(p => p.SerialNumber == "P0-13").Value = 3;
            var data = new ServoDatas { PgroupData = new SaveSevroPgroupData { SevroSerial = "DS5L1-20P7-PTA", ServoSerialNum = 57, ServoSerialNo = 49, FileVersion = "3770" } };
            var none = new Dictionary<int, List<ServoParaVal>>();
            // Only axis 0 gets values; both other group dictionaries are empty.
            data.PgroupData.SetGroupVals(new Dictionary<int, List<ServoParaVal>> { { 0, values } }, none, none);
            // This is set before SaveFile; Dispose restores the original axis type afterwards.
            ServoProject.ServoAxisType = AxisType.Single;
            var file = Path.Combine(_dir, "a.spro");
            data.SaveFile(file);

            Answer(() => Menu("tsmiOpen").PerformClick(), path: file);

            // Opening must load the library of the firmware the file names (3770), and the status
            // bar must follow it.
            Assert.Equal("3770", ServoProject.BackgroundProject.AllParas.FileVersion);
            Assert.EndsWith("3770", Field<ToolStripStatusLabel>(_main, "tsslblFirm").Text);
            Assert.Equal("3", Value(Grids()[0], "P0-13"));
        }

        [Fact]
        public void AnEditAfterCloseIsStillRecorded_AndSaved()
        {
            New("TDL1");
            var file = Save("tsmiSave", "a.spro");
            Answer(() => Menu("tsmiClose").PerformClick());
            Answer(() => Menu("tsmiOpen").PerformClick(), path: file);

            // Closing leaves an empty drive snapshot behind; the edit is compared with the file.
            Edit(Grids()[0], "P0-14", "7");
            // ModifiedParas is keyed by axis index, and the edit is recorded as the integer 7, not
            // as the cell text.
            Assert.Equal(7, ServoProject.BackgroundProject.ModifiedParas[0].Single(p => p.SerialNumber == "P0-14").Value);
            file = Save("tsmiSave", "b.spro");
            Answer(() => Menu("tsmiOpen").PerformClick(), path: file);
            Assert.Equal("7", Value(Grids()[0], "P0-14"));
        }

        [Fact]
        public void ASingleAxisProject_SavesAfterATwoAxisOneWasOpened()
        {
            New("TDF");
            Answer(() => Menu("tsmiOpen").PerformClick(), path: Save("tsmiSave", "a.spro"));
            New("TDL1");

            // An empty list means the save raised no message box at all.
            Assert.Empty(Answer(() => Menu("tsmiSave").PerformClick(), path: Path.Combine(_dir, "b.spro")));
            Answer(() => Menu("tsmiOpen").PerformClick(), path: Path.Combine(_dir, "b.spro"));
            Assert.Equal("DS5L1-20P7-PTA", ServoProject.BackgroundProject.SData.SevroSerial);
        }

        [Fact]
        public void TheSvoOfferedBeforeANewProject_KeepsItsOwnAxisCount()
        {
            New("TDL1");
            Edit(Grids()[0], "P0-13", "5");
            var svo = Path.Combine(_dir, "a.svo");
            // New is clicked while an edit is unsaved: yes accepts the question, the file dialog
            // gets the .svo path, and the series dialog gets TDF. The one-axis values therefore go
            // to a.svo before the two-axis project replaces them.
            Answer(() => Menu("tsmiNew").PerformClick(), "TDF", svo, true);
            Assert.Equal(2, Grids().Count);

            Answer(() => Menu("tsmiOpen").PerformClick(), path: svo);

            // Reopening the .svo gives one grid again, even though a two-axis project was shown.
            Assert.Single(Grids());
            Assert.Equal("5", Value(Grids()[0], "P0-13"));
        }

        [Fact]
        public void ATwoAxisProject_IsNewAfterAOneAxisDriveWasOnline()
        {
            var saved = new SavedConnection();
            var drive = new StandInDrive("DS5L1-20P7-PTA");
            try
            {
                // The parameters are read from a one-axis drive, and the project data is then
                // pointed at the drive's data, as the parameter view does.
                DriveTests.ConnectAndRead(drive.Port);
                // As the parameter view shows the drive: its motor type names one motor.
                ServoProject.ServoDatas.PgroupData = ServoProject.BackgroundProject.SData;
            }
            finally
            {
                // Restore runs in finally, so the connection state captured at the start of the
                // test comes back even when reading fails.
                saved.Restore(drive);
            }

            New("TDF");
            Assert.Equal(2, Grids().Count);
            // Both axes of the new project keep the series default motor code rather than the one
            // the drive reported.
            Assert.All(Grids(), dg => Assert.Equal("0001", Value(dg, "P0-33")));
        }

        [Fact]
        public void ExportedSvo_OpensWithItsValues()
        {
            New("TDL1");
            Edit(Grids()[0], "P0-13", "5");
            Answer(() => Menu("tsmiOpen").PerformClick(), path: Save("tsmiSave", "a.spro"));
            // A null menu selects the parameter view's own save item instead of File > Save.
            var svo = Save(null, "a.svo");

            New("TDF");
            // Opening the .svo from the view while a two-axis project is shown must replace it
            // with the file's single-axis model.
            Answer(() => ViewMenu("打开文件ToolStripMenuItem").PerformClick(), path: svo);

            Assert.Equal("DS5L1-20P7-PTA", ServoProject.BackgroundProject.SData.SevroSerial);
            Assert.Single(Grids());
            Assert.Equal("5", Value(Grids()[0], "P0-13"));
        }

        [Fact]
        public void TheViewsSaveFile_HoldsTheEditsNotYetWritten()
        {
            New("TDF");
            Edit(Grids()[0], "P0-13", "1234");
            Edit(Grids()[1], "P0-82", "200");
            var svo = Save(null, "a.svo");
            // Both edits, one on each axis, are still pending in ModifiedParas after the view's
            // save: 1 + 1 = 2 entries summed over the axes.
            Assert.Equal(2, ServoProject.BackgroundProject.ModifiedParas.Sum(p => p.Value.Count));

            Answer(() => ViewMenu("打开文件ToolStripMenuItem").PerformClick(), path: svo);

            // Each unedited value shows its default: "1" for P0-13 on axis 1, and "120" for P0-82
            // on axis 0.
            Assert.Equal(new[] { "1234", "1" }, Grids().Select(dg => Value(dg, "P0-13")));
            Assert.Equal(new[] { "120", "200" }, Grids().Select(dg => Value(dg, "P0-82")));
        }

        [Fact]
        public void OutOfRangeValue_IsRefusedWithTheCodesMessage()
        {
            New("TDL1");

            // 40000 lies outside the parameter's range. The edit is refused with a single message,
            // the cell keeps "1", and nothing is recorded as modified.
            var messages = Edit(Grids()[0], "P0-13", "40000");

            Assert.Equal(Lang.Tr("设置值超出范围！！！"), messages.Single());
            Assert.Equal("1", Value(Grids()[0], "P0-13"));
            Assert.DoesNotContain(ServoProject.BackgroundProject.ModifiedParas.SelectMany(p => p.Value), p => p.SerialNumber == "P0-13");
        }

        [Fact]
        public void SavingIntoAFolderWithASpace_IsRefused_WhileSpacesAreDroppedFromTheFileName()
        {
            New("TDL1");
            var folder = Path.Combine(_dir, "a b");
            Directory.CreateDirectory(folder);

            // A space in the folder name refuses the save with one message, and no file is written
            // into that folder.
            var messages = Answer(() => Menu("tsmiSave").PerformClick(), path: Path.Combine(folder, "c.spro"));

            Assert.Equal(new[] { Lang.Tr("文件名或保存路径中包含空格，无法保存工程！！！") }, messages);
            Assert.Empty(Directory.GetFiles(folder));
            // A space in the file name itself is dropped instead: "c d.spro" is saved as
            // "cd.spro".
            Answer(() => Menu("tsmiSave").PerformClick(), path: Path.Combine(_dir, "c d.spro"));
            Assert.True(File.Exists(Path.Combine(_dir, "cd.spro")));
        }

        [Fact]
        public void TheClosedParameterView_LeavesTheMouseWheelToOtherWindows()
        {
            New("TDL1");
            Answer(() => Menu("tsmiClose").PerformClick());

            // 0x020A is the Windows mouse-wheel message. Application.FilterMessage returns true
            // only if a registered filter consumed the message, so false shows that the closed
            // view no longer keeps a filter that takes the wheel.
            var wheel = Message.Create(IntPtr.Zero, 0x020A, IntPtr.Zero, IntPtr.Zero);
            Assert.False(Application.FilterMessage(ref wheel));
        }

        [Fact]
        public void Search_FindsAParameterByName_ThenTheNextOne()
        {
            New("TDL1");
            var box = Field<TextBox>(ParameterForm.Instance, "txtBoxSelect");
            box.Text = "gear";
            var found = new List<string>();
            for (int i = 0; i < 2; i++)
            {
                // OnKeyUp is protected, so it is invoked by reflection to simulate Return. Each
                // Return moves the grid's current row to the next parameter that matches the text.
                typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { new KeyEventArgs(Keys.Return) });
                found.Add(((RealParaItem)Grids()[0].CurrentRow.Tag).SerialNumber);
            }

            Assert.Equal(new[] { "P0-13", "P0-14" }, found);
        }

        /// <summary>File > New with the series picked and its first model and version.</summary>
        private void New(string series)
        {
            Answer(() => Menu("tsmiNew").PerformClick(), series);
            // The numeric ServoSerialNum is cast to the ServoModel enum, and its name is converted
            // by DomesticConversionToOverseas. The result must equal the series that was picked.
            Assert.Equal(series, ServoSeriesForm.DomesticConversionToOverseas(((DeviceInfo.ServoModel)ServoProject.BackgroundProject.SData.ServoSerialNum).ToString()));
        }

        /// <summary>File > Save (menu), or the view's Save file (null), to a new file.</summary>
        private string Save(string menu, string name)
        {
            var path = Path.Combine(_dir, name);
            // The save dialog receives the path, and the file must exist afterwards, so a refused
            // save fails here rather than later.
            Answer(() => (menu == null ? ViewMenu("保存文件ToolStripMenuItem") : Menu(menu)).PerformClick(), path: path);
            Assert.True(File.Exists(path));
            return path;
        }

        /// <summary>Types text into the value cell of the parameter and leaves the cell.</summary>
        private static List<string> Edit(DataGridViewE dg, string serial, string text)
        {
            return Answer(() =>
            {
                // Column 2 holds the value; the edit is typed into the editing control as a user
                // would type it.
                dg.CurrentCell = Row(dg, serial).Cells[2];
                dg.BeginEdit(true);
                dg.EditingControl.Text = text;
                // EndEdit commits the text and triggers validation; Answer captures any message
                // box this opens and returns its text.
                dg.EndEdit();
            });
        }

        /// <summary>
        /// Runs action, answering what it opens: the model dialog picks series, a file dialog takes
        /// path, a question is accepted when yes (else declined) and a message closed. Returns the
        /// messages' texts.
        /// </summary>
        private static List<string> Answer(Action action, string series = null, string path = null, bool yes = false)
        {
            var texts = new List<string>();
            // Dialogs.Answer runs the action and hands each form it opens to this callback, which
            // must answer or close it.
            Dialogs.Answer(action, f =>
            {
                if (f is ServoSeriesForm)
                {
                    // The series is selected by its item text, so it must match an entry of the
                    // list exactly.
                    Field<ListBox>(f, "listBox1").SelectedItem = series;
                    Field<Button>(f, "btnOK").PerformClick();
                }
                else if (Dialogs.IsFileDialog(f))
                {
                    Dialogs.PickFile(f, path);
                }
                else
                {
                    texts.Add(Dialogs.Text(f));
                    // yes maps to OK and otherwise to Cancel, so by default every question is
                    // declined.
                    f.DialogResult = yes ? DialogResult.OK : DialogResult.Cancel;
                }
            });
            return texts;
        }

        private ToolStripMenuItem Menu(string name)
        {
            // Only items one level below the top menus are searched, which is where the File items
            // sit.
            return (ToolStripMenuItem)Field<MenuStrip>(_main, "menuStrip1").Items.Cast<ToolStripMenuItem>()
                .SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).First(i => i.Name == name);
        }

        private static ToolStripMenuItem ViewMenu(string name)
        {
            return Field<ToolStripMenuItem>(ParameterForm.Instance, name);
        }

        private static List<DataGridViewE> Grids()
        {
            return Field<List<DataGridViewE>>(ParameterForm.Instance, "_dataGridViewEs");
        }

        private static DataGridViewRow Row(DataGridViewE dg, string serial)
        {
            return dg.Rows.Cast<DataGridViewRow>().First(r => ((RealParaItem)r.Tag).SerialNumber == serial);
        }

        private static string Value(DataGridViewE dg, string serial)
        {
            return (string)Row(dg, serial).Cells[2].Value;
        }

        /// <summary>An option's text, or the value in the parameter's format.</summary>
        private static string Shown(RealParaItem item, int value)
        {
            // When the value matches an option, that option's name is the cell text; Find returns
            // null when nothing matches.
            var option = item.Items.Find(o => o.Value == value);
            return option != null ? option.Name : item.GetValue(value);
        }

        private static T Field<T>(object owner, string name)
        {
            // The search walks up the base types because GetField does not return private fields
            // that a base class declares.
            for (var t = owner.GetType(); t != null; t = t.BaseType)
            {
                var field = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null) return (T)field.GetValue(owner);
            }
            // The missing field is reported by the owner's type name, so a renamed control fails
            // with a clear exception.
            throw new MissingFieldException(owner.GetType().Name, name);
        }
    }
}
