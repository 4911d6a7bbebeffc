/*
 * Reads identity, motor ratings, parameter groups, status and IDs from servo drives by slave
 * address through SerialComm word reads, and keeps the identity in the static SerMotInfo that the
 * version, status-display and series checks below read. ReadDeviceInfo rebuilds SerMotInfo and
 * sets the project's axis type, and ReadMotorInfo then fills SerMotInfo.MotorBaiscInfos per slave.
 * When connected, MotorParas_P1_P3, GetPulsePerRevolutionNum and GetGearRatio index that
 * dictionary by slave, so both reads must already have run for that slave. Values read back are
 * copied into the project's parameter lists through UpdatePara, and ServoDataProcessing snapshots
 * a project into Compare.ProPara and rebuilds ServoDefault. The version helpers use the drive's
 * firmware string when it is set and fall back to the project file's version when it is null.
 */
using MotorSelection.Definition.Class;
using Servo.Communication;
using Servo.ServoPara;
using Utility;
using Utility.ServoDataStructure;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace Servo.ServoAndMotorInfo
{
    /// <summary>
    /// 伺服电机信息
    /// </summary>
    public class ServoInformation
    {
        //DS5-3-1的硬件版本取值范围
        internal const Int32 HighPowerModel = 1001100020;
        /// <summary>
        /// HighPowerModel and DifHareWare are used together in ReadDeviceInfo and GetRealName: a
        /// DS5C drive counts as the DS5C1 variant only when its 32-bit model value is at least
        /// HighPowerModel and its hardware-version word is at least DifHareWare, compared as a
        /// signed 16-bit value.
        /// </summary>
        internal const Int16 DifHareWare = 0x3161;
        /// <summary>
        /// The static readonly field fixes only the reference; the List contents stay mutable, so
        /// any code that adds to or removes from these lists changes them for every user in the
        /// process.
        /// </summary>
        internal static readonly List<string> VerConvertShieldParas = new List<string>() { "P0-46", "P0-60", "P0-61", "P0-68", "P0-81", "P0-82", "P1-65", "P1-66", "P1-67", "P2-61" };
        internal static readonly List<string> Ds5Cds5C1FilterParameter = new List<string>() { "P0-70", "P5-62", "P5-63" };
        /// <summary>
        /// 伺服电机型号
        /// </summary>
        public static DeviceInfo SerMotInfo = new DeviceInfo();

        /// <summary>
        /// 伺服电机缺省数据
        /// </summary>
        public static Dictionary<Int32, List<ServoParaVal>> ServoDefault = new Dictionary<Int32, List<ServoParaVal>>();

        /// <summary>
        /// 需要创建配置的参数
        /// </summary>
        public static List<string> MotorParas = new List<string>();

        /// <summary>
        /// 读取通讯设备信息
        /// </summary>
        /// <param name="slaveAdd">从站地址</param>
        internal static void ReadDeviceInfo(Byte slaveAdd)
        {
            // SerMotInfo is replaced before any read, so if the identity read below throws,
            // callers see an empty DeviceInfo rather than the previous drive's data.
            SerMotInfo = new DeviceInfo();
            // Fifteen words from the identity block; by the code below, word 0 is the power
            // frequency, 1 the series code, 7 the firmware version, 8 the hardware version, 9 to
            // 11 the runtime and 12 to 14 the current running time.
            short[] data = new Int16[15];

            //读取设备信息
            SerialComm.ReadWords(slaveAdd, (ushort)ServoMotoInfoAdd.Servoadd, data);

            // An all-zero block is treated as no drive at that address and reported as a
            // TimeoutException, the same exception type used for communication timeouts.
            if (new List<short>(data).TrueForAll(o => o == 0))
            {
                throw new TimeoutException();
            }

            // Always one of 49, 50 or 51, because ReadSerialType maps any other value, or a failed
            // read, to 49.
            var servotype = ReadSerialType(slaveAdd);

            short[] model = new Int16[2];
            // Two words forming a 32-bit model value, low word first.
            SerialComm.ReadWords(slaveAdd, (ushort)ServoMotoInfoAdd.ServoMol, model);

            // Called before data[1] is remapped below, so the natural frequency is chosen from the
            // raw series code (for example 50 rather than 30).
            SerMotInfo.NaturalFrequency = GetNaturalFre(slaveAdd, data[1], servotype, data[7]);
            // Four hex digits in upper case, for example a word of 0x3740 becomes "3740"; the
            // Version helpers parse this string back with base 16, so its format must stay as
            // produced here.
            SerMotInfo.Firmversion = string.Format("{0:x4}", data[7]).ToUpper(); //固件版本
            SerMotInfo.Hardversion = string.Format("{0:x4}", data[8]); //硬件版本
            // The three words are joined without padding, so 12, 5 and 30 give "12:5:30".
            SerMotInfo.Runtime = string.Format("{0}:{1}:{2}", data[9], data[10], data[11]);
            SerMotInfo.CurrentRunningTime = string.Format("{0}:{1}:{2}", data[12], data[13], data[14]);
            // The UInt16 cast makes values above 32767 print as positive, so a raw -1 shows as
            // "65535".
            SerMotInfo.Powfrequency = ((UInt16)data[0]).ToString();

            // Both words are widened as unsigned before combining, so model[0] = -1 and model[1] =
            // 2 give 65535 + (2 << 16) = 196607; a high word of 0x8000 or more shifts into the
            // sign bit and yields a negative int.
            var modelVal = (UInt16)model[0] + (Convert.ToInt32((UInt16)model[1]) << 16);
            // Tracks whether one of the branches below decided the axis type; if none did, the
            // type falls back to Single.
            var axisTypeFound = false;
            //获得轴类型
            if (data[1] == 3 || data[1] == 5)
            {
                // For series codes 3 and 5 with type 51, the axis count is found by probing slave
                // addresses 0 to 7 in order with a one-word read.
                if (servotype == 51)
                {
                    axisTypeFound = true;
                    // The first address above 0 whose read returns a result other than 0, or
                    // throws, ends the probe and sets the axis type to that address minus one: if
                    // addresses 1 and 2 answer and 3 fails, the type becomes (AxisType)2.
                    for (byte i = 0; i <= 7; i++)
                    {
                        try
                        {
                            // Address 0 is excluded from deciding the type by the i != 0 test, so
                            // a result at address 0 only moves the loop on.
                            if ((Int32)SerialComm.ReadWords(i, 1, new short[1]) != 0 && i != 0)
                            {
                                //从机地址从0-7(如果为0，那么就是广播站地址了)，轴类型从NoConfigAxis-2Axis(共8个)
                                //如果从机地址为1，那么就是单轴，以此类推
                                ServoProject.ServoAxisType = (AxisType)(i - 1);
                                // If every address from 1 to 7 answers with 0, the loop ends
                                // without setting ServoAxisType, and because axisTypeFound is
                                // already true the previous value is kept.
                                break;
                            }
                        }
                        catch
                        {
                            // Any exception stops the probe; one thrown at address 0 leaves
                            // ServoAxisType unchanged.
                            if (i != 0)
                            {
                                //从机地址从0-7(如果为0，那么就是广播站地址了)，轴类型从NoConfigAxis-2Axis(共8个)
                                //如果从机地址为1，那么就是单轴，以此类推
                                ServoProject.ServoAxisType = (AxisType)(i - 1);
                            }
                            break;
                        }

                    }
                }
            }
            else if (data[1] == 1 || data[1] == 2)
            {
                if (servotype == 51)
                {
                    // Series codes 1 and 2 with type 51 are fixed to two axes without probing.
                    ServoProject.ServoAxisType = AxisType.TwoAxes;
                    axisTypeFound = true;
                }
            }

            if (!axisTypeFound)
            {
                // Reached for every other code and type, including 3 or 5 with a type other than
                // 51.
                ServoProject.ServoAxisType = AxisType.Single;
            }

            // Only series code and type pairs known to the project get a model name and
            // special-model lookup; any other drive keeps its raw series code and an empty model
            // name in the else branch.
            if (ServoProject.Serials.Exists(item => item.SerialVal == data[1] && item.SerialType == servotype))
            {

                short[] sp = new short[1];
                // A non-zero special-model word switches the serial lookup below from the series
                // code to SpecialNum.
                SerialComm.ReadWords(slaveAdd, (ushort)ServoMotoInfoAdd.SpecialModels, sp);
                
                // Set from the raw series code before it is remapped from 50 to 30 on the next
                // lines.
                ServoWaveformCurve.InitControl.IsDs3Float = data[1] == 50;

                if (data[1] == 50 && servotype == 49)
                {
                    // Series 50 with type 49 is looked up as series 30, so both share the same
                    // serial entry.
                    data[1] = 30;
                }

                // Uses the raw hardware word data[8], compared as signed, so a hardware word of
                // 0x8000 or more is negative and never passes.
                if (data[1] == (int)MachineProtocol.DS5C && servotype == 49 && modelVal >= HighPowerModel && data[8] >= DifHareWare)
                {
                    data[1] = (short)MachineProtocol.Ds5C1;
                }

                // With sp[0] == 0 the match is on the (possibly remapped) series code; otherwise
                // it is on SpecialNum; both also require the same serial type.
                var serial = ServoProject.Serials.Find(item => sp[0] == 0 ? item.SerialVal == data[1] && item.SerialType == servotype : item.SpecialNum == sp[0] && item.SerialType == servotype);


                // Stores the series value of the matched entry, which after the remaps above can
                // differ from the raw code read from the drive.
                SerMotInfo.Servoseries = serial.SerialVal; //型号系列码

                if (serial.SerialVal == (int)MachineProtocol.DS5_3 && modelVal == HighPowerModel + 400000)
                {
                    modelVal = HighPowerModel + 400000;
                }

                // A DS5_3 model of HighPowerModel + 1000 is looked up as HighPowerModel, so
                // 1001101020 resolves to the 1001100020 entry.
                if (serial.SerialVal == (int)MachineProtocol.DS5_3 && modelVal == HighPowerModel + 1000)
                {
                    modelVal = HighPowerModel;
                }

                // An unmatched model value leaves the displayed type empty, and GetRealName
                // returns an empty name unchanged.
                var index = serial.Types.FindIndex(item => item.ModelVal == modelVal);
                SerMotInfo.Servotype = index != -1 ? serial.Types[index].Name : ""; //型号码（显示的型号）
                SerMotInfo.Servotype = GetRealName(SerMotInfo.Servotype, data[1], modelVal, data[8]);

                SerMotInfo.SerialNo = serial.SerialType;//序列码
                // ZJNum is set only for special models; otherwise it keeps the value from the
                // DeviceInfo created at the start.
                if (sp[0] != 0)
                {
                    SerMotInfo.ZJNum = sp[0];
                }
            }
            else
            {
                // An unknown drive is stored with its raw series code and serial type, an empty
                // model name and ZJNum 0.
                SerMotInfo.Servoseries = data[1];
                SerMotInfo.Servotype = "";
                SerMotInfo.SerialNo = servotype;//序列码
                SerMotInfo.ZJNum = 0;
            }
        }

        /// <summary>
        /// Renames a model for a DS5C high-power, new-hardware drive by replacing the first
        /// dash-separated part with "DS5C1", so "A-B-C" becomes "DS5C1-B-C"; empty names and names
        /// that do not split into exactly three parts are returned as given.
        /// </summary>
        private static string GetRealName(string name, short serialNo, Int32 modelVal, Int16 hardVer)
        {
            if (String.IsNullOrEmpty(name))
            {
                return name;
            }
            if (serialNo == (int)MachineProtocol.DS5C && modelVal >= HighPowerModel && hardVer >= DifHareWare)
            {
                // Empty parts are dropped, so "A--B-C" still counts as three parts and is rebuilt
                // as "DS5C1-B-C" without the empty segment.
                var strArr = name.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
                if (strArr.Length != 3)
                {
                    return name;
                }
                strArr[0] = "DS5C1"; 
                return String.Join("-", strArr);
            }
            return name;
        }

        /// <summary>
        /// 读取伺服电机基本信息(通讯连接的情况)
        /// </summary>
        internal static void ReadMotorInfo(List<Byte> slaveAdds, Int16 typecode, Int16 serialType)
        {
            // The dictionary is recreated on each call, so only the slaves passed in this call
            // remain; a slave listed twice makes Add throw ArgumentException.
            SerMotInfo.MotorBaiscInfos = new Dictionary<Byte, MotorBasicInfo>();
            slaveAdds.ForEach(slaveAdd =>
            {
                var motorInfo = new MotorBasicInfo();
                // Chooses the register layout: the older layout (11 words at MotorInfoAdd) when
                // the series code is below DS5 and the serial type is 49, otherwise 13 words at
                // Ds5BaftAdd.
                var isDs3 = typecode < (int)MachineProtocol.DS5 && serialType == 49;
                var addr = isDs3 ? (UInt16)ServoMotoInfoAdd.MotorInfoAdd : (UInt16)ServoMotoInfoAdd.Ds5BaftAdd;
                var len = isDs3 ? 11 : 13;
                short[] motorinfo = new Int16[len];
                SerialComm.ReadWords(slaveAdd, addr, motorinfo);
                // The motor code is kept as four upper-case hex digits, and that string is the key
                // passed to GetMotorName.
                motorInfo.Motorcode = string.Format("{0:x4}", motorinfo[0]).ToUpper();   //电机型号码

                // GetMotorName receives the layout flag and the hex code string.
                motorInfo.Motormodel = ServoProject.MotorInfo.GetMotorName(isDs3, motorInfo.Motorcode);   //电机型号

                if (isDs3)
                {
                    motorInfo.Ratedspeed = motorinfo[2].ToString(); //额定速度
                    motorInfo.Maxspeed = motorinfo[3].ToString(); //最大速度
                    // Currents are stored in hundredths, so a word of 350 becomes 3.50.
                    motorInfo.Ratedcurrent = (Decimal)motorinfo[8] / 100;//额定电流

                    motorInfo.Peakcurrent = (Decimal)motorinfo[9] / 100;//峰值电流

                    // The torque string uses the current culture, so 125 becomes "1.25" or "1,25"
                    // depending on the machine's settings.
                    motorInfo.Ratedtorque = (motorinfo[10] / 100.0).ToString(CultureInfo.CurrentCulture);//额定扭矩
                    // Feedback precision is a 32-bit count built from two words, low word first,
                    // each widened as unsigned.
                    motorInfo.Feedprecision = (((UInt16)motorinfo[4]) + (Convert.ToInt32((UInt16)motorinfo[5]) << 16)).ToString(); //反馈精度
                }
                else //DS5
                {
                    motorInfo.Ratedspeed = motorinfo[5].ToString(); //额定速度
                    motorInfo.Maxspeed = motorinfo[6].ToString(); //最大速度
                    motorInfo.Ratedcurrent = (Decimal)motorinfo[9] / 100;//额定电流

                    motorInfo.Peakcurrent = (Decimal)motorinfo[10] / 100;//峰值电流

                    motorInfo.Ratedtorque = (motorinfo[12] / 100.0).ToString(CultureInfo.CurrentCulture);//额定扭矩
                    // In this layout the word is a power of two, so 17 becomes 131072; the string
                    // uses the current culture, and GetPulsePerRevolutionNum parses it back with
                    // Double.Parse.
                    motorInfo.Feedprecision = Math.Pow(2, motorinfo[7]).ToString(CultureInfo.CurrentCulture); //反馈精度    转子轴上一转反馈的脉冲个数[2^17]
                }

                SerMotInfo.MotorBaiscInfos.Add(slaveAdd, motorInfo);
            }
             );
        }

        /// <summary>
        /// 读取伺服序列码
        /// </summary>
        /// <param name="slaveAddr"></param>
        /// <returns></returns>
        private static Int16 ReadSerialType(Byte slaveAddr)
        {
            // Returns the serial type read from the drive when it is 49, 50 or 51; any other
            // value, or any exception from the read, gives 49.
            var addr = ServoMotoInfoAdd.ServoType;
            var servotype = new Int16[1];
            try
            {
                SerialComm.ReadWords(slaveAddr, (ushort)addr, servotype);
                if (servotype[0] != 49 && servotype[0] != 50 && servotype[0] != 51)
                {
                    servotype[0] = 49;
                }
            }
            catch (Exception)
            {
                servotype[0] = 49;
            }
            return servotype[0];
        }

        /// <summary>
        /// 读取伺服分组数据(只包含连接的通讯设备的参数)
        /// </summary>
        /// <param name="slaveAdds">连接的从站地址</param>
        /// <param name="groupname">group字符串</param>
        /// <returns>key为参数分组里的索引</returns>
        public static List<ServoParaVal> GroupData(Byte slaveAdds, String groupname, Action<Int32> processbarNotify = null)
        {
            // Starts from the background project's parameter list for the group, then fills one
            // word buffer per block from the drive, and lets ServoComm.Read map the buffers onto
            // the parameter values.
            var servoParaVals = ServoProject.BackgroundProject.AllParas.GetServoParaVal(0, 1, groupname);
            var dic = new Dictionary<DeviceInfo.PGroupParameter, Int16[]>();
            String errMsg = null;
            if (groupname == "P")
            {
                //从7681开始读取16个P组的长度数据
                var plens = InteractiveInterface.ReadHoldingRegisters(slaveAdds, 7681, 16);
                // Each block's length comes from the drive, one register per block starting at
                // 7681; a length of 0 gives an empty buffer for that block.
                dic.Add(DeviceInfo.PGroupParameter.P100, new Int16[plens[0]]);
                dic.Add(DeviceInfo.PGroupParameter.P200, new Int16[plens[1]]);
                dic.Add(DeviceInfo.PGroupParameter.P300, new Int16[plens[2]]);
                dic.Add(DeviceInfo.PGroupParameter.P400, new Int16[plens[3]]);
                dic.Add(DeviceInfo.PGroupParameter.P500, new Int16[plens[4]]);
                dic.Add(DeviceInfo.PGroupParameter.P600, new Int16[plens[5]]);
                dic.Add(DeviceInfo.PGroupParameter.P700, new Int16[plens[6]]);
                dic.Add(DeviceInfo.PGroupParameter.P800, new Int16[plens[7]]);
                dic.Add(DeviceInfo.PGroupParameter.P900, new Int16[plens[8]]);
                dic.Add(DeviceInfo.PGroupParameter.PA00, new Int16[plens[9]]);
                dic.Add(DeviceInfo.PGroupParameter.PB00, new Int16[plens[10]]);
                dic.Add(DeviceInfo.PGroupParameter.PC00, new Int16[plens[11]]);
                dic.Add(DeviceInfo.PGroupParameter.PD00, new Int16[plens[12]]);
                dic.Add(DeviceInfo.PGroupParameter.PE00, new Int16[plens[13]]);
                dic.Add(DeviceInfo.PGroupParameter.PF00, new Int16[plens[14]]);
                dic.Add(DeviceInfo.PGroupParameter.Pf00, new Int16[plens[15]]);

                try
                {
                    errMsg = null;
                    // Blocks sit at 0x0100 steps from 0x0000; an exception stops the remaining
                    // reads, so earlier buffers are filled and later ones stay zero, and
                    // processing still continues to ServoComm.Read after the message.
                    SerialComm.ReadWords(slaveAdds, 0x0000, dic[DeviceInfo.PGroupParameter.P100]);
                    SerialComm.ReadWords(slaveAdds, 0x0100, dic[DeviceInfo.PGroupParameter.P200]);
                    SerialComm.ReadWords(slaveAdds, 0x0200, dic[DeviceInfo.PGroupParameter.P300]);
                    SerialComm.ReadWords(slaveAdds, 0x0300, dic[DeviceInfo.PGroupParameter.P400]);
                    SerialComm.ReadWords(slaveAdds, 0x0400, dic[DeviceInfo.PGroupParameter.P500]);
                    SerialComm.ReadWords(slaveAdds, 0x0500, dic[DeviceInfo.PGroupParameter.P600]);
                    SerialComm.ReadWords(slaveAdds, 0x0600, dic[DeviceInfo.PGroupParameter.P700]);
                    SerialComm.ReadWords(slaveAdds, 0x0700, dic[DeviceInfo.PGroupParameter.P800]);
                    SerialComm.ReadWords(slaveAdds, 0x0800, dic[DeviceInfo.PGroupParameter.P900]);
                    SerialComm.ReadWords(slaveAdds, 0x0900, dic[DeviceInfo.PGroupParameter.PA00]);
                    SerialComm.ReadWords(slaveAdds, 0x0a00, dic[DeviceInfo.PGroupParameter.PB00]);
                    SerialComm.ReadWords(slaveAdds, 0x0b00, dic[DeviceInfo.PGroupParameter.PC00]);
                    SerialComm.ReadWords(slaveAdds, 0x0c00, dic[DeviceInfo.PGroupParameter.PD00]);
                    SerialComm.ReadWords(slaveAdds, 0x0d00, dic[DeviceInfo.PGroupParameter.PE00]);
                    SerialComm.ReadWords(slaveAdds, 0x0e00, dic[DeviceInfo.PGroupParameter.PF00]);
                    SerialComm.ReadWords(slaveAdds, 0x0f00, dic[DeviceInfo.PGroupParameter.Pf00]);
                }
                catch (TimeoutException)
                {
                    // errMsg is null here, and += on a null string yields only the appended text.
                    errMsg += String.Format("{0}：{1}\r\n", Lang.Tr("读取P组参数时报错"), Lang.Tr("通讯超时。"));
                }
                catch (IllegalException ex)
                {
                    errMsg += String.Format("{0}：{1}\r\n", Lang.Tr("读取P组参数时报错"), ex.ErrMsg);
                }
                catch (UnauthorizedAccessException)
                {
                    errMsg += String.Format("{0}：{1}\r\n", Lang.Tr("读取P组参数时报错"), Lang.Tr("端口被关闭。"));
                }
                catch (Exception ex)
                {
                    errMsg += String.Format("{0}：{1}\r\n", Lang.Tr("读取P组参数时报错"), ex.Message);
                }
                finally
                {
                    // One message box per failed group read; the method still returns whatever
                    // ServoComm.Read produces from the buffers.
                    if (errMsg != null && errMsg != "")
                    {
                        MessageBox.Show(errMsg);
                    }
                }
            }

            if (groupname == "U")
            {
                //从7698开始读取6个U组的长度数据
                var ulens = InteractiveInterface.ReadHoldingRegisters(slaveAdds, 7698, 6);

                // The U group uses six block lengths read from register 7698 onward, and its
                // blocks are read at 0x1000 to 0x1500.
                dic.Add(DeviceInfo.PGroupParameter.U000, new Int16[ulens[0]]);
                dic.Add(DeviceInfo.PGroupParameter.U100, new Int16[ulens[1]]);
                dic.Add(DeviceInfo.PGroupParameter.U200, new Int16[ulens[2]]);
                dic.Add(DeviceInfo.PGroupParameter.U300, new Int16[ulens[3]]);
                dic.Add(DeviceInfo.PGroupParameter.U400, new Int16[ulens[4]]);
                dic.Add(DeviceInfo.PGroupParameter.U500, new Int16[ulens[5]]);

                try
                {
                    errMsg = null;
                    SerialComm.ReadWords(slaveAdds, 0x1000, dic[DeviceInfo.PGroupParameter.U000]);
                    SerialComm.ReadWords(slaveAdds, 0x1100, dic[DeviceInfo.PGroupParameter.U100]);
                    SerialComm.ReadWords(slaveAdds, 0x1200, dic[DeviceInfo.PGroupParameter.U200]);
                    SerialComm.ReadWords(slaveAdds, 0x1300, dic[DeviceInfo.PGroupParameter.U300]);
                    SerialComm.ReadWords(slaveAdds, 0x1400, dic[DeviceInfo.PGroupParameter.U400]);
                    SerialComm.ReadWords(slaveAdds, 0x1500, dic[DeviceInfo.PGroupParameter.U500]);
                }
                catch (TimeoutException)
                {
                    errMsg += String.Format("{0}：{1}\r\n", Lang.Tr("读取U组参数时报错"), Lang.Tr("通讯超时。"));
                }
                catch (IllegalException ex)
                {
                    errMsg += String.Format("{0}：{1}\r\n", Lang.Tr("读取U组参数时报错"), ex.ErrMsg);
                }
                catch (UnauthorizedAccessException)
                {
                    errMsg += String.Format("{0}：{1}\r\n", Lang.Tr("读取U组参数时报错"), Lang.Tr("端口被关闭。"));
                }
                catch (Exception ex)
                {
                    errMsg += String.Format("{0}：{1}\r\n", Lang.Tr("读取U组参数时报错"), ex.Message);
                }
                finally
                {
                    if (errMsg != null && errMsg != "")
                    {
                        MessageBox.Show(errMsg);
                    }
                }
            }
           
            // For any group name other than "P" or "U", dic stays empty and the read receives no
            // block buffers.
            servoParaVals = ServoPara.ServoComm.Read(slaveAdds, servoParaVals, dic, processbarNotify);
           
            return servoParaVals;
        }

        /// <summary>
        /// 读取伺服分组数据(只包含连接的通讯设备的参数)
        /// </summary>
        /// <param name="slaveAdds">连接的从站地址</param>
        /// <param name="groupname">group字符串</param>
        /// <returns>key为站号，value为读取的数据</returns>
        public static Dictionary<Int32, List<ServoParaVal>> GroupData(List<Byte> slaveAdds, String groupname, Action<Int32> processbarNotify = null)
        {
            // One entry per slave; a slave listed twice makes Add throw, and each slave's failed
            // block read can show its own message box.
            var result = new Dictionary<int, List<ServoParaVal>>();
            slaveAdds.ForEach(slaveAdd =>
            {
                result.Add(slaveAdd, GroupData(slaveAdd, groupname, processbarNotify));
            });
            return result;
        }


        /// <summary>
        /// 读取PDO参数
        /// </summary>
        /// <param name="slaveAdds"></param>
        /// <param name="processbarNotify"></param>
        /// <returns></returns>
        internal static Dictionary<int, List<ServoParaVal>> GetPdoConfig(List<byte> slaveAdds, Action<int> processbarNotify = null)
        {
            var result = new Dictionary<int, List<ServoParaVal>>();
            slaveAdds.ForEach(slaveAdd =>
            {
                // A new parameter list is taken for every slave, so results for different slaves
                // do not share ServoParaVal objects.
                var servoParaVals = ServoProject.BackgroundProject.AllParas.GetServoParaVal(0, 2, "#x");
                string errMsg;
                // The error message from the CANopen read is not passed on; each slave's list is
                // added whatever the outcome.
                servoParaVals = ServoPara.ServoComm.ReadCanOpen(slaveAdd, servoParaVals, out errMsg, processbarNotify);
                result.Add(slaveAdd, servoParaVals);
            });
            return result;
        }

        /// <summary>
        /// 获取固件伺服的信赖频率
        /// </summary>
        /// <param name="slaveAdd"></param>
        /// <param name="serialcode"></param>
        /// <param name="serialtype"></param>
        /// <param name="Firmversion"></param>
        /// <returns></returns>
        private static int GetNaturalFre(Byte slaveAdd, Int16 serialcode, Int16 serialtype, Int16 Firmversion)
        {
            // The checks below run in sequence and a later match overwrites an earlier one; for
            // example a series code of 60 with firmware "3791" or higher ends at Ds5Ds5NatFre
            // whatever the previous checks set, and a code matching none of them returns 0.
            var Frequency = 0;//信赖频率
            // The firmware word is formatted as hex and parsed back with base 16 below, so
            // firmware of 0x8000 or more compares as negative.
            var VER = string.Format("{0:x4}", Firmversion).ToUpper();
            if (serialcode == 30 || serialcode == 50)
            {
                if (serialtype == 49)
                {
                    Frequency = (int)NatFrequencu.Ds3Ds5NatFre;
                }
            }
            if (serialcode == 31 && serialtype == 49)
            {
                Frequency = (int)NatFrequencu.Ds3ENatFre;
            }

            if (serialcode >= (int)MachineProtocol.DS5 || serialtype > 49)
            {
                Frequency = (int)NatFrequencu.Ds5BaftNatFre;
            }

            if ((serialcode == 1 || serialcode == 60) && Convert.ToInt16(VER, 16) >= 0x3791 || (serialcode == 64 && serialtype == 49 || serialcode == 62 && serialtype == 49))
            {
                Frequency = (int)NatFrequencu.Ds5Ds5NatFre;
            }
            if (serialcode == 61 && serialtype == 49)
            {
                Frequency = (int)NatFrequencu.Ds5l2NatFre;
            }
            // For the DS5C2 family the frequency is read from the drive and doubled, as unsigned,
            // so a word of 2500 gives 5000 and 0xFFFF gives 131070; this overrides every earlier
            // choice.
            if (DeviceInfo.IsDS5C2ofTheSameKind(serialcode))
            {
                short[] tmpData = new Int16[1];
                SerialComm.ReadWords(slaveAdd, (ushort)ServoMotoInfoAdd.DS5C2NatFrequencu, tmpData);
                Frequency = (UInt16)tmpData[0] * 2;
            }
            return Frequency;
        }

        /// <summary>
        /// 获取串口波特率的配置
        /// </summary>
        /// <returns></returns>
        internal static Dictionary<Int32, List<ServoParaVal>> GetBaudRateConfig()
        {
            // Reads the baud-rate field "P7-11.0～1" from each axis; the ContainsKey guard means an
            // axis number repeated by GetAxisCount gets two entries in its list instead of
            // throwing.
            var dic = new Dictionary<Int32, List<ServoParaVal>>();
            ServoProject.GetAxisCount().ForEach(p =>
            {
                if (!dic.ContainsKey(p)) dic.Add(p, new List<ServoParaVal>());
                dic[p].Add(InteractiveInterface.ReadSingleParam(p, new ServoParaVal("P7-11.0～1", 0)));
            });
            return dic;
        }

        /// <summary>
        /// 设置波特率的配置
        /// </summary>
        /// <returns></returns>
        internal static Dictionary<Int32, List<ServoParaVal>> SetBaudRateConfig()
        {
            // Builds the same per-axis layout as GetBaudRateConfig with the value 9 for each axis;
            // nothing is sent to a drive here.
            var dic = new Dictionary<Int32, List<ServoParaVal>>();
            ServoProject.GetAxisCount().ForEach(p =>
            {
                if (!dic.ContainsKey(p)) dic.Add(p, new List<ServoParaVal>());
                dic[p].Add(new ServoParaVal("P7-11.0～1", 9));
            });
            return dic;
        }

        /// <summary>
        /// 写入与串口相关的参数，更新对应的MDB参数状态
        /// </summary>
        /// <param name="slaveAdd"></param>
        /// <param name="list"></param>
        /// <param name="isExistP001"></param>
        /// <param name="errMsg"></param>
        /// <returns>是否执行成功</returns>
        public static bool UpdateP5PortParams(byte slaveAdd, List<ServoParaVal> list, bool isExistP001, out string errMsg)
        {
            // Chooses which terminal-setting parameters to read back from the drive: all of them
            // when isExistP001 is set, otherwise only those with a non-zero value in the slave's
            // PgroupInfo or CurrentFormData.
            var canOpenList = ServoProject.BackgroundProject.AllParas.GetTerminalSetParamList();
            var items = new List<ServoParaVal>();
            canOpenList.ForEach(o =>
            {
                if (isExistP001)//若只有P001文件则直接读
                {
                    items.Add(new ServoParaVal(o.SerialNumber, 0, slaveAdd));
                }
                else
                {
                    //精简文件存在则取值精简文件
                    var pindex = ServoProject.BackgroundProject.PgroupInfo[slaveAdd].FindIndex(p => p.SerialNumber == o.SerialNumber && p.Value != 0);
                    //参数列表中存在则取值参数列表
                    var lindex = ServoProject.BackgroundProject.CurrentFormData[slaveAdd].FindIndex(p => p.SerialNumber == o.SerialNumber && p.Value != 0);
                    // A parameter whose value is 0 in both lists, or absent from both, is not
                    // read.
                    if (pindex != -1 || lindex != -1)
                    {
                        // Avoids reading the same serial number twice when the terminal list
                        // repeats it.
                        if (!items.Exists(p => p.SerialNumber == o.SerialNumber))
                        {
                            items.Add(new ServoParaVal(o.SerialNumber, 0, slaveAdd));
                        }
                    }
                }
            });
            // Read values are applied below even when errMsg reports an error; the return value
            // only reflects whether errMsg is empty.
            items = ServoPara.ServoComm.Read(slaveAdd, items, out errMsg);
            items.ForEach(item =>
            {
                // Parameters the caller passed in list are skipped, so values the caller is
                // writing are not overwritten by the read-back.
                if (!list.Exists(l => l.SerialNumber == item.SerialNumber))
                {
                    UpdatePara(slaveAdd, item);
                }
            });
            return String.IsNullOrEmpty(errMsg);
        }


        /// <summary>
        /// 读取参数列表中的参数列表中的参数值（2, 4, "0002>4003", "5003~500b", "2204", "710a", "S_Data",..."P1-00",..."PE-30",..."#x32ca.0",..."#x60b9.11"）
        /// </summary>
        /// <param name="slaveAdd"></param> 
        public static void UpdateRelatedParameters(Byte slaveAdd, List<String> paramsList)
        {
            // Each name becomes a zero-valued request; the values come from the drive read on the
            // next line.
            var paras = paramsList.ConvertAll(o => new ServoParaVal(o, 0));

            paras = ServoPara.ServoComm.Read(slaveAdd, paras);

            paras.ForEach(item =>
            {
                UpdatePara(slaveAdd, item);
            });
        }


        /// <summary>
        /// 更新拷贝在4个地方的参数（参数列表，PgroupInfo，UgroupInfo，CanOpenConfig）
        /// </summary>
        /// <param name="slaveAdd"></param>
        /// <param name="data"></param>
        public static void UpdatePara(Byte slaveAdd, ServoParaVal data)
        {
            // CurrentFormData, PgroupInfo and CanOpenConfigInfo must all hold an entry for
            // slaveAdd, otherwise a KeyNotFoundException escapes; the U group copy is the only one
            // whose absence is tolerated.
            ParamsListUpdate(ServoProject.BackgroundProject.CurrentFormData[slaveAdd], data);
            ParamsListUpdate(ServoProject.BackgroundProject.PgroupInfo[slaveAdd], data);
            try
            {
                // Skipped while no U group data is loaded; any exception from this copy is
                // swallowed.
                if (ServoProject.BackgroundProject.UgroupInfo.Count != 0)
                {
                    ParamsListUpdate(ServoProject.BackgroundProject.UgroupInfo[slaveAdd], data);
                }
            }
            catch { }

            ParamsListUpdate(ServoProject.BackgroundProject.CanOpenConfigInfo[slaveAdd], data);
            /*以上的4个还不足以反映出项目与屏体界面的原始值（项目保存比对时也需要使用最新值）*/
            ParamsListUpdate(Compare.ProPara.Group.FindAll(o => o.AxisNum == slaveAdd), data);
            ParamsListUpdate(Compare.ProPara.CanOpenConfig.FindAll(o => o.AxisNum == slaveAdd), data);
        }

        /// <summary>
        /// 更新列表中的参数
        /// </summary>
        /// <param name="paramsLiat"></param>
        /// <param name="para"></param>
        private static void ParamsListUpdate(List<ServoParaVal> paramsLiat, ServoParaVal para)
        {
            // Uses para.IsUnEqualValue as the match test; only the first matching entry is updated
            // and a list with no match is left untouched.
            var index = paramsLiat.FindIndex(para.IsUnEqualValue);
            if (index == -1) return;

            paramsLiat[index].Value = para.Value;
        }

        /// <summary>
        /// 更新改变值
        /// </summary>
        /// <param name="changedlist"></param>
        /// <param name="savedlist"></param>
        public static void UpdateChangedPara(Dictionary<Int32, List<ServoParaVal>> changedlist, List<ServoParaVal> savedlist)
        {
            foreach (var axisNum in changedlist.Keys)
            {
                changedlist[axisNum].ForEach(changed =>
                {
                    // The saved entry must match by IsUnEqualValue and also belong to the same
                    // axis; only the first such entry gets the changed value.
                    var findp = savedlist.FindIndex(o => changed.IsUnEqualValue(o) && o.AxisNum == axisNum);
                    if (findp != -1)
                    {
                        savedlist[findp].Value = changed.Value;
                    }
                });
            }
        }

        /// <summary>
        /// 解除使能
        /// </summary>
        public static void StopEnable(Byte slaveAdd)
        {
            // Acts only in manual-adjust mode and only after the user confirms.
            if (GetServoOperatingMode(slaveAdd) != OperatingMode.Madjust)
            {
                return;
            }
            if (Util.ShowAskMsg(Lang.Tr("是否退出手动调整状态？")) != DialogResult.OK) return;
            // Every axis is stopped, not only slaveAdd; the extra MotorStop below is sent to
            // slaveAdd alone and only for a normal DS5 drive.
            ServoProject.GetAxisCount().ForEach(TestRunStop);

            if (!ServoInformation.SerMotInfo.IsNormalDs5())
            {
                return;
            }
            MotorStop(slaveAdd, false);

        }

        /// <summary>
        /// Does nothing while the serial port is closed; otherwise writes a zero word to each
        /// command register, clearing the jog command type first.
        /// </summary>
        public static void TestRunStop(Byte slaveAdd)
        {
            //设置"普通点动命令"类型
            if (!ServoProject.SerialPortState)
            {
                return;
            }
            SerialComm.WriteWords(slaveAdd, 0x2105, new Int16[1]);
            //设置"驱动允许"为禁止
            ServoProject.ServoEnable[slaveAdd] = false;
            SerialComm.WriteWords(slaveAdd, 0x2100, new Int16[1]);
            SerialComm.WriteWords(slaveAdd, 0x2101, new Int16[1]);
        }

        public static void MotorStop(Byte slaveAdd, bool is355C)
        {
            // Blocks the calling thread for one second before the stop command is written.
            System.Threading.Thread.Sleep(1000);
            SerialComm.WriteWords(slaveAdd, 0x2107, new Int16[] { 0x0a00 });
            // With is355C set only the 0x2107 command is written; the jog command type register is
            // then left as it is.
            if (is355C) return;
            SerialComm.WriteWords(slaveAdd, 0x2105, new Int16[1]);
        }


        /// <summary>
        /// 给Command调用的WriteData方法,返回是否写成功与写入错误提示
        /// </summary>
        /// <param name="writeData"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        internal static bool WriteData(Dictionary<Int32, List<ServoParaVal>> writeData, out String errMsg)
        {
            // Writes each axis's parameters in three groups split by serial number; returns false
            // at the first axis whose ordinary write reports an error, after restoring ReadFlag.
            errMsg = "";

            List<ServoParaVal> P7List = new List<ServoParaVal>();

            // ReadFlag is cleared while writing and set again at the end, or on an early return,
            // only if it was set on entry.
            Boolean readFlagWasSet = MainForm.Instance.ReadFlag;
            if (MainForm.Instance.ReadFlag)
            {
                MainForm.Instance.ReadFlag = false;
            }

            foreach (var key in writeData.Keys)
            {
                if (writeData[key].Count != 0)
                {
                    List<ServoParaVal> restWrite = new List<ServoParaVal>();
                    List<ServoParaVal> serialWrite = new List<ServoParaVal>();
                    List<ServoParaVal> canOpenListWrite = new List<ServoParaVal>();
                    writeData[key].ForEach(para => //过滤掉P7-10，P7-11
                    {
                        // A substring test, so sub-fields such as "P7-11.0～1" also go to the
                        // serial-port group and are written after the other parameters.
                        if (para.SerialNumber.Contains("P7-10") || para.SerialNumber.Contains("P7-11"))
                        {
                            serialWrite.Add(para);
                        }
                        else if (para.SerialNumber.Contains("#x"))
                        {
                            canOpenListWrite.Add(para);
                        }
                        else
                        {
                            restWrite.Add(para);
                        }
                    });
                    // Axes processed before a failing one have already been written; the failing
                    // axis's serial-port parameters are not written.
                    ServoComm.Write(Convert.ToByte(key), restWrite, out errMsg);//写P7-10，P7-11以外的参数
                    if (!string.IsNullOrEmpty(errMsg))
                    {
                        if (readFlagWasSet)
                        {
                            MainForm.Instance.ReadFlag = true;
                        }
                        return false;
                    }

                    // Collected for all axes with their axis number, since RefreshPort below
                    // receives the whole list for every key.
                    P7List.AddRange(serialWrite.ConvertAll(r => new ServoParaVal(r.SerialNumber, r.Value, key)));
                    // Only one try is made for the serial-port parameters, and any exception is
                    // swallowed, so these writes never change the return value; the retry count
                    // goes back to 3 afterward in every case.
                    SerialComm.RetryNum = 1;
                    try
                    {
                        ServoComm.Write(Convert.ToByte(key), serialWrite);
                    }
                    catch (Exception)
                    {
                    }
                    SerialComm.RetryNum = 3;
                }
            }
            // Runs only after every axis has been written, passing the full P7List for each axis
            // key.
            foreach (var key in writeData.Keys)
            {
                //读取通讯串口下写入的参数信息              
                SerialComm.RefreshPort(Convert.ToByte(key), P7List);
            }
            if (readFlagWasSet)
            {
                MainForm.Instance.ReadFlag = true;
            }
            return true;
        }

        /// <summary>
        /// 从文件读取的数据将变量名替换；从组态界面读取的数据匹配成与文件类型一致的数据
        /// </summary>
        /// <param name="project">工程数据</param>
        public static void ServoDataProcessing(Project project)
        {
            SaveSevroPgroupData pdata = new SaveSevroPgroupData();
            // The comparison snapshot is cloned from the current SerMotInfo and the project's
            // groups before InitCurrentAndDefault runs.
            pdata.Clone(SerMotInfo, project.PgroupInfo, project.UgroupInfo, project.CanOpenConfigInfo);

            Compare.ProPara = pdata;

            project.InitCurrentAndDefault();
            //  项目文件中的参数名与程序使用的参数名的匹配
            ServoProject.GetAxisCount().ForEach(slaveAdd =>
            {
                // Axes without default data are skipped here; motor-derived defaults are adjusted
                // only for those that have it.
                if (project.DefaultParmsData.ContainsKey(slaveAdd))
                {
                    ServoInformation.MotorParas_P1_P3(slaveAdd, project.AllParas, project.DefaultParmsData[slaveAdd]);
                }
            });
            //缺省参数用于参数比较，一旦进入程序不该发生改变
            ServoDefault = new Dictionary<int, List<ServoParaVal>>();

            // Every axis returned by GetAxisCount must have an entry in DefaultParmsData here; a
            // missing one throws KeyNotFoundException.
            ServoProject.GetAxisCount().ForEach(slaveAdd =>
            {
                // New ServoParaVal objects are built from serial number and value, so later edits
                // to the project's defaults do not change ServoDefault.
                ServoDefault.Add(slaveAdd, project.DefaultParmsData[slaveAdd].ConvertAll(item => new ServoParaVal(item.SerialNumber, item.Value)));
            });

            //改变波形通道配置界面和图表波形名称
            ServoWaveformCurve.CurveAcquisition.CurveCollection.Instance.Config.SaveConfig.InitChannelConfig(
                ServoProject.GetAxisCount(), project.PgroupInfo);
        }

        /// <summary>
        /// For unsigned parameters keeps only the low 16 bits as an unsigned value, so -1 becomes
        /// 65535 and 70000 becomes 4464; signed values pass through unchanged.
        /// </summary>
        private static int CheckUnsigned(bool isunsigned, int val)
        {
            if (isunsigned)
            {
                return (UInt16)val;
            }
            else
            {
                return val;
            }

        }

        /// <summary>
        /// 更新p1-p3参数列表的值
        /// </summary>
        /// <param name="slaveAdd">边站地址</param>
        /// <param name="data">参数对应关系表</param>
        /// <param name="defaultList">参数列表</param>
        internal static void MotorParas_P1_P3(Byte slaveAdd, AllParameter data, List<ServoParaVal> defaultList)
        {
            // Adjusts motor-related defaults in defaultList: offline with a configured motor type,
            // P2-17 and P3 limits come from the motor-selection data; connected, they come from
            // the values ReadMotorInfo stored; connected DS5-family drives also get P1-39 to P1-62
            // and PE-00.0 from the drive.
            var hasMotorType = true;
            try
            {
                // Any exception while checking counts as no motor type configured.
                if (ServoProject.ServoDatas.PgroupData == null || ServoProject.ServoDatas.PgroupData.MotorType == null)
                {
                    hasMotorType = false;
                }
            }
            catch
            {
                hasMotorType = false;
            }
            var p3Para = new List<ServoParaVal>();
            //p3参数计算
            if (!ServoProject.SerialPortState && hasMotorType)
            {
                var motorDatas = MotorSelection.Comm.GetMotorInfosFunc();
                string[] motorCode;
                try
                {
                    // Motor names are separated by the full-width semicolon '；', and the slave
                    // address picks the element, so "M1；M2" gives "M2" for slave 1.
                    motorCode = ServoProject.ServoDatas.PgroupData.MotorType.Split('；');
                }
                catch
                {
                    return;
                }

                // A slave address beyond the list, or a name not in the motor data, leaves the
                // defaults unchanged.
                var index = slaveAdd < motorCode.Length ? motorDatas.FindIndex(item => item.MotorName == motorCode[slaveAdd]) : -1;
                if (index == -1)
                {
                    return;
                }
                // Peak is divided by 10 and rated by 1000, so MaximumCurrent 90 and RatedCurrent
                // 3000 give 9 / 3 = 3; the quotient is truncated, and a rated current of 0 gives
                // level 0.
                Decimal peakcurrent = ((Decimal)motorDatas[index].MaximumCurrent) / 10;
                Decimal ratedcurrent = ((Decimal)motorDatas[index].RatedCurrent) / 1000;
                var overCurrentLevel = ratedcurrent == 0 ? 0 : (Int32)(peakcurrent / ratedcurrent);
                // Integer arithmetic truncates: a rated speed of 3000 gives P2-17 = 1000 when
                // VersionAfter3640 is true and 2000 otherwise, and a maximum of 5000 gives P3-21
                // and P3-22 = 5500.
                p3Para = new List<ServoParaVal>()
                {
                    new ServoParaVal("P2-17",VersionAfter3640() ? (int)motorDatas[index].RatedSpeed/3 : (int)motorDatas[index].RatedSpeed*2/3), //根据固件版本获取系数：新版本除以3，否则乘以2/3
                    new ServoParaVal("P3-14",(int)motorDatas[index].MaximumSpeed), //速度指令上限
                    new ServoParaVal("P3-15",(int)motorDatas[index].MaximumSpeed), //速度指令下限
                    new ServoParaVal("P3-16",(int)motorDatas[index].RatedSpeed), //速度指令优先级切换门限分
                    new ServoParaVal("P3-17",(int)motorDatas[index].RatedSpeed), //速度指令优先级切换门限处理
                    new ServoParaVal("P3-19",(int)motorDatas[index].RatedSpeed), //速度指令优先级切换门限合
                    new ServoParaVal("P3-20",(int)motorDatas[index].RatedSpeed), //速度指令优先级切换门限断
                    new ServoParaVal("P3-21",(int)motorDatas[index].MaximumSpeed*11/10), //速度检测信号输出的过速度门限
                    new ServoParaVal("P3-22",(int)motorDatas[index].MaximumSpeed*11/10), //速度一致信号输出范围
                    new ServoParaVal("P3-28",overCurrentLevel), //过流检测水平正向
                    new ServoParaVal("P3-29",overCurrentLevel), //过电流检测水平负向
                    new ServoParaVal("P3-30",overCurrentLevel), //最大电流水平正向
                    new ServoParaVal("P3-31",overCurrentLevel), //最大电流水平负向
                    new ServoParaVal("P3-38",overCurrentLevel), //自动增益过电流水平正向
                    new ServoParaVal("P3-39",overCurrentLevel) //自动增益过电流水平负向
                };
                // Only parameters already present in defaultList are changed; a FindParam failure
                // for one name is swallowed and the loop goes on.
                for (int i = 0; i < p3Para.Count; i++)
                {
                    try
                    {
                        var info = data.FindParam(p3Para[i].SerialNumber);
                        var index1 = defaultList.FindIndex(item => item.SerialNumber == p3Para[i].SerialNumber);
                        if (index1 != -1)
                        {
                            defaultList[index1].Value = CheckUnsigned(info.IsUnsigned, p3Para[i].Value);
                        }
                    }
                    catch { }
                }
            }
            else
            {
                // Reached when connected, or when offline without a motor type; the offline case
                // returns here.
                if (!ServoProject.SerialPortState)
                {
                    return;
                }
                // Current is in amperes here, so a peak of 9.00 times 100 over a rated 3.00 gives
                // level 300, truncated by the Int32 cast.
                var peakcurrent = (SerMotInfo.MotorBaiscInfos[slaveAdd].Peakcurrent * 100); //峰值电流,通讯的时候直接使用

                var ratedcurrent = SerMotInfo.MotorBaiscInfos[slaveAdd].Ratedcurrent;  //额定电流，通讯的时候直接使用  
                var overCurrentLevel = ratedcurrent == 0 ? 0 : (Int32)(peakcurrent / ratedcurrent);

                p3Para = new List<ServoParaVal>()
                {
                    new ServoParaVal("P2-17",VersionAfter3640() ? int.Parse( SerMotInfo.MotorBaiscInfos[slaveAdd].Ratedspeed)/3 : int.Parse( SerMotInfo.MotorBaiscInfos[slaveAdd].Ratedspeed)*2/3), //根据固件版本获取系数：新版本除以3，否则乘以2/3
                    new ServoParaVal("P3-14",int.Parse(SerMotInfo.MotorBaiscInfos[slaveAdd].Maxspeed)), //速度指令上限
                    new ServoParaVal("P3-15",int.Parse( SerMotInfo.MotorBaiscInfos[slaveAdd].Maxspeed)), //速度指令下限
                    new ServoParaVal("P3-16",int.Parse( SerMotInfo.MotorBaiscInfos[slaveAdd].Ratedspeed)), //速度指令优先级切换门限分
                    new ServoParaVal("P3-17",int.Parse( SerMotInfo.MotorBaiscInfos[slaveAdd].Ratedspeed)), //速度指令优先级切换门限处理
                    new ServoParaVal("P3-19",int.Parse( SerMotInfo.MotorBaiscInfos[slaveAdd].Ratedspeed)), //速度指令优先级切换门限合
                    new ServoParaVal("P3-20",int.Parse( SerMotInfo.MotorBaiscInfos[slaveAdd].Ratedspeed)), //速度指令优先级切换门限断
                    new ServoParaVal("P3-21",int.Parse( SerMotInfo.MotorBaiscInfos[slaveAdd].Maxspeed)*11/10), //速度检测信号输出的过速度门限
                    new ServoParaVal("P3-22",int.Parse( SerMotInfo.MotorBaiscInfos[slaveAdd].Maxspeed)*11/10), //速度一致信号输出范围
                    new ServoParaVal("P3-28",overCurrentLevel), //过流检测水平正向
                    new ServoParaVal("P3-29",overCurrentLevel), //过电流检测水平负向
                    new ServoParaVal("P3-30",overCurrentLevel), //最大电流水平正向
                    new ServoParaVal("P3-31",overCurrentLevel), //最大电流水平负向
                    new ServoParaVal("P3-38",overCurrentLevel), //自动增益过电流水平正向
                    new ServoParaVal("P3-39",overCurrentLevel) //自动增益过电流水平负向
                };
                for (int i = 0; i < p3Para.Count; i++)
                {
                    try
                    {
                        var info = data.FindParam(p3Para[i].SerialNumber);
                        var index1 = defaultList.FindIndex(item => item.SerialNumber == p3Para[i].SerialNumber);
                        if (index1 != -1)
                        {
                            defaultList[index1].Value = CheckUnsigned(info.IsUnsigned, p3Para[i].Value);
                        }
                    }
                    catch { }
                }
            }

            // Offline projects stop after the P3 defaults; the P1 and PE-00 values below need the
            // drive.
            if (!ServoProject.SerialPortState)
            {
                return;
            }

            // Applies to series codes from DS5 upward or serial types above 49, the same
            // DS5-family test used by GetNaturalFre.
            if ((SerMotInfo.Servoseries >= (int)MachineProtocol.DS5 || SerMotInfo.SerialNo > 49))
            {
                // Names P1-39 to P1-64, 26 in all; the index into p1Namestr and p1Valsorg is the
                // parameter number minus 39.
                var p1Namestr = new string[26];
                for (int i = 39; i <= 64; i++)
                {
                    p1Namestr[i - 39] = "P1-" + i.ToString();
                }
                var p5 = new Int16[11];//p1-56~62


                var p8 = new Int16[4];//p1-55,p1-53,p1-52,p1-51
                var p9 = new Int16[12];//p1-50~39
                SerialComm.ReadWords(slaveAdd, 0x1308, p5);
                SerialComm.ReadWords(slaveAdd, 0x1325, p8);
                SerialComm.ReadWords(slaveAdd, 0x132d, p9);
                var p1Valsorg = new Int16[26];

                // Indexes 0 to 11 (P1-39 to P1-50) take the twelve words read at 0x132d in order.
                for (int i = 39; i <= 50; i++)
                {
                    p1Valsorg[i - 39] = p9[i - 39];
                }
                // Indexes 12 to 15 (P1-51 to P1-54) take p8[0] to p8[3] in that order.
                for (int i = 51; i <= 54; i++)
                {
                    p1Valsorg[i - 39] = p8[i - 51];
                }

                // P1-55 and P1-60 are fixed to 0, P1-56/57 share p5[5], P1-58/59 share p5[6],
                // P1-61 takes p5[8] and P1-62 takes p5[10]; indexes 24 and 25 are not set here and
                // stay 0.
                p1Valsorg[16] = 0;
                p1Valsorg[17] = p5[5];
                p1Valsorg[18] = p5[5];
                p1Valsorg[19] = p5[6];
                p1Valsorg[20] = p5[6];
                p1Valsorg[21] = 0;
                p1Valsorg[22] = p5[8];
                p1Valsorg[23] = p5[10];


                // Covers indexes 0 to 23 (P1-39 to P1-62); the last two names are handled
                // separately below.
                for (int i = 0; i < p1Namestr.Length - 2; i++)
                {
                    //在p1-40的时候，以下机种会出现类似参数不对应的情况。
                    if (Convert.ToInt16(SerMotInfo.Firmversion, 16) > Convert.ToInt16("3620", 16) || i >= 12)
                    {
                        try
                        {
                            var info = data.FindParam(p1Namestr[i]);
                            var index1 = defaultList.FindIndex(item => item.SerialNumber == p1Namestr[i]);
                            if (index1 != -1)
                            {
                                defaultList[index1].Value = CheckUnsigned(info.IsUnsigned, p1Valsorg[i]);
                            }
                        }
                        catch { }
                    }
                }
                //p1-62取整数位后4位
                try
                {
                    // Index Length - 2 is 24, which names P1-63; the unsigned-checked value is
                    // reduced modulo 10000, so 54321 would give 4321.
                    var info = data.FindParam(p1Namestr[p1Namestr.Length - 2]);
                    var index1 = defaultList.FindIndex(item => item.SerialNumber == p1Namestr[p1Namestr.Length - 2]);
                    if (index1 != -1)
                    {
                        defaultList[index1].Value = CheckUnsigned(info.IsUnsigned, p1Valsorg[p1Namestr.Length - 2]) % 10000;
                    }
                }
                catch { }
                //p1-63取除以10000后的整数部分
                try
                {
                    // Index Length - 1 is 25 (P1-64); the value is divided by 10000 with
                    // truncation, so 54321 would give 5.
                    var info = data.FindParam(p1Namestr[p1Namestr.Length - 1]);
                    var index1 = defaultList.FindIndex(item => item.SerialNumber == p1Namestr[p1Namestr.Length - 1]);
                    if (index1 != -1)
                    {
                        defaultList[index1].Value = CheckUnsigned(info.IsUnsigned, p1Valsorg[p1Namestr.Length - 1]) / 10000;
                    }
                }
                catch { }


                //PE-00
                try
                {//如果是固件版本是3740以上则进行下列赋值
                    // For firmware 3740 or later, PE-00.0 is fetched indirectly: its Modbus
                    // address is written to 0x2e04 first and the value is then read from 0x1f09,
                    // so the write must come before the read; any failure is swallowed and the
                    // default is left as it was.
                    if (VersionAfter3740())
                    {
  
                        var pe00Value = new Int16[1];
                        var pe00Info = data.FindParam("PE-00.0");//根据Ver版本数据结构发生了改变,区分不同的版本参数
                        SerialComm.WriteWords(slaveAdd, 0x2e04, new Int16[] { (Int16)pe00Info.ModbusAddress });
                        SerialComm.ReadWords(slaveAdd, 0x1f09, pe00Value);
                        var index2 = defaultList.FindIndex(item => item.SerialNumber == "PE-00.0");
                        if (index2 != -1)
                        {
                            defaultList[index2].Value = CheckUnsigned(pe00Info.IsUnsigned, pe00Value[0]);
                        }
                    }
                }
                catch { }
              
            }
        }

        /// <summary>
        /// 生成需要屏蔽的参数
        /// </summary>
        public static void InitMotorParas()
        {
            // Appends without clearing, so each call adds the 26 P1 names and 18 P3 names again;
            // FindFileDifData only tests membership, so duplicates do not change its result.
            for (int i = 39; i <= 64; i++)
            {
                MotorParas.Add("P1-" + i.ToString());
            }
            //DS5也是1按键功能，所以屏蔽此参数
            for (int i = 14; i <= 32; i++)
            {
                if (i != 18)
                {
                    MotorParas.Add("P3-" + i.ToString());
                }
            }
        }

        /// <summary>
        /// 获取步进量脉冲数
        /// </summary>
        /// <param name="slaveAdd"></param>
        /// <returns></returns>
        public static double GetPulsePerRevolutionNum(byte slaveAdd)
        {
            // Returns pulses per motor revolution by the first rule that applies: a direct count
            // from the first two words, else feedback precision divided by the ratio of the next
            // two words, else feedback divided by the P0-92/P0-93 over P0-94/P0-95 ratio, else 0.
            var buf = new short[4];
            var d = 0.0;
            SerialComm.ReadWords(slaveAdd, 0x000b, buf);//d:p0-12,p0-13,p0-14,p0-15
            var convertpara = new List<ServoParaVal>() { new ServoParaVal("P0-92～P0-93", 0), new ServoParaVal("P0-94～P0-95", 0) };

            // The P0-92 to P0-95 pair is read only if both entries exist in the project's
            // parameter table; otherwise the list is emptied so the last fallback is skipped.
            if (convertpara.TrueForAll(item => ServoProject.BackgroundProject.AllParas.IsExist(item.SerialNumber)))
            {
                ServoComm.Read(slaveAdd, convertpara);
            }
            else
            {
                convertpara.Clear();
            }

            // Needs ReadMotorInfo to have run for this slave; a missing entry throws
            // KeyNotFoundException.
            var feedback = Double.Parse(ServoInformation.SerMotInfo.MotorBaiscInfos[slaveAdd].Feedprecision);
            // The count is low word plus high word times 10000, so 5000 and 2 give 25000.
            if ((buf[0] + (buf[1] * 10000)) != 0)
            {
                // PR档里的步进回转也成了多字节组合了
                d = buf[0] + (buf[1] * 10000);
            }
            else if (buf[2] != 0 && buf[3] != 0)
            {
                // Both ratio words must be non-zero; feedback 131072 with 4 and 1 gives 131072 / 4
                // = 32768.
                d = feedback / (buf[2] / (double)buf[3]);
            }
            else if (convertpara.Count != 0)
            {
                if (convertpara.TrueForAll(item => item.Value != 0))
                {
                    d = feedback / (convertpara[0].Value / (double)convertpara[1].Value);
                }

            }
            return d;
        }

        /// <summary>
        /// 获取齿轮比
        /// </summary>
        /// <param name="slaveAdd"></param>
        /// <returns></returns>
        public static double GetGearRatio(byte slaveAdd)
        {
            // Feedback precision over pulses per revolution, so 131072 / 32768 gives 4; when
            // GetPulsePerRevolutionNum returns 0 the double division gives Infinity, or NaN if the
            // feedback is also 0.
            return (double.Parse(ServoInformation.SerMotInfo.MotorBaiscInfos[slaveAdd].Feedprecision)) / (GetPulsePerRevolutionNum(slaveAdd));
        }

        /// <summary>
        /// 获取伺服的当前状态
        /// </summary>
        /// <param name="slaveAdd"></param>
        /// <returns></returns>
        public static ServoStatus GetServoStatus(byte slaveAdd)
        {
            var statusWords = new Int16[2];
            SerialComm.ReadWords(slaveAdd, 0x1f0a, statusWords);
            // Enum.Parse on a numeric string succeeds even for a value that has no named member,
            // so an unexpected field value yields an unnamed ServoStatus rather than an exception.
            int val = ReadwriteOperation.BitRead(statusWords[0], 1, 3);
            return (ServoStatus)Enum.Parse(typeof(ServoStatus), val.ToString());
        }

        /// <summary>
        /// 获取伺服ID
        /// </summary>
        /// <param name="slaveAdd">站号</param>
        /// <param name="id">伺服的ID</param>
        /// <param name="errCode">通讯错误码</param>
        internal static void GetId(byte slaveAdd, out String id, out SerialComm.ErrorCode errCode)
        {
            // Builds the ID from eight words as comma-separated hex; "X2" sets a minimum of two
            // digits, so 0x12 gives "12" while a negative word such as -1 gives "FFFF".
            id = "";
            try
            {
                var idStr = new Int16[8];
                errCode = SerialComm.ReadWords(slaveAdd, 0xf600, idStr);//读ID
                // The ID is filled only when the read reports ErrorCode.None; any exception is
                // reported as TimeOut with an empty ID.
                if (errCode == SerialComm.ErrorCode.None)
                {
                    id = String.Join(",", Array.ConvertAll(idStr, d => d.ToString("X2")));
                }
            }
            catch
            {
                errCode = SerialComm.ErrorCode.TimeOut;
            }
        }

        /// <summary>
        /// 获取伺服ID
        /// </summary>
        /// <param name="slaveAdd">站号</param>
        /// <param name="id">伺服的ID</param>
        /// <param name="errCode">通讯错误码</param>
        internal static void GetId(byte slaveAdd, out String id, out SerialComm.ErrorCode errCode, SaveSevroPgroupData SData)
        {
            id = "";
            var deviceInfo = ServoGainAdjustment.ServoGainAdjustmentInter.GetDeviceInfo();
            try
            {
                // DS5C1 and DS5C2-kind drives keep a five-word ID at 0xf50c; other drives use
                // eight words at 0xf600.
                if (deviceInfo.IsDS5C1_ || deviceInfo.IsDS5C2OfTheSameKind)
                {
                    var idStr = new Int16[5];
                    errCode = SerialComm.ReadWords(slaveAdd, 0xf50c, idStr);//读ID
                    if (errCode == SerialComm.ErrorCode.None)
                    {
                        id = String.Join(",", Array.ConvertAll(idStr, d => d.ToString("X2")));
                    }
                }
                else
                {
                    var idStr = new Int16[8];
                    errCode = SerialComm.ReadWords(slaveAdd, 0xf600, idStr);//读ID
                    if (errCode == SerialComm.ErrorCode.None)
                    {
                        id = String.Join(",", Array.ConvertAll(idStr, d => d.ToString("X2")));
                    }
                }
            }
            catch
            {
                errCode = SerialComm.ErrorCode.TimeOut;
            }
        }

        /// <summary>
        /// 获取伺服ID
        /// </summary>
        /// <param name="slaveAdd">站号</param>
        /// <param name="id">伺服的ID</param>
        internal static Boolean GetId(byte slaveAdd, out String id)
        {
            // The error code returned by ReadWords is not checked, so true means only that no
            // exception was thrown, and the ID is built from whatever the buffer holds.
            id = "";
            try
            {
                var idStr = new Int16[8];
                SerialComm.ReadWords(slaveAdd, 0xf600, idStr);//读ID
                id = String.Join(",", Array.ConvertAll(idStr, d => d.ToString("X2")));
                return true;

            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 获取伺服ID
        /// </summary>
        /// <param name="slaveAdd">站号</param>
        /// <param name="id">伺服的ID</param>
        internal static Boolean GetId(byte slaveAdd, out String id, SaveSevroPgroupData SData)
        {
            id = "";
            var deviceInfo = ServoGainAdjustment.ServoGainAdjustmentInter.GetDeviceInfo();
            try
            {
                // Same choice of ID block as the error-code overload with the device-info test;
                // returns false only on an exception.
                if (deviceInfo.IsDS5C1_ || deviceInfo.IsDS5C2OfTheSameKind)
                {
                    var idStr = new Int16[5];
                    SerialComm.ReadWords(slaveAdd, 0xF50C, idStr);//读ID
                    id = String.Join(",", Array.ConvertAll(idStr, d => d.ToString("X2")));
                }
                else
                {
                    var idStr = new Int16[8];
                    SerialComm.ReadWords(slaveAdd, 0xF600, idStr);//读ID
                    id = String.Join(",", Array.ConvertAll(idStr, d => d.ToString("X2")));
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 	获得伺服的当前状态
        /// </summary>
        public static SerialComm.ErrorCode AchServoCurrentStatus(byte slaveAdd, out ServoStatus status)
        {
            // Error is the value left in place if the status read fails; a closed port gives
            // UnComm without touching the drive.
            status = ServoStatus.Error;

            if (!ServoProject.SerialPortState)
            {
                status = ServoStatus.UnComm;
                return SerialComm.ErrorCode.UnComm;
            }

            short[] curStatudwd;
            var errorcode = ServoProject.ServoStatusWord(slaveAdd, out curStatudwd);
            if (errorcode != SerialComm.ErrorCode.None)
            {
                return errorcode;
            }

            // True only when bits 4 and 5 of the first status word are both clear; the limit
            // states below are reported only then.
            var alarminterim = (!ReadwriteOperation.BitsRead(curStatudwd[0], 4, 1)) && (!ReadwriteOperation.BitsRead(curStatudwd[0], 5, 1));

            // Bits 6, 7 and 8 are tested in that order, so a word with both 6 and 7 set reports
            // Rse.
            if (ReadwriteOperation.BitsRead(curStatudwd[0], 6, 1) & alarminterim)
            {
                status = ServoStatus.Rse; //限位
                return errorcode;
            }
            if (ReadwriteOperation.BitsRead(curStatudwd[0], 7, 1) & alarminterim)
            {
                status = ServoStatus.Pot; //POT
                return errorcode;
            }
            if (ReadwriteOperation.BitsRead(curStatudwd[0], 8, 1) & alarminterim)
            {
                status = ServoStatus.Not; //NOT
                return errorcode;
            }


            // Without a limit condition the state comes from element 10 of the status words, so
            // ServoStatusWord must return at least 11 words.
            int val = ReadwriteOperation.BitRead(curStatudwd[10], 1, 3);
            status = (ServoStatus)Enum.Parse(typeof(ServoStatus), val.ToString());
            return errorcode;

        }

        /// <summary>
        /// 获取伺服当前操作模式
        /// </summary>
        /// <returns></returns>
        private static OperatingMode GetServoOperatingMode(Byte slaveAdd)
        {
            var modeWords = new Int16[2];
            SerialComm.ReadWords(slaveAdd, 0x1f0e, modeWords);
            // Mode field of the first word at 0x1f0e; as in GetServoStatus, an undefined numeric
            // value parses to an unnamed enum value.
            int val = ReadwriteOperation.BitRead(modeWords[0], 0, 3);

            return (OperatingMode)Enum.Parse(typeof(OperatingMode), val.ToString());
        }

        /// <summary>
        /// 是否为手动调整状态
        /// </summary>
        public static bool IsManualAdjust(Byte slaveAdd)
        {
            if (GetServoOperatingMode(slaveAdd) == OperatingMode.Madjust)
            {
                return true;
            }

            // Shows an error dialog before returning false, so callers do not need to report this
            // case themselves.
            Util.ShowErrMsg(Lang.Tr("当前处于非手动调整状态！"));
            return false;
        }

        /// <summary>
        /// 是否为正常模式
        /// </summary>
        private static bool IsNormal(Byte slaveAdd)
        {
            if (OperatingMode.Normal == GetServoOperatingMode(slaveAdd)) return true;
            Util.ShowErrMsg(Lang.Tr("当前处于非正常状态！"));
            return false;
        }

        /// <summary>
        /// 是否为BB状态
        /// </summary>
        /// <returns></returns>
        public static bool IsBbStatus(Byte slaveAdd)
        {
            // Idle is the state that counts as BB here; any other state shows an error dialog.
            if (GetServoStatus(slaveAdd) == ServoStatus.Idle) return true;
            Util.ShowErrMsg(Lang.Tr("当前处于非BB状态！"));
            return false;
        }

        /// <summary>
        /// 是否为使能状态
        /// </summary>
        /// <returns></returns>
        public static bool IsRun(Byte slaveAdd)
        {
            if (GetServoStatus(slaveAdd) == ServoStatus.Run) return true;
            Util.ShowErrMsg(Lang.Tr("当前处于非使能状态！"));
            return false;
        }

        /// <summary>
        /// 是否满足可操作的条件
        /// </summary>
        public static bool IsAllowOperating(Byte slaveAdd)
        {
            // && short-circuits, so if the drive is not idle the mode is not read and only one
            // error dialog appears.
            return IsBbStatus(slaveAdd) && IsNormal(slaveAdd);
        }

        /// <summary>
        /// 是否满足可设置点动的条件
        /// </summary>
        /// <returns></returns>
        public static bool IsAllowCommandSetting(Byte slaveAdd)
        {
            if (!IsNormal(slaveAdd))
            {
                return false;
            }
            var state = ServoProject.ServoStatusWord(slaveAdd);
            // Setting is allowed only when bits 4, 7 and 8 of the status word are all clear;
            // otherwise an information dialog is shown.
            if (!ReadwriteOperation.BitsRead(state, 4, 1) && !ReadwriteOperation.BitsRead(state, 7, 1)
                && !ReadwriteOperation.BitsRead(state, 8, 1))
            {
                return true;
            }
            Util.ShowInfoMsg(Lang.Tr("处于报警或POT/NOT状态，无法开始整定"));
            return false;
        }

        /// <summary>
        /// 版本是否是364F以后(或3640)
        /// </summary>
        /// <returns></returns>
        internal static bool VersionAfter364F()
        {
            var val = ServoInformation.SerMotInfo.Firmversion ??
                      ServoProject.BackgroundProject.SData.FileVersion;
            // Compares parsed hex values, so "3650" (0x3650) passes against 0x364F, and "3640"
            // passes only through the explicit equality; Convert.ToInt16 with base 16 reads "8000"
            // or more as negative, which fails every such threshold.
            return (Convert.ToInt16(val, 16) >= Convert.ToInt16("364F", 16)) || val == "3640";
        }

        /// <summary>
        /// 版本是否是365C以后(或3650)
        /// </summary>
        /// <returns></returns>
        internal static bool VersionAfter365C()
        {
            var val = ServoInformation.SerMotInfo.Firmversion ??
                      ServoProject.BackgroundProject.SData.FileVersion;
            // "3650" is accepted by equality although it is below 0x365C, while "365B" is
            // rejected.
            return (Convert.ToInt16(val, 16) >= Convert.ToInt16("365C", 16)) || val == "3650";
        }

        /// <summary>
        /// 版本是否是366D以后
        /// </summary>
        /// <returns></returns>
        internal static bool VersionAfter366D()
        {
            var val = ServoInformation.SerMotInfo.Firmversion ??
                      ServoProject.BackgroundProject.SData.FileVersion;
            // No single version is accepted below 0x366D here, unlike the two helpers above.
            return (Convert.ToInt16(val, 16) >= Convert.ToInt16("366D", 16));
        }

        /// <summary>
        /// 版本是否是3650以后
        /// </summary>
        /// <returns></returns>
        internal static bool VersionAfter3640()
        {
            // Only the first three hex digits are compared, strictly above 0x364, so "3650" is
            // true and "364F" is false; the version string must have at least three characters.
            var val = (ServoInformation.SerMotInfo.Firmversion ??
                      ServoProject.BackgroundProject.SData.FileVersion).Substring(0, 3);
            return (Convert.ToInt16(val, 16) > Convert.ToInt16("364", 16));
        }        
        /// <summary>
        /// 版本是否是3220
        /// </summary>
        /// <returns></returns>
        internal static bool VersionDs33220()
        {
            // Uses only the drive's firmware string, with no fallback to the file version.
            return (ServoInformation.SerMotInfo.Servoseries == 30 &&
                   ServoInformation.SerMotInfo.SerialNo == 49 &&
                Convert.ToInt16(ServoInformation.SerMotInfo.Firmversion, 16) == Convert.ToInt16("3220", 16));
        }

        /// <summary>
        /// 固件版本是否是3710以后
        /// </summary>
        /// <returns></returns>
        internal static bool VersionAfter3710()
        {
            var val = ServoInformation.SerMotInfo.Firmversion ??
                      ServoProject.BackgroundProject.SData.FileVersion;
            return (Convert.ToInt16(val, 16) >= Convert.ToInt16("3710", 16));
        }

        /// <summary>
        /// 固件版本是否是3730以后
        /// </summary>
        /// <returns></returns>
        internal static bool VersionAfter3730()
        {
            var val = ServoInformation.SerMotInfo.Firmversion ??
                      ServoProject.BackgroundProject.SData.FileVersion;
            return (Convert.ToInt16(val, 16) >= Convert.ToInt16("3730", 16));
        }

        /// <summary>
        /// 判断参数文件，或者读取的伺服通过伺服版本是否是3740以后的
        /// </summary>
        /// <returns></returns>
        internal static bool VersionAfter3740()
        {
            var val = ServoInformation.SerMotInfo.Firmversion ??
                       ServoProject.BackgroundProject.SData.FileVersion;
            // Used by MotorParas_P1_P3 to decide whether PE-00.0 is read through the 0x2e04 and
            // 0x1f09 registers.
            return (Convert.ToInt16(val, 16) >= Convert.ToInt16("3740", 16));
        }

        /// <summary>
        /// true为一个在3740以前、一个在3740以后，false为同在一侧
        /// </summary>
        /// <param name="ver1"></param>
        /// <param name="ver2"></param>
        /// <returns></returns>
        internal static bool VersionBetween37303740(string ver1, string ver2)
        {
            // Compares only the first three hex digits with 0x374, so "3730" against "3741" is
            // true and "3740" against "3760" is false.
            var version1 = Convert.ToInt16(ver1.Substring(0, 3), 16) >= Convert.ToInt16("374", 16);
            var version2 = Convert.ToInt16(ver2.Substring(0, 3), 16) >= Convert.ToInt16("374", 16);
            return !(version1 == version2);
        }

        /// <summary>
        /// 固件版本是否是3760以后
        /// </summary>
        /// <returns></returns>
        internal static bool VersionAfter3760()
        {
            var val = ServoInformation.SerMotInfo.Firmversion ??
                       ServoProject.BackgroundProject.SData.FileVersion;
            return (Convert.ToInt16(val, 16) >= Convert.ToInt16("3760", 16));
        }


        /// <summary>
        /// 固件版本是否是3770以后
        /// </summary>
        /// <returns></returns>
        internal static bool VersionAfter3770()
        {
            var val = ServoInformation.SerMotInfo.Firmversion ??
                       ServoProject.BackgroundProject.SData.FileVersion;
            return (Convert.ToInt16(val, 16) >= Convert.ToInt16("3770", 16));
        }

        /// <summary>
        /// 判断Ds5C参数文件是否是Ds5C1，Ds5C是文件，Ds5C1是伺服
        /// </summary>
        /// <param name="saveServo">参数文件数据</param>
        /// <param name="device">伺服读取的数据</param>
        /// <returns></returns>
        internal static bool IsDs5CToDs5C1(SaveSevroPgroupData saveServo, DeviceInfo device)
        {
            // Symmetric despite the summary: true when one side is Ds5C1 and the other DS5C, in
            // either direction, with serial type 49 or 0 on both the file and the drive.
            return saveServo.ServoSerialNum == (int)MachineProtocol.Ds5C1 && (saveServo.ServoSerialNo == 49 || saveServo.ServoSerialNo == 0)  //因为文件里结构不一致，所以需要特殊处理
                                     && device.Servoseries == (int)MachineProtocol.DS5C &&
                                     (device.SerialNo == 49 || device.SerialNo == 0)
                || saveServo.ServoSerialNum == (int)MachineProtocol.DS5C &&
                    (saveServo.ServoSerialNo == 49 || saveServo.ServoSerialNo == 0) && device.Servoseries == (int)MachineProtocol.Ds5C1 &&
                    (device.SerialNo == 49 || device.SerialNo == 0);
        }

        /// <summary>
        /// 在修改界面之前获取项目的差异性参数，如果有则修改，一个不存在时生成，其他驱动器同理
        /// </summary>
        /// <param name="pGroupData">项目P组</param>
        /// <param name="canOpenData">项目CanOpen</param>
        /// <param name="isFilter">是否过滤电机参数 </param>
        /// <returns></returns>
        public static Dictionary<Int32, List<ServoParaVal>> FindFileDifData(Dictionary<Int32, List<ServoParaVal>> pGroupData, Dictionary<Int32, List<ServoParaVal>> canOpenData, Boolean isFilter)
        {
            var result = new Dictionary<Int32, List<ServoParaVal>>();
            Action<Dictionary<Int32, List<ServoParaVal>>> action = new Action<Dictionary<Int32, List<ServoParaVal>>>(data =>
            {
                // The comparison values are fetched per call of the action; group must hold an
                // entry for every axis key in data or a KeyNotFoundException escapes.
                var group = Compare.ProPara.GetGroupVals(); //对应DS5参数列表
                foreach (var key in data.Keys)
                {
                    // Keeps the items for which IsUnEqualValue matches some entry in the
                    // comparison group for the same axis.
                    var val = data[key].FindAll(item => group[key].Exists(item.IsUnEqualValue));

                    if (isFilter)
                    {
                        // Filtering works on the first five characters of the serial number, so
                        // "P1-40.0" matches the motor parameter "P1-40"; a serial number shorter
                        // than five characters makes Substring throw.
                        val =
                            val.FindAll(
                                item =>
                                    !MotorParas.Exists(member => item.SerialNumber.Substring(0, 5) == member) &&
                                    (item.SerialNumber.Substring(0, 5) != "P2-17") &&
                                    (item.SerialNumber.Substring(0, 5) != "PE-00"));
                    }

                    // P group results come first and CANopen results for the same axis are
                    // appended after them.
                    if (result.ContainsKey(key)) result[key].AddRange(val);
                    else result.Add(key, val);
                    
                }
            });
            // Runs over the P group first, then the CANopen data, adding to the same result
            // dictionary.
            action(pGroupData);
            action(canOpenData);

            return result;
        }

        /// <summary>
        /// 判断是否显示调谐状态
        /// </summary>
        /// <returns></returns>
        public static bool JudgeNewStatusShow()
        {
            var deviceInfo = SerMotInfo;
            // Connected drives are judged by SerMotInfo, offline projects by the file's series,
            // serial type and version.
            if (ServoProject.SerialPortState)
            {
                // DS5C with type 49 is tested first, so it gets its own threshold of 3670 even if
                // it would also pass the broader DS5-family test below.
                if (deviceInfo.Servoseries == (int)MachineProtocol.DS5C && deviceInfo.SerialNo == 49) //DS5C
                {
                    return (Convert.ToInt16(deviceInfo.Firmversion, 16) >= Convert.ToInt16("3670", 16));
                }
                if (deviceInfo.Servoseries >= (int)MachineProtocol.DS5 || deviceInfo.SerialNo > 49)
                {
                    // The DS5 family needs firmware 3700 or later, with "3640" also accepted by
                    // exact text match.
                    return (Convert.ToInt16(deviceInfo.Firmversion, 16) >= Convert.ToInt16("3700", 16)) || deviceInfo.Firmversion == "3640";

                }
                // Any remaining drive shows the state only when its series code is at most DS5L3
                // and its serial type is 49.
                return deviceInfo.Servoseries <= (int)MachineProtocol.DS5L3 && deviceInfo.SerialNo == 49; //其他机型
            }

            if (ServoProject.BackgroundProject.SData.ServoSerialNum == (int)MachineProtocol.DS5C &&
                ServoProject.BackgroundProject.SData.ServoSerialNo == 49) //DS5C
            {
                return (Convert.ToInt16(ServoProject.BackgroundProject.SData.FileVersion, 16) >= Convert.ToInt16("3670", 16));
            }
            if (ServoProject.BackgroundProject.SData.ServoSerialNum >= (int)MachineProtocol.DS5 || ServoProject.BackgroundProject.SData.ServoSerialNo > 49)
            {
                return (Convert.ToInt16(ServoProject.BackgroundProject.SData.FileVersion, 16) >= Convert.ToInt16("3700", 16)) || ServoProject.BackgroundProject.SData.FileVersion == "3640";

            }
            return ServoProject.BackgroundProject.SData.ServoSerialNum <= (int)MachineProtocol.DS5L3 && ServoProject.BackgroundProject.SData.ServoSerialNo == 49;//其他机型
        }

        /// <summary>
        /// 判断串口号型号码是否是一致的
        /// </summary>
        /// <param name="servoSerialNum"></param>
        /// <param name="lastSerialNum"></param>
        /// <returns></returns>
        internal static bool IsSameSerialNum(int servoSerialNum, int lastSerialNum)
        {
            // A current value of 0 matches anything, while a previous value of 0 matches only
            // another 0; DS5_2222 and DS5_2223 match each other, as do DS5C and DS5_3.
            if (lastSerialNum == servoSerialNum || servoSerialNum == 0 || (lastSerialNum == (int)MachineProtocol.DS5_2223 && servoSerialNum == (int)MachineProtocol.DS5_2222) || (lastSerialNum == (int)MachineProtocol.DS5_2222 && servoSerialNum == (int)MachineProtocol.DS5_2223) || ((lastSerialNum == (int)MachineProtocol.DS5C || lastSerialNum == (int)MachineProtocol.DS5_3) && (servoSerialNum == (int)MachineProtocol.DS5C || servoSerialNum == (int)MachineProtocol.DS5_3)))
                return true;
            return false;
        }

        /// <summary>
        /// 判断序列码是否一致
        /// </summary>
        /// <param name="serialone"></param>
        /// <param name="serialtwo"></param>
        /// <returns></returns>
        internal static bool IsSameSerialType(string serialone, string serialtwo)
        {
            var comparedOne = serialone;
            var comparedTwo = serialtwo;

            // Two empty or null types match, and exactly one empty or null type never does.
            if (string.IsNullOrEmpty(comparedOne) && string.IsNullOrEmpty(comparedTwo))
            {
                return true;
            }

            if (string.IsNullOrEmpty(comparedOne) && !string.IsNullOrEmpty(comparedTwo))
            {
                return false;
            }

            if (!string.IsNullOrEmpty(comparedOne) && string.IsNullOrEmpty(comparedTwo))
            {
                return false;
            }

            if (serialone.Contains("DS5L") && serialtwo.Contains("DS5L"))
            {
                // Only when both strings contain "DS5L", every "DS5L1" is read as "DS5L", so
                // "DS5L1-X" and "DS5L-X" compare equal.
                comparedOne = serialone.Replace("DS5L1", "DS5L");
                comparedTwo = serialtwo.Replace("DS5L1", "DS5L");
            }
            if (serialone.Contains("DS5C") && serialtwo.Contains("DS5C"))
            {
                // The same normalisation for the DS5C family, applied to the original strings, so
                // when both the DS5L and DS5C rules apply, only the DS5C replacement is kept.
                comparedOne = serialone.Replace("DS5C1", "DS5C");
                comparedTwo = serialtwo.Replace("DS5C1", "DS5C");
            }
            // Case-sensitive ordinal comparison of the possibly normalised strings.
            return comparedOne.Equals(comparedTwo);
        }


    }
}
