using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using ServoNetworkDebug.Communication;
using Utility;
using Utility.ServoDataStructure;

namespace ServoNetworkDebug
{
    /// <summary>
    /// The drives of the network (after Scan) or of a network parameter file (offline, after Open).
    /// </summary>
    public class NetworkManager
    {
        public Dictionary<ushort, Servo> ServoList = new Dictionary<ushort, Servo>();

        public Dictionary<ushort, SlaveInfoStruct> SlaveInfoList = new Dictionary<ushort, SlaveInfoStruct>();

        /// <summary>
        /// Stations the next read works on.
        /// </summary>
        public List<ushort> _SelectedSlave = new List<ushort>();

        /// <summary>
        /// Set when the user cancels a read, so a factory restore reports no result.
        /// </summary>
        public bool IsCancelAndRestore;

        public UpdateEepromInfo UpdateEepromInfo = new UpdateEepromInfo();

        /// <summary>
        /// The network parameter file opened or saved last.
        /// </summary>
        public string FilePath;

        private bool _isOnline;

        private const string FileFilter = "Network parameter file (*.npf)|*.npf";

        /// <summary>
        /// Whether the network master library is installed.
        /// </summary>
        public static bool IsSupportNetwork()
        {
            try
            {
                DllFunc.ec_version();
                return true;
            }
            catch (DllNotFoundException)
            {
                return false;
            }
            catch (EntryPointNotFoundException)
            {
                return false;
            }
        }

        /// <summary>
        /// Opens the master, lists the drives on the network and reads their parameters.
        /// </summary>
        public bool Scan()
        {
            ErrorCode code = (ErrorCode)DllFunc.ec_init();
            int count = code == ErrorCode.Success ? DllFunc.ec_scan() : (int)code;
            if (count <= 0)
            {
                DllFunc.ec_close();
                Util.ShowInfoMsg(string.Format("{0}{1}", Lang.Tr("未扫描到驱动器！"), count < 0 ? MultiLanguage.Tr((ErrorCode)count) : ""));
                return false;
            }
            _isOnline = true;
            string messages = "";
            for (int i = 0; i < count; i++)
            {
                string message;
                Servo servo = Servo.Connect(DllFunc.ec_slave_station(i), out message);
                if (message == "")
                {
                    message = servo.ReadParameters(n => { }, () => false);
                }
                if (message != "")
                {
                    messages += message + "\r\n";
                }
                ServoList[servo.Station] = servo;
                SlaveInfoList[servo.Station] = servo.SlaveInfo;
            }
            if (messages != "")
            {
                Util.ShowInfoMsg(messages);
            }
            return true;
        }

        /// <summary>
        /// Reads the state of every drive.
        /// </summary>
        public void ReadServoStatus()
        {
            foreach (Servo servo in ServoList.Values)
            {
                servo.ReadStatus();
            }
        }

        /// <summary>
        /// Fills the tree: a root node and one node per drive (Tag = station), coloured by the
        /// state of its first axis.
        /// </summary>
        public void InitSlaveList(TreeView tree)
        {
            tree.Nodes.Clear();
            tree.ShowNodeToolTips = true;
            TreeNode root = tree.Nodes.Add(Lang.Tr("驱动器"));
            foreach (Servo servo in ServoList.Values)
            {
                TreeNode node = root.Nodes.Add(InteractiveInterface.DomesticConversionToOverseas2(servo.SlaveName));
                node.Tag = servo.Station;
                ServoStatus state = servo.AxisList.Count == 0 ? ServoStatus.UnComm : servo.ServoState[servo.AxisList[0]];
                node.ForeColor = state == ServoStatus.Idle || state == ServoStatus.Run ? Color.Green : state == ServoStatus.UnComm ? Color.Gray : Color.Red;
                node.ToolTipText = StateText(state);
            }
            root.ExpandAll();
        }

        private static string StateText(ServoStatus state)
        {
            switch (state)
            {
                case ServoStatus.Idle:
                    return Lang.Tr("伺服处于bb状态");
                case ServoStatus.Run:
                    return Lang.Tr("伺服处于run状态");
                case ServoStatus.Error:
                    return Lang.Tr("伺服处于报警状态");
                case ServoStatus.PowerOff:
                    return Lang.Tr("伺服掉电");
                case ServoStatus.Rse:
                    return Lang.Tr("伺服需要重新上电");
                case ServoStatus.Pot:
                    return Lang.Tr("伺服处于P-OT状态");
                case ServoStatus.Not:
                    return Lang.Tr("伺服处于N-OT状态");
                case ServoStatus.UnComm:
                    return Lang.Tr("伺服未连接");
                default:
                    return "";
            }
        }

        /// <summary>
        /// Saves every drive's values (edits included) to FilePath; asks for a file unless
        /// toCurrentFile and a file is known.
        /// </summary>
        public void Save(bool toCurrentFile)
        {
            if (!toCurrentFile || string.IsNullOrEmpty(FilePath))
            {
                using (SaveFileDialog dialog = new SaveFileDialog { Filter = FileFilter })
                {
                    if (dialog.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    FilePath = dialog.FileName;
                }
            }
            NetworkFile file = new NetworkFile();
            foreach (Servo servo in ServoList.Values)
            {
                file.Slaves.Add(new SlaveParameters { Slave = servo.SlaveInfo, Drive = servo.DriveInfo, Values = servo.GetValues() });
            }
            using (FileStream stream = File.Create(FilePath))
            {
                new BinaryFormatter().Serialize(stream, file);
            }
        }

        /// <summary>
        /// Opens a network parameter file (asks for one when fileName is null). Online, the
        /// values of the drives in the file (those of slaves, or all when null) become edits of
        /// the same drives on the network; offline, the file's drives become the drive list.
        /// Returns false with a message when a drive of the file is missing or different.
        /// </summary>
        public bool Open(out string message, string fileName, List<ushort> slaves)
        {
            message = "";
            if (fileName == null)
            {
                using (OpenFileDialog dialog = new OpenFileDialog { Filter = FileFilter })
                {
                    if (dialog.ShowDialog() != DialogResult.OK)
                    {
                        return false;
                    }
                    fileName = dialog.FileName;
                }
            }
            NetworkFile file;
            try
            {
                using (FileStream stream = File.OpenRead(fileName))
                {
                    file = (NetworkFile)new BinaryFormatter().Deserialize(stream);
                }
            }
            catch (Exception)
            {
                message = Lang.Tr("文件格式错误！");
                return false;
            }
            FilePath = fileName;
            if (!_isOnline)
            {
                ServoList.Clear();
                SlaveInfoList.Clear();
            }
            foreach (SlaveParameters slave in file.Slaves.Where(s => slaves == null || slaves.Contains(s.Slave.SlaveStationNo)))
            {
                ushort station = slave.Slave.SlaveStationNo;
                Servo servo;
                if (!_isOnline)
                {
                    string error;
                    servo = Servo.Offline(slave.Slave, slave.Drive, slave.Values, out error);
                    ServoList[station] = servo;
                    SlaveInfoList[station] = slave.Slave;
                    message += error == "" ? "" : error + "\r\n";
                }
                else if (!ServoList.TryGetValue(station, out servo))
                {
                    message += string.Format("{0} {1}：{2}\r\n", Lang.Tr("站号"), station, Lang.Tr("网络中没有该驱动器"));
                }
                else if (!slave.Drive.IsSame(servo.Info))
                {
                    message += string.Format("{0}：{1}\r\n", servo.SlaveName, Lang.Tr("驱动器型号与文件不一致"));
                }
                else
                {
                    servo.SetValues(slave.Values, true);
                }
            }
            return message == "";
        }

        /// <summary>
        /// Writes UpdateEepromInfo.data into the EEPROM of drive UpdateEepromInfo.Slave and
        /// reads it back to compare.
        /// </summary>
        public ErrorCode UpdateEeprom()
        {
            byte[] data = UpdateEepromInfo.data;
            ErrorCode code = (ErrorCode)DllFunc.ec_eeprom_write(UpdateEepromInfo.Slave, data, data.Length);
            if (code != ErrorCode.Success)
            {
                return code;
            }
            byte[] back = new byte[data.Length];
            int count = DllFunc.ec_eeprom_read(UpdateEepromInfo.Slave, back, back.Length);
            if (count < 0)
            {
                return (ErrorCode)count;
            }
            return count == data.Length && back.SequenceEqual(data) ? ErrorCode.Success : ErrorCode.VerifyFailed;
        }

        [Serializable]
        private class NetworkFile
        {
            public List<SlaveParameters> Slaves = new List<SlaveParameters>();
        }

        [Serializable]
        private class SlaveParameters
        {
            public SlaveInfoStruct Slave;
            public DriveInfoStruct Drive;
            public List<ServoParaVal> Values;
        }
    }

    /// <summary>
    /// The EEPROM image to write and the drive to write it to.
    /// </summary>
    public class UpdateEepromInfo
    {
        public ushort Slave;
        public byte[] data;
        public string SlaveName;
    }
}
