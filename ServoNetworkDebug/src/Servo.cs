using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using ServoNetworkDebug.Communication;
using Utility;
using Utility.ServoDataStructure;

namespace ServoNetworkDebug
{
    /// <summary>
    /// One drive on the network, or, offline, one drive of a saved network file. Its parameter
    /// words are reached through the master as SDO objects (see DllFunc).
    /// </summary>
    public class Servo
    {
        /// <summary>
        /// Station address of the drive on the network.
        /// </summary>
        public ushort Station { get; private set; }

        /// <summary>
        /// "Station n：model", the text of its node in the drive tree.
        /// </summary>
        public string SlaveName { get; private set; }

        public DeviceInfo Info { get; private set; }

        public List<byte> AxisList = new List<byte>();

        public Dictionary<byte, ServoStatus> ServoState = new Dictionary<byte, ServoStatus>();

        /// <summary>
        /// Set when the last read or write command to the drive failed.
        /// </summary>
        public bool isCommandError;

        /// <summary>
        /// Whether the drive answers on the network; always false offline.
        /// </summary>
        public bool IsSerialPortOpen;

        /// <summary>
        /// The parameters of the drive's AllPara.xml, hidden ones left out.
        /// </summary>
        public List<RealParaItem> Params = new List<RealParaItem>();

        /// <summary>
        /// Values per axis and serial, as read from the drive or a file.
        /// </summary>
        public Dictionary<byte, Dictionary<string, int>> Values = new Dictionary<byte, Dictionary<string, int>>();

        /// <summary>
        /// Edited values per axis and serial, not yet written to the drive.
        /// </summary>
        public Dictionary<byte, Dictionary<string, int>> Changed = new Dictionary<byte, Dictionary<string, int>>();

        /// <summary>
        /// The word addresses of Params, each once; set with Params.
        /// </summary>
        private List<ushort> _paramWords = new List<ushort>();

        private const ushort SeriesAddress = 0x1201;       // U2-01
        private const ushort FirmwareAddress = 0x1207;     // U2-07
        private const ushort ModelAddress = 0x1219;        // U2-25, U2-26
        private const ushort ServoTypeAddress = 0x121F;    // U2-31
        private const ushort StatusAddress = 0x1F00;       // UF-00
        private const ushort StateAddress = 0x1F0A;        // UF-10
        private const ushort RestoreAddress = 0x2001;      // F0-01
        private const int MaxAxes = 4;

        private Servo(ushort station)
        {
            Station = station;
        }

        /// <summary>
        /// Reads a drive's identity on the network, finds its axes and loads its parameter list.
        /// </summary>
        public static Servo Connect(ushort station, out string message)
        {
            Servo servo = new Servo(station);
            message = servo.ReadIdentity();
            return servo;
        }

        /// <summary>
        /// A drive of a saved network file, without the network.
        /// </summary>
        public static Servo Offline(SlaveInfoStruct slave, DriveInfoStruct drive, List<ServoParaVal> values, out string message)
        {
            Servo servo = new Servo(slave.SlaveStationNo);
            servo.Info = drive.GetDriveInfo();
            foreach (ServoParaVal val in values)
            {
                byte axis = (byte)val.AxisNum;
                if (!servo.AxisList.Contains(axis))
                {
                    servo.AxisList.Add(axis);
                    servo.ServoState[axis] = ServoStatus.UnComm;
                }
            }
            servo.AxisList.Sort();
            servo.SetName();
            message = servo.LoadParams();
            servo.SetValues(values, false);
            return servo;
        }

        /// <summary>
        /// Every axis of the drives that answer, as (drive, axis): the axis list of the test run
        /// and of quick adjusting.
        /// </summary>
        internal static List<KeyValuePair<Servo, byte>> OnlineAxes(Dictionary<ushort, Servo> servos)
        {
            return servos.Values.Where(s => s.IsSerialPortOpen)
                .SelectMany(s => s.AxisList.Select(a => new KeyValuePair<Servo, byte>(s, a))).ToList();
        }

        /// <summary>
        /// "Station n：model Axis m", the text of an axis of OnlineAxes.
        /// </summary>
        internal static string AxisText(KeyValuePair<Servo, byte> axis)
        {
            return string.Format("{0} {1}{2}", InteractiveInterface.DomesticConversionToOverseas2(axis.Key.SlaveName), Lang.Tr("轴"), axis.Value + 1);
        }

        public SlaveInfoStruct SlaveInfo
        {
            get { return new SlaveInfoStruct { SlaveStationNo = Station }; }
        }

        public DriveInfoStruct DriveInfo
        {
            get
            {
                return new DriveInfoStruct
                {
                    ServoModel = Info.Servotype,
                    ServoModelVal = Info.ServoModelVal,
                    ServoSerialNum = Info.Servoseries,
                    ServoMachineNo = Info.SerialNo,
                    FileVersion = Info.Firmversion
                };
            }
        }

        private string ReadIdentity()
        {
            ushort[] addresses = { SeriesAddress, FirmwareAddress, ModelAddress, (ushort)(ModelAddress + 1), ServoTypeAddress };
            short[] words = new short[addresses.Length];
            ErrorCode code = ErrorCode.Success;
            for (int i = 0; i < addresses.Length && code == ErrorCode.Success; i++)
            {
                code = ReadWord(0, addresses[i], out words[i]);
            }
            Info = new DeviceInfo();
            Info.Servoseries = words[0];
            Info.Firmversion = ((ushort)words[1]).ToString("X4");
            Info.ServoModelVal = (ushort)words[2] + ((ushort)words[3] << 16);
            Info.SerialNo = words[4];
            Info.Servotype = FindModelName();
            SetName();
            IsSerialPortOpen = code == ErrorCode.Success;
            if (!IsSerialPortOpen)
            {
                // The drive stays listed with one axis that does not answer.
                AxisList.Add(0);
                ServoState[0] = ServoStatus.UnComm;
                Values[0] = new Dictionary<string, int>();
                Changed[0] = new Dictionary<string, int>();
                return string.Format("{0}：{1}", SlaveName, MultiLanguage.Tr(code));
            }

            // Axis n answers on its own objects; the first axis that does not ends the list.
            short word;
            for (byte axis = 0; axis < MaxAxes && ReadWord(axis, SeriesAddress, out word) == ErrorCode.Success; axis++)
            {
                AxisList.Add(axis);
                ServoState[axis] = ServoStatus.Init;
            }
            ReadStatus();
            return LoadParams();
        }

        private string FindModelName()
        {
            ServoSerial serial = ServoNetworkDebugComm.GetServoSerial().Find(s => s.SerialVal == Info.Servoseries && s.SerialType == Info.SerialNo);
            ServoType type = serial == null ? null : serial.Types.Find(t => t.ModelVal == Info.ServoModelVal);
            return type == null ? "" : type.Name;
        }

        private void SetName()
        {
            SlaveName = string.Format("{0} {1}：{2}", Lang.Tr("站号"), Station, Info.Servotype);
        }

        /// <summary>
        /// Loads &lt;model&gt;/&lt;version&gt;/AllPara.xml from lib.xlib; returns an error text or "".
        /// </summary>
        private string LoadParams()
        {
            string entry = string.Format("{0}/{1}/AllPara.xml", Info.Servotype, Info.Firmversion);
            Ionic.Utils.Zip.ZipFile zip = ServoNetworkDebugComm.GetZipFile();
            if (string.IsNullOrEmpty(Info.Servotype) || !zip.EntryFileNames.Contains(entry))
            {
                return string.Format("{0}：{1}", SlaveName, Lang.Tr("没有找到该机型的配置文件！"));
            }
            AllXmlParameter xml;
            using (MemoryStream stream = new MemoryStream())
            {
                zip.Extract(entry, stream);
                stream.Position = 0;
                xml = (AllXmlParameter)new XmlSerializer(typeof(AllXmlParameter)).Deserialize(stream);
            }
            Params = xml.Params.Where(p => !p.Hide).Select(p => p.ConvertParam((serial, fit) => fit, xml.AlarmParas)).ToList();
            _paramWords = Params.SelectMany(p => Enumerable.Range(p.ModbusAddress, ReadwriteOperation.RegisterCount(p)))
                .Select(a => (ushort)a).Distinct().ToList();
            foreach (byte axis in AxisList)
            {
                Values[axis] = Params.ToDictionary(p => p.SerialNumber, p => p.DefaultValue);
                Changed[axis] = new Dictionary<string, int>();
            }
            return "";
        }

        public RealParaItem FindParam(string serialNumber)
        {
            return Params.Find(p => p.SerialNumber == serialNumber);
        }

        /// <summary>
        /// The value shown for a parameter: the edited one if any, else the one read.
        /// </summary>
        public int GetValue(byte axis, string serialNumber)
        {
            int value;
            return Changed[axis].TryGetValue(serialNumber, out value) ? value : Values[axis][serialNumber];
        }

        /// <summary>
        /// Keeps an edited value until it is written; a value equal to the one read is no edit.
        /// </summary>
        public void SetValue(byte axis, string serialNumber, int value)
        {
            if (Values[axis][serialNumber] == value)
            {
                Changed[axis].Remove(serialNumber);
            }
            else
            {
                Changed[axis][serialNumber] = value;
            }
        }

        public bool IsChanged(byte axis, string serialNumber)
        {
            return Changed[axis].ContainsKey(serialNumber);
        }

        public int ChangedCount
        {
            get { return Changed.Values.Sum(c => c.Count); }
        }

        /// <summary>
        /// All values per axis, edits included, as a file keeps them.
        /// </summary>
        public List<ServoParaVal> GetValues()
        {
            List<ServoParaVal> list = new List<ServoParaVal>();
            foreach (byte axis in AxisList)
            {
                list.AddRange(Params.Select(p => new ServoParaVal(p.SerialNumber, GetValue(axis, p.SerialNumber), axis)));
            }
            return list;
        }

        /// <summary>
        /// Takes the values of a file: as values read (offline) or as edits to write (online).
        /// Serials the drive does not know are skipped.
        /// </summary>
        public void SetValues(List<ServoParaVal> values, bool asEdits)
        {
            foreach (ServoParaVal val in values)
            {
                byte axis = (byte)val.AxisNum;
                if (!Values.ContainsKey(axis) || !Values[axis].ContainsKey(val.SerialNumber))
                {
                    continue;
                }
                if (asEdits)
                {
                    SetValue(axis, val.SerialNumber, val.Value);
                }
                else
                {
                    Values[axis][val.SerialNumber] = val.Value;
                }
            }
        }

        /// <summary>
        /// Number of object reads a full parameter read makes, for progress bars.
        /// </summary>
        public int WordCount
        {
            get { return AxisList.Count * _paramWords.Count; }
        }

        /// <summary>
        /// Reads every parameter of every axis from the drive; progress gets 1 per word read.
        /// Returns an error text, or "" when all was read. Edits are dropped.
        /// </summary>
        public string ReadParameters(Action<int> progress, System.Func<bool> isCancelled)
        {
            foreach (byte axis in AxisList)
            {
                Dictionary<ushort, short> words = new Dictionary<ushort, short>();
                foreach (ushort address in _paramWords)
                {
                    if (isCancelled())
                    {
                        return "";
                    }
                    short word;
                    ErrorCode code = ReadWord(axis, address, out word);
                    if (code != ErrorCode.Success)
                    {
                        isCommandError = true;
                        return string.Format("{0} {1}：{2}", SlaveName, RealParaItem.ModbusAddressToSerialNum(address), MultiLanguage.Tr(code));
                    }
                    words[address] = word;
                    progress(1);
                }
                foreach (RealParaItem item in Params)
                {
                    Values[axis][item.SerialNumber] = Decode(item, words);
                }
                Changed[axis].Clear();
            }
            isCommandError = false;
            return "";
        }

        /// <summary>
        /// A parameter's value from its word(s), as the serial program decodes them.
        /// </summary>
        private static int Decode(RealParaItem item, Dictionary<ushort, short> words)
        {
            short[] own = Enumerable.Range(item.ModbusAddress, ReadwriteOperation.RegisterCount(item)).Select(a => words[(ushort)a]).ToArray();
            return ReadwriteOperation.Decode(item, own, 0);
        }

        /// <summary>
        /// Writes the edited values of every axis and reads each back. Returns one line per
        /// parameter that failed, or "".
        /// </summary>
        public string WriteChanged()
        {
            string errors = "";
            foreach (byte axis in AxisList)
            {
                foreach (KeyValuePair<string, int> edit in Changed[axis].ToList())
                {
                    ErrorCode code = WriteParameter(axis, FindParam(edit.Key), edit.Value);
                    if (code != ErrorCode.Success)
                    {
                        errors += string.Format("{0} {1}：{2}\r\n", SlaveName, edit.Key, code == ErrorCode.DeviceState
                            ? Lang.Tr("不能写入参数： ") + edit.Key : MultiLanguage.Tr(code));
                    }
                }
            }
            isCommandError = errors != "";
            return errors;
        }

        /// <summary>
        /// Writes one parameter: its word(s) are read, the field is changed, the words are
        /// written and read back. A parameter that is neither writable while running (IsWR) nor
        /// of change state 1 or 2 is refused while the axis runs.
        /// </summary>
        private ErrorCode WriteParameter(byte axis, RealParaItem item, int value)
        {
            if (!item.IsWR && item.ChangeState != 1 && item.ChangeState != 2 && ServoState[axis] == ServoStatus.Run)
            {
                return ErrorCode.DeviceState;
            }
            ErrorCode code = ErrorCode.Success;
            Utility.Func<ushort, int, short[]> read = (address, count) =>
            {
                short[] buffer = new short[count];
                for (int i = 0; i < count && code == ErrorCode.Success; i++)
                {
                    code = ReadWord(axis, (ushort)(item.ModbusAddress + i), out buffer[i]);
                }
                return buffer;
            };
            short[] words = ReadwriteOperation.WriteBit(item, value, read);
            for (int i = 0; i < words.Length && code == ErrorCode.Success; i++)
            {
                code = WriteWord(axis, (ushort)(item.ModbusAddress + i), words[i]);
            }
            short[] back = read(item.ModbusAddress, words.Length);
            if (code == ErrorCode.Success)
            {
                Values[axis][item.SerialNumber] = ReadwriteOperation.Decode(item, back, 0);
                Changed[axis].Remove(item.SerialNumber);
            }
            return code;
        }

        /// <summary>
        /// Restores the factory values of one axis (F0-01 = 1); refused by the drive while it runs.
        /// </summary>
        public ErrorCode Restore(byte axis)
        {
            return WriteWord(axis, RestoreAddress, 1);
        }

        /// <summary>
        /// Reads the state of every axis from its status words UF-00 and UF-10.
        /// </summary>
        public void ReadStatus()
        {
            bool open = true;
            foreach (byte axis in AxisList)
            {
                short flags, state;
                ErrorCode code = ReadWord(axis, StatusAddress, out flags);
                if (code == ErrorCode.Success)
                {
                    code = ReadWord(axis, StateAddress, out state);
                }
                else
                {
                    state = 0;
                }
                if (code != ErrorCode.Success)
                {
                    ServoState[axis] = ServoStatus.UnComm;
                    open = false;
                }
                // Limit flags count only while the alarm bits 4 and 5 are clear.
                else if ((flags & 0x30) == 0 && (flags & 0x40) != 0)
                {
                    ServoState[axis] = ServoStatus.Rse;
                }
                else if ((flags & 0x30) == 0 && (flags & 0x80) != 0)
                {
                    ServoState[axis] = ServoStatus.Pot;
                }
                else if ((flags & 0x30) == 0 && (flags & 0x100) != 0)
                {
                    ServoState[axis] = ServoStatus.Not;
                }
                else
                {
                    ServoState[axis] = (ServoStatus)((state >> 1) & 7);
                }
            }
            IsSerialPortOpen = open;
        }

        internal ErrorCode ReadWord(byte axis, ushort address, out short word)
        {
            int value;
            ErrorCode code = (ErrorCode)DllFunc.ec_sdo_read(Station, ObjectIndex(axis, address), (byte)address, out value);
            word = (short)value;
            return code;
        }

        internal ErrorCode WriteWord(byte axis, ushort address, short word)
        {
            return (ErrorCode)DllFunc.ec_sdo_write(Station, ObjectIndex(axis, address), (byte)address, (ushort)word);
        }

        private static ushort ObjectIndex(byte axis, ushort address)
        {
            return (ushort)(0x2000 + 0x800 * axis + (address >> 8));
        }
    }
}
