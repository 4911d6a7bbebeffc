using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using ServoNetworkDebug;
using ServoNetworkDebug.Communication;
using ServoNetworkDebug.Other;
using ServoNetworkDebug.ParameterConfig;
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
        static NetworkTests()
        {
            // As NetworkDebugConfig.InitComm wires the module: lib.xlib and its series list.
            string dir = Path.GetDirectoryName(typeof(NetworkTests).Assembly.Location);
            string lib = Path.Combine(dir, "lib.xlib");
            if (!File.Exists(lib))
            {
                lib = Path.Combine(dir, "..", "..", "..", "001_Servo", "bin", "Debug", "lib.xlib");
            }
            Ionic.Utils.Zip.ZipFile zip = new Ionic.Utils.Zip.ZipFile(lib);
            List<ServoSerial> serials;
            using (MemoryStream stream = new MemoryStream())
            {
                zip.Extract("ServoSerial.xml", stream);
                stream.Position = 0;
                serials = (List<ServoSerial>)new XmlSerializer(typeof(List<ServoSerial>)).Deserialize(stream);
            }
            ServoNetworkDebugComm.GetServoSerial = () => serials;
            ServoNetworkDebugComm.GetZipFile = () => zip;
            ServoNetworkDebugComm.GetIcon = () => System.Drawing.SystemIcons.Application;
            Utility.InteractiveInterface.DomesticConversionToOverseas2 = name => name;
        }

        private static NetworkManager Scan()
        {
            NetworkManager manager = new NetworkManager();
            Assert.True(manager.Scan());
            return manager;
        }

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
            servo.SetValue(1, "P0-61", 55);
            servo.SetValue(1, "P7-11.2", 0);
            servo.SetValue(1, "P0-92～P0-93", 123456);
            Assert.Equal(3, servo.ChangedCount);
            Assert.Equal("", servo.WriteChanged());
            Assert.Equal(0, servo.ChangedCount);

            var again = Scan().ServoList[1003];
            Assert.Equal(55, again.GetValue(1, "P0-61"));
            Assert.Equal(0, again.GetValue(1, "P7-11.2"));
            Assert.Equal(9, again.GetValue(1, "P7-11.0～1"));
            Assert.Equal(123456, again.GetValue(1, "P0-92～P0-93"));
            Assert.Equal(30, again.GetValue(0, "P0-61"));
        }

        [Fact]
        public void ReadFetchesTheSelectedDrives()
        {
            NetworkManager manager = Scan();
            var other = Scan().ServoList[1001];
            other.SetValue(0, "P0-61", 40);
            Assert.Equal("", other.WriteChanged());

            manager._SelectedSlave = new List<ushort> { 1001 };
            using (ProgressForm form = new ProgressForm(manager, ProgressType.ReadData))
            {
                Assert.Equal(DialogResult.OK, form.ShowDialog());
            }
            Assert.Equal(40, manager.ServoList[1001].GetValue(0, "P0-61"));
            Assert.False(manager.IsCancelAndRestore);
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
        public void SearchSelectsTheParameterBySerialOrName()
        {
            using (Form form = new Form())
            {
                ParameterConfigControl control = new ParameterConfigControl(Scan().ServoList[1001]) { Dock = DockStyle.Fill };
                form.Controls.Add(control);
                control.LoadControl();
                form.Show();
                DataGridView grid = Descendants(control).OfType<DataGridView>().Single();

                control.Search("P7-10");
                Assert.Equal("P7-10", grid.CurrentRow.Cells[0].Value);
                control.Search("使能方式");
                Assert.Equal("P0-03", grid.CurrentRow.Cells[0].Value);
            }
        }

        private static IEnumerable<Control> Descendants(Control control)
        {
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
            Assert.Equal(30, reopened.ServoList[1003].GetValue(0, "P0-61"));
            File.Delete(file);
        }

        [Fact]
        public void EepromImageIsWrittenIntoTheDrive()
        {
            NetworkManager manager = Scan();
            manager.UpdateEepromInfo.Slave = manager.SlaveInfoList[1002].SlaveStationNo;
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
    }
}
