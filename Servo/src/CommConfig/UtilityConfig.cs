/*
 * InitComm binds each delegate on Utility.InteractiveInterface to a concrete implementation in
 * this program. The bindings cover serial register reads and writes, parameter reads and writes
 * through ServoComm, project state queries, logging, parameter lookups, drive model and firmware
 * version checks, UI notifications and access to parameter groups. Most delegates read
 * ServoProject and its BackgroundProject at call time, not when InitComm runs, so they see later
 * changes to that state. InitComm has to run before those delegates are used, because these
 * assignments are what give them their behaviour here.
 */
using System;

namespace Servo.CommConfig
{
    public class UtilityConfig
    {
        public static void InitComm()
        {
            //@@ 读写电机参数和相关操作
            Utility.InteractiveInterface.ReadHoldingRegisters =
                (slaveAddress, startAddress, numberOfPoints) =>
                {
                    // ReadWords fills this buffer in place and it is then returned, with null
                    // passed as the callback. A numberOfPoints of zero gives an empty array, and a
                    // negative count throws OverflowException when the array is created.
                    var buffer = new short[numberOfPoints];
                    Communication.SerialComm.ReadWords(slaveAddress, startAddress, buffer, null);
                    return buffer;
                };
            // Works like ReadHoldingRegisters, but passes the caller's action through to ReadWords
            // instead of null.
            Utility.InteractiveInterface.ReadHoldingRegistersWithAc =
                (slaveAddress, startAddress, numberOfPoints, action) =>
                {
                    var buffer = new short[numberOfPoints];
                    Communication.SerialComm.ReadWords(slaveAddress, startAddress, buffer, action);
                    return buffer;
                };
            Utility.InteractiveInterface.WriteSingleRegister =
                (slaveAddress, registerAddress, value) =>
                {
                    // The int is cast to short, which in an unchecked context keeps only the low
                    // 16 bits, so 40000 is sent as -25536.
                    Communication.SerialComm.WriteWords(slaveAddress, registerAddress, new[] { (short)value });
                };
            Utility.InteractiveInterface.WriteMultipleRegisters =
                (slaveAddress, registerAddress, value) =>
                {
                    // Each element is narrowed to short the same way, and the whole array is
                    // written as one block starting at registerAddress.
                    Communication.SerialComm.WriteWords(slaveAddress, registerAddress,
                                                        Array.ConvertAll(value, o => (short)o));
                };
            // Both write delegates point at ServoComm.Write, and the compiler picks the overload
            // that matches each delegate's signature.
            Utility.InteractiveInterface.WriteMultParam = Servo.ServoPara.ServoComm.Write;
            Utility.InteractiveInterface.WriteSingleParam = Servo.ServoPara.ServoComm.Write;
            // The (Action<int>)null cast selects the Read overload whose third parameter is an
            // Action<int>, so multi-parameter reads run with no callback.
            Utility.InteractiveInterface.ReadMultParam =
                (slaveAddd, s) => Servo.ServoPara.ServoComm.Read(slaveAddd, s, (Action<int>)null);
            Utility.InteractiveInterface.ReadSingleParam = Servo.ServoPara.ServoComm.Read;

            // IsEnable returns the entry in ServoState indexed by slave address.
            Utility.InteractiveInterface.IsEnable = SlaveAdd => ServoProject.ServoState[SlaveAdd];
            Utility.InteractiveInterface.IsSerialPortOpen = () => ServoProject.SerialPortState;
            Utility.InteractiveInterface.IsOpenFile = () => ServoProject.IsOpenFile;
            Utility.InteractiveInterface.GetAxisCount = () => ServoProject.GetAxisCount();

            // Logging and log reset both go to Rs232Log.
            Utility.InteractiveInterface.LogPringting = Rs232Log.RS232_Log;
            Utility.InteractiveInterface.LogReset = Rs232Log.ResetStream;

            //@@ 获取关于参数的各种信息
            Utility.InteractiveInterface.GetParamInfo =
                name => ServoProject.BackgroundProject.AllParas.FindParam(name);
            // slaveAdd is ignored here, and the lookup uses only the name.
            Utility.InteractiveInterface.GetFirstParamInfo =
                (slaveAdd, name) => ServoProject.BackgroundProject.AllParas.FindFirstParam(name);
            Utility.InteractiveInterface.GetParamVal = 
                (slaveAdd, name) =>
                    {
                        // PgroupInfo for this slave is searched before CanOpenConfigInfo, and the
                        // match is on SerialNumber equal to name. If a name exists in both, the
                        // PgroupInfo entry wins. If neither list has it, or the slave has no
                        // entry, a default ServoParaVal is returned.
                        if (ServoProject.BackgroundProject.PgroupInfo.ContainsKey(slaveAdd) && ServoProject.BackgroundProject.PgroupInfo[slaveAdd].FindIndex(item => item.SerialNumber == name) != -1)
                        {
                            return ServoProject.BackgroundProject.PgroupInfo[slaveAdd][ServoProject.BackgroundProject.PgroupInfo[slaveAdd].FindIndex(item => item.SerialNumber == name)];
                        }
                        if (ServoProject.BackgroundProject.CanOpenConfigInfo.ContainsKey(slaveAdd) && ServoProject.BackgroundProject.CanOpenConfigInfo[slaveAdd].FindIndex(item => item.SerialNumber == name) != -1)
                        {
                            return ServoProject.BackgroundProject.CanOpenConfigInfo[slaveAdd][ServoProject.BackgroundProject.CanOpenConfigInfo[slaveAdd].FindIndex(item => item.SerialNumber == name)];
                        }
                        return new Utility.ServoDataStructure.ServoParaVal();
                    };
            Utility.InteractiveInterface.IsExistParam = name => ServoProject.BackgroundProject.AllParas.IsExist(name);
            // Each model check needs ServoSerialNum to equal that model's enum value and
            // ServoSerialNo to equal 0x31.
            Utility.InteractiveInterface.IsDs5C =
                () => ServoProject.BackgroundProject.SData.ServoSerialNum == (int)Utility.ServoDataStructure.DeviceInfo.ServoModel.DS5C &&
                      ServoProject.BackgroundProject.SData.ServoSerialNo == 0x31;
            Utility.InteractiveInterface.IsDS5C2 =
                () => ServoProject.BackgroundProject.SData.ServoSerialNum == (int)Utility.ServoDataStructure.DeviceInfo.ServoModel.DS5C2 &&
                      ServoProject.BackgroundProject.SData.ServoSerialNo == 0x31;
            Utility.InteractiveInterface.IsDS5C5 =
                () => ServoProject.BackgroundProject.SData.ServoSerialNum == (int)Utility.ServoDataStructure.DeviceInfo.ServoModel.DS5C5 &&
                      ServoProject.BackgroundProject.SData.ServoSerialNo == 0x31;
            // True if any one of four (ServoSerialNum, ServoSerialNo) pairs matches: the DS5C2 and
            // DS5C5 pairs, plus two pairs given as raw numbers.
            Utility.InteractiveInterface.IsDS5C2OfTheSameKind =
                () => ((ServoProject.BackgroundProject.SData.ServoSerialNum == (int)Utility.ServoDataStructure.DeviceInfo.ServoModel.DS5C2) && (ServoProject.BackgroundProject.SData.ServoSerialNo == 0x31)) ||
                      ((ServoProject.BackgroundProject.SData.ServoSerialNum == (int)Utility.ServoDataStructure.DeviceInfo.ServoModel.DS5C5) && (ServoProject.BackgroundProject.SData.ServoSerialNo == 0x31)) ||
                      ((ServoProject.BackgroundProject.SData.ServoSerialNum == 0x42) && (ServoProject.BackgroundProject.SData.ServoSerialNo == 0x31)) ||
                      ((ServoProject.BackgroundProject.SData.ServoSerialNum == 0x05) && (ServoProject.BackgroundProject.SData.ServoSerialNo == 0x33));
            // True for the pair 0x01 and 0x32 whatever the firmware version. For DS5K with 0x31 it
            // is true only when VersionAfter3770 also holds.
            Utility.InteractiveInterface.IsProhibitParamsModify =
                () => (ServoProject.BackgroundProject.SData.ServoSerialNum == 0x01 &&
                      ServoProject.BackgroundProject.SData.ServoSerialNo == 0x32) ||
                      (ServoProject.BackgroundProject.SData.ServoSerialNum == (int)Utility.ServoDataStructure.DeviceInfo.ServoModel.DS5K &&
                      ServoProject.BackgroundProject.SData.ServoSerialNo == 0x31 &&
                      ServoAndMotorInfo.ServoInformation.VersionAfter3770());

            Utility.InteractiveInterface.IsLaterVersion =
                versionID =>
                    {
                        // The version key is matched exactly and case-sensitively, so "364f" or
                        // any unknown string, null included, falls to default and returns false.
                        switch (versionID)
                        {
                            case "364F":
                                return ServoAndMotorInfo.ServoInformation.VersionAfter364F();
                            case "365C":
                                return ServoAndMotorInfo.ServoInformation.VersionAfter365C();
                            case "366D":
                                return ServoAndMotorInfo.ServoInformation.VersionAfter366D();
                            case "3730":
                                return ServoAndMotorInfo.ServoInformation.VersionAfter3730();
                            case "3220":
                                return ServoAndMotorInfo.ServoInformation.VersionDs33220();
                            case "3740":
                                return ServoAndMotorInfo.ServoInformation.VersionAfter3740();
                            case "3760":
                                return ServoAndMotorInfo.ServoInformation.VersionAfter3760();
                            case "3770":
                                return ServoAndMotorInfo.ServoInformation.VersionAfter3770();
                            default:
                                return false;
                        }
                    };
            Utility.InteractiveInterface.JudgeNewStatusShow = Servo.ServoAndMotorInfo.ServoInformation.JudgeNewStatusShow;

            //@@ 状态获取
            Utility.InteractiveInterface.IsAlarm = SlaveAdd => ServoProject.ServoAlarm[SlaveAdd];

            Utility.InteractiveInterface.UpdataSingleParams =
                (slaveAdd, para) =>
                {
                    ServoAndMotorInfo.ServoInformation.UpdatePara(slaveAdd, para);
                };

            Utility.InteractiveInterface.UpdataMultParams =
                (slaveAdd, paras) =>
                {
                    // UpdatePara runs once per item, in list order, all for the same slave.
                    paras.ForEach(o => ServoAndMotorInfo.ServoInformation.UpdatePara(slaveAdd, o));
                };

            // Notify, OpenTimer and CloseTimer call their handlers with null for both sender and
            // event args.
            Utility.InteractiveInterface.Notify = () => NotifyManager.ModbusRead.Notify(null, null);
            Utility.InteractiveInterface.OpenTimer = () => NotifyManager.ChangeControlState.Open_Timer(null, null);
            Utility.InteractiveInterface.CloseTimer = () => NotifyManager.ChangeControlState.Close_Timer(null, null);
            // BlankingLabel passes the caller's sender and args through unchanged.
            Utility.InteractiveInterface.BlankingLabel =
                (sender, e) => NotifyManager.ChangeControlState.Blanking_Label(sender, e);

            //@@ 其他
            Utility.InteractiveInterface.GetAllGroupParas =
                (index) => ServoProject.BackgroundProject.AllGroupParas[index];
            Utility.InteractiveInterface.GetRangeGroupParas =
                (index) =>
                {
                    // A negative index returns AllGroupParas itself. Otherwise the range runs from
                    // index to the end, so index 3 of a 10-item list gives the 7 items at
                    // positions 3 to 9, and index equal to Count gives an empty range.
                    return index < 0
                        ? ServoProject.BackgroundProject.AllGroupParas
                        : ServoProject.BackgroundProject.AllGroupParas.GetRange(
                            index, ServoProject.BackgroundProject.AllGroupParas.Count - index);
                };
            // Both conversion delegates forward the string to the matching static method on
            // ServoSeriesForm.
            Utility.InteractiveInterface.DomesticConversionToOverseas = str => Servo.ServoSeriesForm.DomesticConversionToOverseas(str);
            Utility.InteractiveInterface.DomesticConversionToOverseas2 = str => Servo.ServoSeriesForm.DomesticConversionToOverseas2(str);
        }
    }
}
