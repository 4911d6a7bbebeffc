/*
 * Keeps the program-wide servo state in static fields: per-axis enable, alarm, state and id
 * tables, version strings, ini paths, the serial port, the axis type, parameter libraries and the
 * background project. Init brings these up in order, setting the axis type from the port
 * configuration and reading data from the lib.xlib archive. Changing ServoAxisType rebuilds the
 * per-axis tables, keyed by axis numbers from 0 up to the type's numeric value. FileCheck turns a
 * model name and firmware version into an AllPara.xml entry of that archive, trying fallbacks and
 * throwing when none exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using Ionic.Utils.Zip;
using Utility; using ServoDataStructure = Utility.ServoDataStructure;

using Servo.CommConfig;
using Servo.Communication;
using Servo.ParametersConfiguration.PDOConfig;
using Servo.SerialCommunication;
using Servo.ServoAndMotorInfo;
using Servo.ServoPara;

namespace Servo
{
    internal class ServoProject
    {
        /// <summary>
        /// Opened by Init; ReadLib and FileCheck use it, so calling them before Init fails on a
        /// null reference.
        /// </summary>
        public static ZipFile ParaLibZip;

        /// <summary>
        /// 记录伺服【使能】状态，键为轴号
        /// </summary>
        public static Dictionary<byte, bool> ServoEnable;

        /// <summary>
        /// 记录伺服【报警】状态，键为轴号
        /// </summary>
        public static Dictionary<byte, bool> ServoAlarm;

        /// <summary>
        /// 记录伺服【状态】，键为轴号
        /// </summary>
        public static Dictionary<byte, bool> ServoState;

        /// <summary>
        /// 各轴的Id，键为轴号
        /// </summary>
        public static Dictionary<byte, string> ServoId;

        /// <summary>
        /// 当前程序的版本
        /// </summary>
        public static string SoftCurrentVer;

        /// <summary>
        /// 当前程序的生成日期
        /// </summary>
        public static string SoftCurrentDate;

        /// <summary>
        /// 选型软件专家库版本号
        /// </summary>
        public static string MotorCurrentVer;
        /// <summary>
        /// 软件的配置.ini文件路径
        /// 用于保存软件是否第一次启动等的一些信息
        /// </summary>
        public static string SoftSetupIniPath = string.Format("{0}/config/setup.ini", Application.StartupPath);
        /// <summary>
        /// Read by the About dialog, which looks up Company, SoftDescription and AboutInfo under a
        /// section named by the language code.
        /// </summary>
        public static string SoftOemIniPath = string.Format("{0}/Serial/oem.ini", Application.StartupPath);
        /// <summary>
        /// Taken by the axis-type setter and GetAxisCount, so an axis list is not built while
        /// another thread holding the lock is changing the type.
        /// </summary>
        static private readonly object Locker = new object();

        /// <summary>
        /// Its ReadXml is called in Init, and GetAxisType then supplies the starting axis type.
        /// </summary>
        public static SerialPortsConfig SpConfig = new SerialPortsConfig();

        /// <summary>
        /// 串口在线/离线的状态
        /// 若在线，通讯配置窗口不能修改/打开，一些菜单栏等的功能要禁用
        /// </summary>
        public static bool SerialPortState = false;

        /// <summary>
        /// 获取所配置的串口
        /// </summary>
        public static SerialPort SerialPort = new SerialPort();

        /// <summary>
        /// Setting the current value again does nothing; a real change closes the
        /// ChangeControlState timer and rebuilds the per-axis tables, discarding their old flags.
        /// </summary>
        public static AxisType ServoAxisType
        {
            get { return _axisType; }
            set
            {
                lock (Locker)
                {
                    if (_axisType != value)
                    {
                        _axisType = value;
                        NotifyManager.ChangeControlState.Close_Timer(null, null);
                        // InitServoState calls GetAxisCount, which locks Locker again; the lock is
                        // re-entrant on the same thread, so this does not deadlock.
                        InitServoState();
                    }
                }
            }
        }

        public static List<ServoDataStructure.ServoSerial> Serials = new List<ServoDataStructure.ServoSerial>();

        public static List<ServoDataStructure.OverseasServoSerial> OverseasSerials = new List<ServoDataStructure.OverseasServoSerial>();

        /// <summary>
        /// 文件操作对象
        /// </summary>
        public static MotorInformation MotorInfo = new MotorInformation();

        public static OverseasMotorInformation OverseasMotorInfo = new OverseasMotorInformation();
        /// <summary>
        /// 告警信息对象
        /// </summary>
        public static readonly ServoDataStructure.AllServoAlarm Alarm = new ServoDataStructure.AllServoAlarm();

        /// <summary>
        /// CanOpen
        /// </summary>
        public static readonly CANOpenInfo CanOpenParams = new CANOpenInfo();

        /// <summary>
        /// 基于当前轴数
        /// </summary>
        private static AxisType _axisType = AxisType.Single;

        /// <summary>
        /// 打开或者编辑文件时临时的轴数标志
        /// </summary>
        public static AxisType TmpAxisType = AxisType.Single;

        /// <summary>
        /// 当前文件是否已保存
        /// </summary>
        public static bool IsOpenFile = false;

        /// <summary>
        /// 伺服的各种数据
        /// 用于背景数据保存和传递
        /// </summary>
        public static ServoDatas ServoDatas = new ServoDatas();

        /// <summary>
        /// 对应伺服所有参数
        /// </summary>
        public static Project BackgroundProject = new Project();

        /// <summary>
        /// 若报警复位成功重新申请的对象
        /// </summary>
        public static Project TempProject = new Project();

        /// <summary>
        /// 读取当前伺服所有状态字
        /// 若出现异常返回值为空
        /// </summary>
        /// <param name="slaveAdd"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public static SerialComm.ErrorCode ServoStatusWord(byte slaveAdd, out short[] val)
        {
            // Set to an empty array first, so a caller that gets TimeOut from an exception sees
            // zero length rather than null.
            val = new short[0];
            try
            {
                short[] tmpVal = new short[11];
                // Reads eleven words starting at 0x1F00; val receives them even when the returned
                // code reports an error, and only an exception leaves it empty.
                SerialComm.ErrorCode result = SerialComm.ReadWords(slaveAdd, 0x1F00, tmpVal);
                val = tmpVal;
                return result;
            }
            catch
            {
                // Every exception, whatever its cause, is reported as TimeOut.
                return SerialComm.ErrorCode.TimeOut;
            }
        }

        /// <summary>
        /// 报警复位用
        /// </summary>
        /// <param name="slaveAdd"></param>
        /// <returns></returns>
        public static short ServoStatusWord(byte slaveAdd)
        {
            // Reads only the first word at the same address; the returned error code is ignored
            // and exceptions reach the caller, so if ReadWords leaves the array untouched on
            // failure, 0 is returned.
            short[] status = new short[1];
            SerialComm.ReadWords(slaveAdd, 0x1F00, status);
            return status[0];
        }

        internal static bool IsReset = false;

        /// <summary>
        /// 初始化项目
        /// </summary>
        public static void Init()
        {
            Rs232Log.Init();
            ServoDataStructure.Lang.Init();
            InitComm();
            SpConfig.ReadXml();

            ServoAxisType = SpConfig.GetAxisType();
            // The archive must be open before InitServoSerial, which reads from it.
            ParaLibZip = new ZipFile(string.Format("{0}/lib.xlib", Application.StartupPath));
            // Needed even after the assignment above: when the configured type equals the default
            // Single, the setter returns early and the tables would stay null.
            InitServoState();
            InitServoSerial();
            Alarm.ReadFromXml();
            MotorInfo.ReadMotorType();
            OverseasMotorInfo.ReadMotorType();
            CanOpenParams.ReadFile();
            ServoWaveformCurve.InitControl.Init();
            ServoAndMotorInfo.ServoInformation.InitMotorParas();
            ServoConfig.InitAboutFormVal();
        }

        /// <summary>
        /// 初始化伺服的状态值
        /// </summary>
        public static void InitServoState()
        {
            // New tables replace the old ones, so every axis starts with enable, alarm and state
            // all false.
            ServoEnable = new Dictionary<byte, bool>();
            ServoAlarm = new Dictionary<byte, bool>();
            ServoState = new Dictionary<byte, bool>();

            GetAxisCount().ForEach(slaveAdd =>
                                       {
                                           ServoEnable.Add(slaveAdd, false);
                                           ServoAlarm.Add(slaveAdd, false);
                                           ServoState.Add(slaveAdd, false);
                                       });
        }

        /// <summary>
        /// 获取当前系统配置的轴数量所有的轴号
        /// </summary>
        /// <returns></returns>
        public static List<byte> GetAxisCount()
        {
            lock (Locker)
            {
                List<byte> axis = new List<byte>();
                // The bound is inclusive, so an axis type whose numeric value is 2 yields axes 0,
                // 1 and 2, and a value of 0 yields axis 0 only.
                for (int i = 0; i <= (int)ServoAxisType; i++)
                {
                    axis.Add((byte)i);
                }
                return axis;
            }
        }

        /// <summary>
        /// 初始化各模块的串口
        /// </summary>
        public static void InitComm()
        {
            MotorSelectionConfig.InitComm();

            DataStructureConfig.InitComm();

            AlarmConfig.InitComm();

            MonitorConfig.InitComm();

            TestRunConfig.InitComm();

            UtilityConfig.InitComm();

            MachPaopertiesConfig.InitComm();

            NetworkDebugConfig.InitComm();

            GainAdjustmentConfig.InitComm();

            ParamsConfigConfig.InitComm();

            WaveformCurveConfig.InitComm();
        }

        public static void InitServoSerial()
        {
            // ReadLib's result is ignored: when deserialization fails the freshly created empty
            // list stays, so Serials ends up empty rather than null.
            object serialList = new List<ServoDataStructure.ServoSerial>();
            ReadLib(ref serialList, "ServoSerial.xml");
            Serials = (List<ServoDataStructure.ServoSerial>)serialList;

            serialList = new List<ServoDataStructure.OverseasServoSerial>();
            ReadLib(ref serialList, "OverseasServoSerial.xml");
            OverseasSerials = (List<ServoDataStructure.OverseasServoSerial>)serialList;
        }

        /// <summary>
        /// Extracts the named entry of the library archive into memory and deserializes it as the
        /// runtime type of o's current value; only deserialization errors are caught, returning
        /// false with o unchanged.
        /// </summary>
        public static bool ReadLib(ref object o, string filePath)
        {
            //先把原始文件读到内存
            Stream s = new MemoryStream();
            ParaLibZip.Extract(filePath, s);
            s.Seek(0, SeekOrigin.Begin);
            StreamReader sr = new StreamReader(s);
            try
            {
                System.Xml.Serialization.XmlSerializer mySerializer = new System.Xml.Serialization.XmlSerializer(o.GetType());
                o = mySerializer.Deserialize(sr);
            }
            catch (Exception)//有异常说明公配置文件不存在或者文件损坏
            {
                return false;
            }
            finally
            {
                // Closing the reader also closes the memory stream beneath it.
                sr.Close();
            }
            return true;
        }
        /// <summary>
        /// 初始化id
        /// </summary>
        public static void InitServoId()
        {
            // Rebuilds the table from each axis's current id; whatever GetId outputs for an axis
            // is stored.
            ServoId = new Dictionary<byte, string>();
            GetAxisCount().ForEach(slaveAdd =>
            {
                string id;
                ServoInformation.GetId(slaveAdd, out id);
                if (!ServoId.ContainsKey(slaveAdd))
                    ServoId.Add(slaveAdd, "");
                ServoId[slaveAdd] = id;
            });
        }
        /// <summary>
        /// 检查id是否被修改过
        /// </summary>
        /// <param name="isIdChanged"></param>
        /// <returns></returns>
        public static SerialComm.ErrorCode CheckServoId(out bool isIdChanged)
        {
            isIdChanged = false;
            // Reports Success with isIdChanged false when the port is offline, for the model cases
            // below, or when VersionAfter3710 returns false.
            if (!ServoProject.SerialPortState)
                return SerialComm.ErrorCode.Success;

            //此类编码器不用读写伺服id
            if (BackgroundProject.SData.ServoSerialNum < 50 && BackgroundProject.SData.ServoSerialNo == 49)
                return SerialComm.ErrorCode.Success;
            if (ServoDataStructure.DeviceInfo.IsDS5C2ofTheSameKind(BackgroundProject.SData.ServoSerialNum))
                return SerialComm.ErrorCode.Success;
            if (!ServoInformation.VersionAfter3710())
                return SerialComm.ErrorCode.Success;
            //读取各轴的id和id的地址的值
            var axisCount = GetAxisCount();
            SerialComm.ErrorCode erroCode = SerialComm.ErrorCode.Success;
            foreach (var slaveAdd in axisCount)
            {
                string id;
                // On a read failure the messages depend on the id: empty with an error other than
                // TimeOut, or non-empty; either way the loop stops and that code is returned.
                ServoInformation.GetId(slaveAdd, out id, out erroCode);
                //没读到
                if (erroCode != SerialComm.ErrorCode.Success)
                {
                    //id为空
                    if (id == "" && erroCode != SerialComm.ErrorCode.TimeOut)
                        MessageBox.Show(ServoDataStructure.Lang.Tr("伺服id为空！"));
                    //id与机型不符（为手动篡改！）
                    if (id != "")
                        MessageBox.Show(ServoDataStructure.Lang.Tr("伺服id错误！"));
                    return erroCode;
                }
                // An empty id on a successful read is skipped; a non-empty id that is missing from
                // ServoId or differs from it sets isIdChanged and stops at that axis, returning
                // Success.
                if (!String.IsNullOrEmpty(id))
                {
                    if (!ServoId.ContainsKey(slaveAdd) || !ServoId[slaveAdd].Equals(id))
                    {
                        isIdChanged = true;
                        return erroCode;
                    }
                }
            }
            return erroCode;
        }

        /// <summary>
        /// Looks up the parameter file path inside lib.xlib as type/ver/AllPara.xml, prefixed with
        /// ZJ/ when the type contains ZJ; when no rule finds an entry, GetDS5CDS5LFileName throws,
        /// so an exception, not a null, signals a missing file.
        /// </summary>
        public static string FileCheck(int serialnum, int serialNo, string servotype, string ver)
        {
            string type = servotype;
            // A zero serial number is recovered by parsing the text before the first '-' or '_' as
            // a ServoModel name, ignoring case; for example DS3E_L gives DS3E. A text that names
            // no model makes Enum.Parse throw.
            if (serialnum == 0)
                serialnum = (int)Enum.Parse(typeof(ServoDataStructure.DeviceInfo.ServoModel), servotype.Split(new char[] { '-', '_' })[0], true);
            // For serial number 49 with no type text, DS3 and DS3E fall back to fixed type names.
            if (serialnum == (int)ServoDataStructure.DeviceInfo.ServoModel.DS3 && serialNo == 49 && String.IsNullOrEmpty(servotype))
                type = "DS3";
            if (serialnum == (int)ServoDataStructure.DeviceInfo.ServoModel.DS3E && serialNo == 49 && String.IsNullOrEmpty(servotype))
                type = "DS3E_L";
            var files = ParaLibZip.EntryFileNames;
            // For example type DS3 and version 3712 give DS3/3712/AllPara.xml.
            string fileName = string.Format(type.Contains("ZJ") ? "ZJ/{0}/{1}/AllPara.xml" : "{0}/{1}/AllPara.xml", type, ver);
            if (files.Contains(fileName)) return fileName;
            // DS5C2 with serial number 49 retries with the version cut to its first three
            // characters plus 0, so 3712 becomes 3710; a version already in that form is not
            // retried.
            if (ver != ver.Substring(0, 3) + "0" && serialnum == (int)ServoDataStructure.DeviceInfo.ServoModel.DS5C2 && serialNo == 49)
            {
                ver = ver.Substring(0, 3) + "0";
                fileName = string.Format(type.Contains("ZJ") ? "ZJ/{0}/{1}/AllPara.xml" : "{0}/{1}/AllPara.xml", type, ver);
                if (files.Contains(fileName)) return fileName;
            }
            // Replaces the first '-' segment with "DS5C", then "DS5C1", using the exact ver. This
            // happens only when the second segment is longer than four characters; a type without
            // '-' throws IndexOutOfRangeException at str_ds5c[1].
            bool isDS5C = serialnum == (int)ServoDataStructure.DeviceInfo.ServoModel.DS5C || serialnum == (int)ServoDataStructure.DeviceInfo.ServoModel.DS5C1;
            if (serialNo == 49 && isDS5C)
            {
                string[] str_ds5c = type.Split(new char[] { '-' });
                str_ds5c[0] = "DS5C";
                string[] str_ds5c1 = type.Split(new char[] { '-' });
                str_ds5c1[0] = "DS5C1";
                if (str_ds5c[1].Length > 4)
                {
                    // The ZJ prefix here follows servotype rather than type, and the exact version
                    // is kept.
                    string fileformat = servotype.Contains("ZJ") ? "ZJ/{0}/{1}/AllPara.xml" : "{0}/{1}/AllPara.xml";
                    string fileName_ds5c = string.Format(fileformat, String.Join("-", str_ds5c), ver);
                    string fileName_ds5c1 = string.Format(fileformat, String.Join("-", str_ds5c1), ver);
                    if (files.Contains(fileName_ds5c)) fileName = fileName_ds5c;
                    else if (files.Contains(fileName_ds5c1)) fileName = fileName_ds5c1;
                    else fileName = GetDS5CDS5LFileName(serialNo, servotype, ver, serialnum, type, files);
                }
                else
                    fileName = GetDS5CDS5LFileName(serialNo, servotype, ver, serialnum, type, files);
            }
            else
                fileName = GetDS5CDS5LFileName(serialNo, servotype, ver, serialnum, type, files);
            return fileName;
        }

        /// <summary>
        /// 获取驱动器DS5C和DS5L的配置文件
        /// </summary>
        /// <param name="serialNo"></param>
        /// <param name="servotype"></param>
        /// <param name="ver"></param>
        /// <param name="serialnum"></param>
        /// <param name="type"></param>
        /// <param name="files"></param>
        /// <returns></returns>
        private static string GetDS5CDS5LFileName(int serialNo, string servotype, string ver, int serialnum, string type, System.Collections.ObjectModel.ReadOnlyCollection<string> files)
        {
            // Handles only serial number 49 with a DS5C, DS5C1, DS5L or DS5L1 model and throws for
            // every other input. It swaps the first '-' segment for the base name, then for the
            // name ending in 1, and returns the first entry present.
            bool isDS5C = serialnum == (int)ServoDataStructure.DeviceInfo.ServoModel.DS5C || serialnum == (int)ServoDataStructure.DeviceInfo.ServoModel.DS5C1;
            bool isDS5L = serialnum == (int)ServoDataStructure.DeviceInfo.ServoModel.DS5L || serialnum == (int)ServoDataStructure.DeviceInfo.ServoModel.DS5L1;
            string fileName;
            if (serialNo == 49 && (isDS5C || isDS5L))
            {
                // A type without '-' splits into one segment, so the whole type is replaced by the
                // model name.
                string[] str_ds5c = type.Split(new char[] { '-' });
                str_ds5c[0] = isDS5C ? "DS5C" : "DS5L";
                string[] str_ds5c1 = type.Split(new char[] { '-' });
                str_ds5c1[0] = isDS5C ? "DS5C1" : "DS5L1";

                // DS5C versions are cut to three characters plus 0, for example 3712 becomes 3710;
                // DS5L keeps the exact version.
                string _ver = isDS5C ? string.Format("{0}0", ver.Substring(0, 3)) : ver; //不判断版本大小，直接选择
                string fileformat = servotype.Contains("ZJ") ? "ZJ/{0}/{1}/AllPara.xml" : "{0}/{1}/AllPara.xml";
                string fileName_ds5c = string.Format(fileformat, String.Join("-", str_ds5c), _ver);
                string fileName_ds5c1 = string.Format(fileformat, String.Join("-", str_ds5c1), _ver);
                if (files.Contains(fileName_ds5c)) fileName = fileName_ds5c;
                else if (files.Contains(fileName_ds5c1)) fileName = fileName_ds5c1;
                else throw new Exception(ServoDataStructure.Lang.Tr("没有找到该机型的配置文件！"));
            }
            else
                throw new Exception(ServoDataStructure.Lang.Tr("没有找到该机型的配置文件！"));
            return fileName;
        }
    }
}
