/*
 * Runs the network debugging jobs through DllFunc against a network master with drives 1001 and
 * 1002 (one axis) and 1003 (two axes). The static constructor reads lib.xlib and its series list
 * once and installs the hooks on ServoNetworkDebugComm. Each test scans with a new NetworkManager;
 * xUnit then calls Dispose, which rescans, restores every axis to factory values and closes the
 * master, so every test starts from the same drive values. Tests that need the UI show the forms,
 * reach private fields and handlers by reflection, and route every dialog through Answer so that
 * no modal window blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using ServoNetworkDebug;
using ServoNetworkDebug.Communication;
using ServoNetworkDebug.Other;
using ServoNetworkDebug.ParameterConfig;
using ServoNetworkDebug.QuickAdjusting;
using ServoNetworkDebug.TrialRun;
using Utility.ServoDataStructure;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The network jobs (issue 18) against the stand-in network master (stubs/netmaster) and its
    /// drives 1001, 1002 (DS5L1, one axis) and 1003 (DM5F, two axes). Every test leaves the drives
    /// at their factory values.
    /// </summary>
    public class NetworkTests : IDisposable
    {
        /// <summary>
        /// Looks for lib.xlib next to the test assembly first, then in the debug output folder
        /// three levels up. The archive stays open for the life of the process because GetZipFile
        /// hands out the same instance. Setting DomesticConversionToOverseas2 to identity keeps
        /// parameter names as stored, so they compare directly.
        /// </summary>
        static NetworkTests()
        {
            // As NetworkDebugConfig.InitComm wires the module: lib.xlib and its series list.
            string dir = Path.GetDirectoryName(typeof(NetworkTests).Assembly.Location);
            string lib = Path.Combine(dir, "lib.xlib");
            if (!File.Exists(lib))
            {
                lib = Path.Combine(dir, "..", "..", "..", "Servo", "bin", "Debug", "lib.xlib");
            }
            Ionic.Utils.Zip.ZipFile zip = new Ionic.Utils.Zip.ZipFile(lib);
            List<ServoSerial> serials;
            using (MemoryStream stream = new MemoryStream())
            {
                zip.Extract("ServoSerial.xml", stream);
                // Extract leaves the stream positioned at its end, so it is rewound before
                // deserialising.
                stream.Position = 0;
                serials = (List<ServoSerial>)new XmlSerializer(typeof(List<ServoSerial>)).Deserialize(stream);
            }
            ServoNetworkDebugComm.GetServoSerial = () => serials;
            ServoNetworkDebugComm.GetZipFile = () => zip;
            ServoNetworkDebugComm.GetIcon = () => System.Drawing.SystemIcons.Application;
            Utility.InteractiveInterface.DomesticConversionToOverseas2 = name => name;
        }

        /// <summary>
        /// Each call builds a separate manager, so reading through a new Scan shows what the drive
        /// holds rather than values cached in another manager.
        /// </summary>
        private static NetworkManager Scan()
        {
            NetworkManager manager = new NetworkManager();
            Assert.True(manager.Scan());
            return manager;
        }

        /// <summary>
        /// xUnit makes a new instance for each test and disposes it afterwards. A fresh scan covers
        /// drives changed through any manager the test used, and ec_close releases the master so
        /// the next Scan reopens it.
        /// </summary>
        public void Dispose()
        {
            foreach (var servo in Scan().ServoList.Values)
            {
                servo.AxisList.ForEach(axis => Assert.Equal(ErrorCode.Success, servo.Restore(axis)));
            }
            DllFunc.ec_close();
        }

        [Fact]
        public void ScanListsTheDrivesWithTheirStateAndFactoryValues()
        {
            NetworkManager manager = Scan();
            Assert.Equal(new ushort[] { 1001, 1002, 1003 }, manager.ServoList.Keys);
            Assert.Equal("DM5F-20P4-PTA", manager.ServoList[1003].Info.Servotype);
            Assert.Equal(new byte[] { 0, 1 }, manager.ServoList[1003].AxisList);
            Assert.Equal("3770", manager.ServoList[1001].Info.Firmversion);
            Assert.All(manager.ServoList.Values, s => Assert.Equal(ServoStatus.Idle, s.ServoState[0]));
            Assert.Equal(2, manager.ServoList[1002].GetValue(0, "P0-03"));

            TreeView tree = new TreeView();
            manager.InitSlaveList(tree);
            Assert.Equal(new object[] { (ushort)1001, (ushort)1002, (ushort)1003 }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Tag));
            Assert.Equal(manager.ServoList[1003].SlaveName, tree.Nodes[0].Nodes[2].Text);
        }

        [Fact]
        public void WrittenParametersReadBackFromTheDrive()
        {
            var servo = Scan().ServoList[1003];
            // Writes three name forms: a whole parameter, a single bit (.2), and a range over two
            // registers whose value, 123456, is wider than 16 bits. ChangedCount counts the
            // pending writes, WriteChanged returns "" on success, and the count then drops to 0.
            servo.SetValue(1, "P0-61", 55);
            servo.SetValue(1, "P7-11.2", 0);
            servo.SetValue(1, "P0-92～P0-93", 123456);
            Assert.Equal(3, servo.ChangedCount);
            Assert.Equal("", servo.WriteChanged());
            Assert.Equal(0, servo.ChangedCount);

            var again = Scan().ServoList[1003];
            Assert.Equal(55, again.GetValue(1, "P0-61"));
            Assert.Equal(0, again.GetValue(1, "P7-11.2"));
            // Another field of P7-11 still reads 9 after the single-bit write.
            Assert.Equal(9, again.GetValue(1, "P7-11.0～1"));
            Assert.Equal(123456, again.GetValue(1, "P0-92～P0-93"));
            // Axis 0 keeps its factory 30, so each write reached only axis 1.
            Assert.Equal(30, again.GetValue(0, "P0-61"));
        }

        [Fact]
        public void ReadFetchesTheSelectedDrives()
        {
            NetworkManager manager = Scan();
            // Writes through a separate manager, so manager still holds the old value until the
            // read job fetches it.
            var other = Scan().ServoList[1001];
            other.SetValue(0, "P0-61", 40);
            Assert.Equal("", other.WriteChanged());

            // Selects which drives the read job covers.
            manager._SelectedSlave = new List<ushort> { 1001 };
            using (ProgressForm form = new ProgressForm(manager, ProgressType.ReadData))
            {
                Assert.Equal(DialogResult.OK, form.ShowDialog());
            }
            Assert.Equal(40, manager.ServoList[1001].GetValue(0, "P0-61"));
            Assert.False(manager.IsCancelAndRestore);

            // Read with the choice of drives cancelled: the state polling goes on.
            using (NetworkConfigForm form = ShowNetwork(manager))
            {
                // The drive-selection form is closed without choosing drives; the state-polling
                // timer must stay enabled afterwards.
                Answer(() => Invoke(form, "tsbtnRead_Click", null, null), f => f.Close());
                Assert.True(Field<Timer>(form, "tmrServoState").Enabled);
                form.Close();
            }
        }

        [Fact]
        public void RestoreBringsBackTheFactoryValues()
        {
            var servo = Scan().ServoList[1002];
            servo.SetValue(0, "P0-61", 66);
            Assert.Equal("", servo.WriteChanged());
            Assert.Equal(ErrorCode.Success, servo.Restore(0));
            Assert.Equal(30, Scan().ServoList[1002].GetValue(0, "P0-61"));
        }

        [Fact]
        public void TheSearchBoxSelectsAParameterBySerialOrName()
        {
            using (NetworkConfigForm form = ShowNetwork(Scan()))
            {
                TreeView tree = Field<TreeView>(form, "tvwSlaveInfo");
                tree.SelectedNode = tree.Nodes[0].Nodes[0];                           // 1001
                ToolStripTextBox box = Field<ToolStripTextBox>(form, "tstxtSearch");
                // Checks the width of the search box and that it lies fully inside its tool strip.
                Assert.Equal(120, box.Width);
                Assert.True(box.Owner.ClientRectangle.Contains(box.Bounds));
                DataGridView grid = Descendants(Field<Dictionary<ushort, ParameterConfigControl>>(form, "_dicParam")[1001]).OfType<DataGridView>().Single();
                // Names show in the current language; a text that matches nothing leaves the row.
                foreach (var search in new[] { new[] { "P7-10", "P7-10" }, new[] { Lang.Tr("使能方式"), "P0-03" }, new[] { "no such", "P0-03" } })
                {
                    box.Text = search[0];
                    // OnKeyUp is protected on the hosted text box, so it is called by reflection
                    // with Return to start the search.
                    List<string> texts = Answer(() => Invoke(box.Control, "OnKeyUp", new KeyEventArgs(Keys.Return)), null);
                    Assert.Equal(search[0] == "no such" ? new[] { Lang.Tr("未找到该参数！") } : new string[0], texts);
                    Assert.Equal(search[1], grid.CurrentRow.Cells[0].Value);
                }
                form.Close();
            }
        }

        [Fact]
        public void TheParameterGridRefusesAGearRatioNumeratorThatIsAMultipleOf10000()
        {
            using (NetworkConfigForm form = ShowNetwork(Scan()))
            {
                // The first drive's P0 group is shown.
                DataGridView grid = Descendants(Field<Dictionary<ushort, ParameterConfigControl>>(form, "_dicParam")[1001]).OfType<DataGridView>().Single();
                // Cells[2] is the value column; Single throws unless exactly one row has that
                // name.
                DataGridViewCell cell = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "P0-92～P0-93").Cells[2];
                grid.CurrentCell = cell;
                grid.BeginEdit(true);
                grid.EditingControl.Text = "20000";

                // EndEdit returns false when validation rejects 20000. CancelEdit then drops the
                // pending text so closing the form saves nothing.
                Assert.False(grid.EndEdit());
                Assert.Equal(Lang.Tr("设置值不能够设置为10000的倍数"), cell.ErrorText);
                grid.CancelEdit();
                form.Close();
            }
        }

        private static IEnumerable<Control> Descendants(Control control)
        {
            // Depth-first: each child comes before its own descendants.
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        [Fact]
        public void SavedFileOpensOnTheNetworkWithItsValues()
        {
            string file = Path.GetTempFileName();
            NetworkManager manager = Scan();
            manager.ServoList[1002].SetValue(0, "P0-61", 77);
            manager.FilePath = file;
            manager.Save(true);

            string message;
            NetworkManager opened = Scan();
            // The file is opened on a new scan. The saved 77 shows, and IsChanged is true because
            // the drive still holds its factory value.
            Assert.True(opened.Open(out message, file, null));
            Assert.Equal(77, opened.ServoList[1002].GetValue(0, "P0-61"));
            Assert.True(opened.ServoList[1002].IsChanged(0, "P0-61"));
            File.Delete(file);
        }

        [Fact]
        public void OfflineConfigurationEditsASavedFileWithoutTheNetwork()
        {
            string file = Path.GetTempFileName();
            NetworkManager online = Scan();
            online.FilePath = file;
            online.Save(true);
            // Closing the master leaves no network, so Open builds the drive list, axes included,
            // from the file alone.
            DllFunc.ec_close();

            string message;
            NetworkManager offline = new NetworkManager();
            Assert.True(offline.Open(out message, file, null));
            Assert.Equal(new byte[] { 0, 1 }, offline.ServoList[1003].AxisList);
            offline.ServoList[1003].SetValue(1, "P0-61", 88);
            offline.Save(true);

            NetworkManager reopened = new NetworkManager();
            Assert.True(reopened.Open(out message, file, null));
            Assert.Equal(88, reopened.ServoList[1003].GetValue(1, "P0-61"));
            // Only the edited axis changed in the file; axis 0 keeps 30.
            Assert.Equal(30, reopened.ServoList[1003].GetValue(0, "P0-61"));
            File.Delete(file);
        }

        [Fact]
        public void EepromImageIsWrittenIntoTheDrive()
        {
            NetworkManager manager = Scan();
            manager.UpdateEepromInfo.Slave = manager.SlaveInfoList[1002].SlaveStationNo;
            // 4096 bytes counting 0 to 255 and repeating. The read buffer is larger, and
            // ec_eeprom_read returns the 4096 bytes held.
            manager.UpdateEepromInfo.data = Enumerable.Range(0, 4096).Select(i => (byte)i).ToArray();
            manager.UpdateEepromInfo.SlaveName = manager.ServoList[1002].SlaveName;
            using (ProgressForm form = new ProgressForm(manager, ProgressType.UpdateEeprom))
            {
                Assert.Equal(DialogResult.OK, form.ShowDialog());
            }
            byte[] image = new byte[8192];
            Assert.Equal(4096, DllFunc.ec_eeprom_read(1002, image, image.Length));
            Assert.Equal(manager.UpdateEepromInfo.data, image.Take(4096));
        }

        [Fact]
        public void NetworkIsSupportedOnlyWithTheMasterLibrary()
        {
            // Support is checked again in a separate AppDomain whose base folder holds only copied
            // DLLs. The result comes back through SetData and GetData because the call runs in the
            // other domain. The domain is unloaded before the folder is deleted, since it holds
            // the loaded assemblies open.
            Assert.True(NetworkManager.IsSupportNetwork());

            // The same assemblies in a folder without libnetmaster.so.
            string dir = Path.GetDirectoryName(typeof(NetworkTests).Assembly.Location);
            string bare = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(bare);
            foreach (string dll in Directory.GetFiles(dir, "*.dll"))
            {
                File.Copy(dll, Path.Combine(bare, Path.GetFileName(dll)));
            }
            AppDomain domain = AppDomain.CreateDomain("bare", null, new AppDomainSetup { ApplicationBase = bare });
            domain.DoCallBack(() => AppDomain.CurrentDomain.SetData("support", NetworkManager.IsSupportNetwork()));
            Assert.False((bool)domain.GetData("support"));
            AppDomain.Unload(domain);
            Directory.Delete(bare, true);
        }

        private static T Field<T>(object owner, string name)
        {
            // Walks up the base types because GetField does not return private fields declared on
            // a base class. Throws MissingFieldException when no class in the chain declares the
            // field.
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                {
                    return (T)field.GetValue(owner);
                }
            }
            throw new MissingFieldException(name);
        }

        private static void Invoke(object owner, string method, params object[] args)
        {
            // Finds only non-public instance methods on the runtime type; a missing name gives
            // null and a NullReferenceException.
            owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);
        }

        /// <summary>
        /// Runs action while every dialog it opens is answered: a message box is closed and its
        /// text returned, a file dialog gets path, any other form goes to answer (null: left alone).
        /// No test blocks on a modal dialog.
        /// </summary>
        private static List<string> Answer(Action action, Action<Form> answer, string path = null)
        {
            // Every message box is answered by pressing its button 0, with its text collected in
            // order.
            List<string> texts = new List<string>();
            Dialogs.Answer(action, f =>
            {
                if (Dialogs.IsMessageBox(f))
                {
                    texts.Add(Dialogs.Text(f));
                    Dialogs.Press(f, 0);
                }
                else if (Dialogs.IsFileDialog(f))
                {
                    Dialogs.PickFile(f, path);
                }
                else if (answer != null)
                {
                    answer(f);
                }
            });
            return texts;
        }

        [Fact]
        public void CopyMakesASecondDriveOfTheModelEqualTheFirst()
        {
            var first = Scan().ServoList[1001];
            first.SetValue(0, "P0-61", 45);
            Assert.Equal("", first.WriteChanged());

            // Both scans see the drives after the write to 1001. The targets list holds only 1002,
            // and the copy reports a single message. WriteChanged must then succeed before a new
            // scan reads 45 back from 1002.
            NetworkManager manager = Scan();
            using (ParameterCopyForm form = new ParameterCopyForm(manager))
            {
                form.Show();
                CheckedListBox targets = Field<CheckedListBox>(form, "clbTargets");
                Assert.Equal(new object[] { manager.ServoList[1002].SlaveName }, targets.Items.Cast<object>());
                targets.SetItemChecked(0, true);
                Assert.Single(Answer(Field<Button>(form, "btnCopy").PerformClick, null));
            }
            Assert.Equal("", manager.ServoList[1002].WriteChanged());
            Assert.Equal(45, Scan().ServoList[1002].GetValue(0, "P0-61"));
        }

        [Fact]
        public void CompareListsAChangedParameter()
        {
            NetworkManager manager = Scan();
            manager.ServoList[1002].SetValue(0, "P0-61", 50);
            using (ParameterComparisonForm form = new ParameterComparisonForm(manager))
            {
                DataGridView grid = Field<DataGridView>(form, "dgvDiff");
                // P0-03 is equal on both drives, so it has no row. P0-61 shows 30 and 50 formatted
                // the way the parameter item formats them.
                Assert.DoesNotContain(grid.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells[1].Value == "P0-03");
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[1].Value == "P0-61");
                RealParaItem item = manager.ServoList[1001].FindParam("P0-61");
                Assert.Equal(new object[] { item.GetValue(30), item.GetValue(50) }, new[] { row.Cells[3].Value, row.Cells[4].Value });
            }
        }

        private static NetworkConfigForm ShowNetwork(NetworkManager manager)
        {
            // DoEvents lets the form's pending start-up messages run before the test touches it.
            NetworkConfigForm form = new NetworkConfigForm(manager);
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void RestoreBringsBackTheDefaultsAndReportsARunningDrive()
        {
            var servo = Scan().ServoList[1002];
            servo.SetValue(0, "P0-61", 66);
            Assert.Equal("", servo.WriteChanged());
            NetworkManager manager = Scan();
            // Turns the servo on for drive 1001 by a direct SDO write, and ReadServoStatus makes
            // the manager see that state. The finally block runs a fresh scan and turns the servo
            // off again even when an assertion fails, so Dispose can restore the drive.
            Assert.Equal(0, DllFunc.ec_sdo_write(1001, 0x2021, 0x00, 1));   // F1-00: servo on
            manager.ReadServoStatus();
            try
            {
                using (NetworkConfigForm form = ShowNetwork(manager))
                {
                    List<string> texts = Answer(() => Invoke(form, "tsbtnRestore_Click", null, null),
                        f => { if (f is RestoreFactoryForm) Field<Button>(f, "btnOk").PerformClick(); });
                    // The failure message names only 1001, while 1002 is still restored to 30, so
                    // one running drive does not stop the restore of the others.
                    Assert.Equal(new[] { Lang.Tr("恢复出厂设置失败！错误信息如下\r\n") + manager.ServoList[1001].SlaveName + "：" + Lang.Tr("请先关闭使能，再恢复出厂设置！") + "\r\n" }, texts);
                    Assert.Equal(30, manager.ServoList[1002].GetValue(0, "P0-61"));
                    form.Close();
                }
            }
            finally
            {
                Scan();
                Assert.Equal(0, DllFunc.ec_sdo_write(1001, 0x2021, 0x00, 0));
            }
        }

        [Fact]
        public void EepromUpdateRefusesATooLargeBinAndWritesAnImage()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // One byte over 128 KiB, for the refusal. The 1000-byte image holds i·7 truncated to a
            // byte.
            File.WriteAllBytes(Path.Combine(dir, "large.bin"), new byte[128 * 1024 + 1]);
            byte[] data = Enumerable.Range(0, 1000).Select(i => (byte)(i * 7)).ToArray();
            File.WriteAllBytes(Path.Combine(dir, "image.bin"), data);
            NetworkManager manager = Scan();
            using (NetworkConfigForm form = ShowNetwork(manager))
            {
                TreeView tree = Field<TreeView>(form, "tvwSlaveInfo");
                // Node 2 is drive 1003. The first pass should give the refusal message and the
                // second the success message.
                tree.SelectedNode = tree.Nodes[0].Nodes[2];
                foreach (string file in new[] { "large.bin", "image.bin" })
                {
                    List<string> texts = Answer(() => Invoke(form, "tsbtnUpdateEeporm_Click", null, null), f =>
                    {
                        if (f is ServoNetworkDebug.UpdateEeprom.UpdateEepromForm)
                        {
                            Field<TextBox>(f, "txtFile").Text = Path.Combine(dir, file);
                            Field<Button>(f, "btnOk").PerformClick();
                        }
                    });
                    Assert.Equal(new[] { Lang.Tr(file == "large.bin" ? "bin文件过大,无法进行烧写\n" : "更新EEPROM成功\n") }, texts);
                }
                form.Close();
            }
            byte[] image = new byte[2048];
            Scan();
            // A new scan comes before the read, which must return exactly the 1000 bytes written
            // at the start of the EEPROM.
            Assert.Equal(data.Length, DllFunc.ec_eeprom_read(1003, image, image.Length));
            Assert.Equal(data, image.Take(data.Length));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void FirmwareDownloadChangesTheFirmwareTheDrivesReport()
        {
            // The file name carries the model and firmware number the drive then reports. The
            // finally block downloads a one-byte file under the old name to bring 1001 back to
            // 3770.
            string file = Path.Combine(Path.GetTempPath(), "DS5L1_3790.bin");
            File.WriteAllBytes(file, new byte[4096]);
            try
            {
                using (NetworkConfigForm form = ShowNetwork(Scan()))
                {
                    Assert.Empty(Answer(() => Invoke(form, "tsbtnDownload_Click", null, null), null, file));
                    form.Close();
                }
                Assert.Equal("3790", Scan().ServoList[1001].Info.Firmversion);
            }
            finally
            {
                Scan();
                Assert.Equal(0, DllFunc.ec_foe_write(1001, "DS5L1_3770.bin", new byte[1], 1));
                File.Delete(file);
            }
        }

        [Fact]
        public void JogMovesTheDriveWhileTheServoIsOn()
        {
            NetworkManager manager = Scan();
            using (TestRunForm form = new TestRunForm(manager.ServoList))
            {
                form.Show();
                // Drives axis 2 of 1003 at 300 r/min with the servo on. Forward is the first
                // button of the form's first container, and OnMouseDown starts the jog.
                Field<ComboBox>(form, "cmbAxis").SelectedIndex = 3;                 // 1003 axis 2
                Field<NumericUpDown>(form, "nudSpeed").Value = 300;
                Field<CheckBox>(form, "chkServoOn").Checked = true;
                Button forward = form.Controls[0].Controls.OfType<Button>().First();
                Invoke(forward, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                int speed, low, high;
                Assert.Equal(0, DllFunc.ec_sdo_read(1003, 0x2800 + 0x10, 0x00, out speed));
                Assert.Equal(300, speed);
                System.Threading.Thread.Sleep(300);
                Invoke(forward, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.Equal(0, DllFunc.ec_sdo_read(1003, 0x2800 + 0x10, 0x39, out low));
                Assert.Equal(0, DllFunc.ec_sdo_read(1003, 0x2800 + 0x10, 0x3A, out high));
                // The position is split over two 16-bit objects, joined as high·65536 + low. 300
                // r/min for about 0.3 s is roughly 1.5 turns, about 196600 counts, inside the
                // range.
                Assert.InRange(high << 16 | low, 100000, 300000);          // 5 r/s for about 0.3 s at 2^17 a turn
                Assert.Equal(0, DllFunc.ec_sdo_read(1003, 0x2800 + 0x10, 0x00, out speed));
                Assert.Equal(0, speed);
                form.Close();
            }
            // After the form closes, a new scan must see axis 1 of 1003 idle.
            Assert.Equal(ServoStatus.Idle, Scan().ServoList[1003].ServoState[1]);
        }

        [Fact]
        public void QuickAdjustRefusesAGainOutOfRangeAndWritesOneInRange()
        {
            NetworkManager manager = Scan();
            using (QuickAdjustingForm form = new QuickAdjustingForm(manager.ServoList))
            {
                form.Show();
                Field<ComboBox>(form, "cmbAxis").SelectedIndex = 1;                 // 1002
                DataGridView grid = Field<DataGridView>(form, "dgvGains");
                // The write button is the last one in the form's single flow panel. P2-10 is read
                // before editing so the refused pass can be checked against it.
                Button write = form.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Last();
                int before = Scan().ServoList[1002].GetValue(0, "P2-10");
                foreach (string text in new[] { "5000", "55" })
                {
                    // Write shows the gains anew, in new rows.
                    DataGridViewCell cell = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "P2-10").Cells[2];
                    grid.CurrentCell = cell;
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = text;
                    // 5000 is out of range, so EndEdit fails, the cell gets the error text, and
                    // the write leaves the drive at its earlier value. 55 is accepted, written and
                    // read back.
                    Assert.Equal(text == "55", grid.EndEdit());
                    Assert.Equal(text == "55" ? "" : Lang.Tr("设置值超出范围！！！"), cell.ErrorText);
                    Assert.Empty(Answer(write.PerformClick, null));
                    Assert.Equal(text == "55" ? 55 : before, Scan().ServoList[1002].GetValue(0, "P2-10"));
                }
            }
        }
    }
}
