/*
 * Reads and writes servo drive parameters for one slave address, either as Modbus register words
 * or as CANopen entries, through SerialComm. Each Modbus parameter is resolved by serial number to
 * a RealParaItem in ServoProject.BackgroundProject.AllParas, which supplies its register address
 * and bit width. Each CANopen parameter is resolved to an EntryInfo in ServoProject.CanOpenParams.
 * Multi-parameter Modbus calls expand the parameters into a list of word addresses, let
 * ReadwriteOperation.Gouping split that list into runs, and move each run in one request;
 * ReadwriteOperation then converts between words and values. Where an overload has an errMsg out
 * parameter, each communication failure it catches becomes a "serial：message" line appended there,
 * and processing goes on.
 */
using Servo.Communication;
using Servo.ParametersConfiguration.PDOConfig; using PDOConfig = Servo.ParametersConfiguration.PDOConfig;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Utility;
using Utility.ServoDataStructure;

namespace Servo.ServoPara
{
    internal static class ServoComm
    {

        #region ModbusPDO

        /// <summary>
        /// ModBus写多笔参数
        /// </summary>
        /// <param name="param"></param>
        internal static void Write(byte slaveAdd, List<ServoParaVal> param, out string errMsg)
        {
            errMsg = "";
            // Each parameter is written on its own through the single-item Write, so one failure
            // adds one line and the loop still attempts the rest; nothing already written is
            // rolled back.
            for (int i = 0; i < param.Count; i++)
            {
                ServoParaVal para = param[i];
                try
                {
                    Write(slaveAdd, para);
                }
                catch (TimeoutException)
                {
                    errMsg += string.Format("{0}：{1}\r\n", para.SerialNumber, Lang.Tr("通讯超时。"));
                }
                catch (IllegalException exp)
                {
                    errMsg += string.Format("{0}：{1}\r\n", para.SerialNumber, exp.ErrMsg);
                }
                catch (UnauthorizedAccessException)
                {
                    errMsg += string.Format("{0}：{1}\r\n", para.SerialNumber, Lang.Tr("端口被关闭。"));
                }
                catch (Exception exp)
                {
                    errMsg += string.Format("{0}：{1}\r\n", para.SerialNumber, exp.Message);
                }
            }
        }

        public static void Write(byte slaveAdd, ServoParaVal para)
        {
            RealParaItem realpi = ServoProject.BackgroundProject.AllParas.FindParam(para.SerialNumber);
            // A parameter is blocked only when all of these hold: it is not F1-05, IsWR is false,
            // ChangeState is neither 1 nor 2, and the ServoState flag for this slave is true.
            // While that flag is false, any parameter may be written.
            if (realpi.SerialNumber != "F1-05" && !realpi.IsWR  && realpi.ChangeState != 2 && realpi.ChangeState != 1)
            {
                if (ServoProject.ServoState[slaveAdd])
                    throw new Exception(Lang.Tr("不能写入参数： ") + para.SerialNumber);
            }
            // This reader ignores its address argument and always reads from realpi.ModbusAddress.
            // The words WriteBit returns go back to that same address.
            Utility.Func<ushort, int, short[]> funRead = (add, count) =>
            {
                short[] tmp = new short[count];
                SerialComm.ReadWords(slaveAdd, realpi.ModbusAddress, tmp);
                return tmp;
            };
            // WriteBit gets the item, the new value and access to the words currently in the
            // register through funRead; the number of words sent is whatever length it returns.
            short[] value = ReadwriteOperation.WriteBit(realpi, para.Value, funRead);
            SerialComm.WriteWords(slaveAdd, realpi.ModbusAddress, value);
        }

        public static void WriteCanOpen(byte slaveAdd, ServoParaVal para,out string errMsg)
        {
            errMsg = "";
            PDOConfig.EntryInfo Info;
            // A serial number with no CANopen entry is skipped without a message: nothing is sent
            // and errMsg stays empty.
            if (ServoProject.CanOpenParams.GetEntryInfo(para.SerialNumber, out Info))
            {
                try
                {
                    // The entry's data type decides the size passed to WritePdo.
                    SerialComm.WritePdo(slaveAdd, Info.Address, PdoInfo.GetDataSize(Info.Type), (uint)para.Value);
                }
                catch (TimeoutException )
                {
                    errMsg += string.Format("{0}：{1}\r\n", para.SerialNumber, Lang.Tr("通讯超时。"));
                }
                catch (IllegalException exp)
                {
                    errMsg += string.Format("{0}：{1}\r\n", para.SerialNumber, exp.ErrMsg);
                }
                catch (UnauthorizedAccessException )
                {
                    errMsg += string.Format("{0}：{1}\r\n", para.SerialNumber, Lang.Tr("端口被关闭。"));
                }
                catch (Exception exp)
                {
                    errMsg += string.Format("{0}：{1}\r\n", para.SerialNumber, exp.Message);
                }
            }
        }

        /// <summary>
        /// Works like the entry-based overload, but the caller gives the address and data type, so
        /// no lookup is done and SerialNumber only labels the error line.
        /// </summary>
        public static void WriteCanOpen(byte slaveAdd, string SerialNumber, uint address, PDOConfig.DataType dataType, uint value, out string errMsg)
        {
            errMsg = "";
            try
            {
                SerialComm.WritePdo(slaveAdd, address, PdoInfo.GetDataSize(dataType), value);
            }
            catch (TimeoutException)
            {
                errMsg += string.Format("{0}：{1}\r\n", SerialNumber, Lang.Tr("通讯超时。"));
            }
            catch (IllegalException exp)
            {
                errMsg += string.Format("{0}：{1}\r\n", SerialNumber, exp.ErrMsg);
            }
            catch (UnauthorizedAccessException)
            {
                errMsg += string.Format("{0}：{1}\r\n", SerialNumber, Lang.Tr("端口被关闭。"));
            }
            catch (Exception exp)
            {
                errMsg += string.Format("{0}：{1}\r\n", SerialNumber, exp.Message);
            }
        }


        /// <summary>
        /// ModBus写多笔参数
        /// </summary>
        /// <param name="param"></param>
        public static void Write(byte slaveAdd, List<ServoParaVal> param)
        {
            // A null or empty list returns without any communication.
            if (param == null || param.Count == 0)
            {
                return;
            }

            //处理原始参数
            List<RealParaItem> realpi = new List<RealParaItem>();
            List<Int32> lstMB = new List<Int32>();
            for (int i = 0; i < param.Count; i++)
            {
                #region Read-Only Detection
                // Duplicate serial numbers are looked up and checked once, so realpi holds one
                // item per distinct parameter in first-seen order.
                if (!realpi.Exists(tmp => tmp.SerialNumber == param[i].SerialNumber))
                {
                    var item = ServoProject.BackgroundProject.AllParas.FindParam(param[i].SerialNumber);
                    realpi.Add(item);

                    if (item.SerialNumber != "F1-05" && !item.IsWR && item.ChangeState !=2 && item.ChangeState !=1)
                    {
                        // Throwing here ends the whole call before any register is written,
                        // whereas the errMsg overload skips only the blocked item.
                        if (ServoProject.ServoState[slaveAdd])
                            throw new Exception($"{Lang.Tr("不能写入参数： ")}{item.SerialNumber}");
                    }
                }
                #endregion
            }

            // Unlike the single-item reader, this one reads from the address it is given.
            Utility.Func<ushort, int, short[]> funRead = (add, count) =>
            {
                short[] tmp = new short[count];
                SerialComm.ReadWords(slaveAdd, add, tmp);
                return tmp;
            };
            //读取上下限
            ReadwriteOperation.TarValue(realpi, ref param, funRead);

            #region Execute CLC
            //存储目标modbus地址集
            for (int i = 0; i < realpi.Count; i++)
            {
                // lstMB gets one entry per register word: two (address and address + 1) for a
                // 32-bit item, and one for any other width.
                lstMB.Add(realpi[i].ModbusAddress);
                if (realpi[i].BitLength == 32)
                {
                    lstMB.Add(realpi[i].ModbusAddress + 1);
                }
            }
            //获取通信寄存器区间
            List<Int32> group = ReadwriteOperation.Gouping(lstMB);
            //依段分批写入
            Int32 index = 0;
            // Each count in group is taken as the length of one run of lstMB entries, starting at
            // index. For example, lstMB = [0x0100, 0x0102, 0x0103] with group [1, 2] sends one
            // word to 0x0100, then two words to 0x0102.
            foreach (int num in group)
            {
                short[] dat = new short[num];
                for (int i = 0; i < num; i++)
                {
                    // param is indexed by word position, so this relies on param, as left by
                    // TarValue, holding one value per lstMB entry in the same order; each value is
                    // cut to a 16-bit short.
                    dat[i] = (short)param[index + i].Value;
                }
                SerialComm.WriteWords(slaveAdd, (ushort)lstMB[index], dat);
                index += num;
            }
            #endregion
        }
        #endregion

        #region 读写参数
        /// <summary>
        /// ModBus读单笔参数
        /// </summary>
        /// <param name="slaveAdd"></param>
        /// <param name="para"></param>
        /// <returns></returns>
        public static ServoParaVal Read(byte slaveAdd, ServoParaVal para)
        {
            short[] dat = new short[1];
            ServoParaVal tmp = para;
            RealParaItem realpi = ServoProject.BackgroundProject.AllParas.FindParam(tmp.SerialNumber);

            // A 32-bit parameter spans two registers and is fetched in one two-word request; every
            // other width reads one word.
            if (realpi.BitLength == 32)
            {
                dat = new short[2];
            }

            SerialComm.ReadWords(slaveAdd, realpi.ModbusAddress, dat);
            // For 32 bits, the word at address + 1 is passed to ReadPulseParas before the word at
            // the address, and each is first converted by TypeConversion using the item's
            // signedness. A single word is decoded by ReadBits instead.
            tmp.Value = ((realpi.BitLength == 32) ? ReadwriteOperation.ReadPulseParas(realpi.SerialNumber,
                ReadwriteOperation.TypeConversion(dat[1], realpi.IsUnsigned), ReadwriteOperation.TypeConversion(dat[0], realpi.IsUnsigned)) : ReadwriteOperation.ReadBits(realpi, dat[0]));
            tmp.AxisNum = slaveAdd;

            return tmp;
        }
        public static List<ServoParaVal> Read(byte slaveAdd, List<ServoParaVal> param, Action<int> processbarNotify = null)
        {
            // These two overloads discard the collected error text.
            return Read(slaveAdd, param, out string errMsg, processbarNotify);
        }
        public static List<ServoParaVal> Read(byte slaveAdd, List<ServoParaVal> param, Dictionary<DeviceInfo.PGroupParameter, short[]> dicPGroup, Action<int> processbarNotify = null)
        {
            return Read(slaveAdd, param, out string errMsg, dicPGroup, processbarNotify);
        }

        /// <summary>
        /// ModBus读多笔参数
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static List<ServoParaVal> Read(byte slaveAdd, List<ServoParaVal> param, out string errMsg, Action<int> processbarNotify = null)
        {
            List<ServoParaVal> sparam = param;
            errMsg = "";
            List<short> resArr;
            {
                List<int> lstMB = new List<int>();
                List<RealParaItem> realpi = new List<RealParaItem>();
                //存储目标modbus地址集
                for (int i = 0; i < param.Count; i++)
                {
                    #region Repeat Detection
                    // Repeated serial numbers are expanded only once, so each register word
                    // appears once in lstMB.
                    if (!realpi.Exists(o => o.SerialNumber == sparam[i].SerialNumber))
                    {
                        //处理原始参数
                        var item = ServoProject.BackgroundProject.AllParas.FindParam(sparam[i].SerialNumber);
                        realpi.Add(item);

                        lstMB.Add(item.ModbusAddress);
                        // Words per item: one for 16-bit, two consecutive addresses for 32-bit,
                        // four for 64-bit.
                        if (item.BitLength == 32 || item.BitLength == 64)
                        {
                            lstMB.Add(item.ModbusAddress + 1);
                        }
                        if (item.BitLength == 64)
                        {
                            lstMB.Add(item.ModbusAddress + 2);
                            lstMB.Add(item.ModbusAddress + 3);
                        }
                    }
                    #endregion

                }
                //获取通信寄存器区间
                List<int> group = ReadwriteOperation.Gouping(lstMB);
                resArr = new List<short>();
                //依段分批读取
                int index = 0;
                // index walks lstMB run by run, and each read starts at the first address of the
                // current run.
                foreach (int num in group)
                {
                    short[] tmp = new short[num];
                    try
                    {
                        SerialComm.ReadWords(slaveAdd, (ushort)lstMB[index], tmp);
                    }
                    catch (TimeoutException)
                    {
                        // A failed run is reported once, under the name
                        // RealParaItem.ModbusAddressToSerialNum gives for the run's first address.
                        errMsg += string.Format("{0}：{1}\r\n", RealParaItem.ModbusAddressToSerialNum((ushort)lstMB[index]), Lang.Tr("通讯超时。"));
                    }
                    catch (IllegalException exp)
                    {
                        errMsg += string.Format("{0}：{1}\r\n", RealParaItem.ModbusAddressToSerialNum((ushort)lstMB[index]), exp.ErrMsg);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        errMsg += string.Format("{0}：{1}\r\n", RealParaItem.ModbusAddressToSerialNum((ushort)lstMB[index]), Lang.Tr("端口被关闭。"));
                    }
                    catch (Exception exp)
                    {
                        errMsg += string.Format("{0}：{1}\r\n", RealParaItem.ModbusAddressToSerialNum((ushort)lstMB[index]), exp.Message);
                    }
                    finally
                    {
                        // This is added in finally, so a failed run still contributes num zero
                        // words and resArr keeps the same length and order as lstMB for
                        // DataProcessing.
                        resArr.AddRange(new List<short>(tmp));
                        index += num;
                        // Progress is reported in words, not parameters.
                        processbarNotify?.Invoke(num);
                    }
                }
                sparam = ReadwriteOperation.DataProcessing(realpi, resArr, sparam);
                sparam.ForEach(p => p.AxisNum = slaveAdd);
            }
            return sparam;
        }
        public static List<ServoParaVal> Read(byte slaveAdd, List<ServoParaVal> param, out string errMsg, Dictionary<DeviceInfo.PGroupParameter, short[]> dicPGroup, Action<int> processbarNotify = null)
        {
            List<ServoParaVal> sparam = param;
            errMsg = "";
            List<RealParaItem> realpi = new List<RealParaItem>();
            //处理原始参数
            { 
                for (int i = 0; i < param.Count; i++)
                {
                    #region Repeat Detection
                    if (!realpi.Exists(o => o.SerialNumber == sparam[i].SerialNumber))
                    {
                        realpi.Add(ServoProject.BackgroundProject.AllParas.FindParam(sparam[i].SerialNumber));
                    }
                    #endregion
                }

                // No serial traffic happens here: values are taken from the word arrays in
                // dicPGroup, and errMsg is always left empty.
                sparam = ReadwriteOperation.DataProcessing(realpi, dicPGroup, sparam, processbarNotify);
                sparam.ForEach(p => p.AxisNum = slaveAdd);
            }
            
            return sparam;
        }

        public static List<ServoParaVal> ReadCanOpen(byte slaveAdd, List<ServoParaVal> param, out string errMsg, Action<int> processbarNotify = null)
        {
            errMsg = "";
            List<ServoParaVal> Sparam = new List<ServoParaVal>();
            List<PDOConfig.EntryInfo> entries = new List<PDOConfig.EntryInfo>();
            // Only serial numbers with a CANopen entry are kept, each adding an entry and a new
            // ServoParaVal at the same index; the rest do not appear in the result.
            for (int i = 0; i < param.Count; i++)
            {
                PDOConfig.EntryInfo info;
                if (ServoProject.CanOpenParams.GetEntryInfo(param[i].SerialNumber, out info))
                {
                    entries.Add(info);
                    Sparam.Add(new ServoParaVal { SerialNumber = param[i].SerialNumber });
                }
            }

            for (int i = 0; i < entries.Count; i++)
            {
                PDOConfig.EntryInfo info = entries[i];
                uint value = 0;
                try
                {
                    // Entries are read one request at a time, each sized by its data type.
                    SerialComm.ReadPdo(slaveAdd, info.Address, PdoInfo.GetDataSize(info.Type), out value);
                }
                catch (TimeoutException)
                {
                    errMsg += string.Format("{0}：{1}\r\n", info.ShowIndex, Lang.Tr("通讯超时。"));
                }
                catch (IllegalException exp)
                {
                    errMsg += string.Format("{0}：{1}\r\n", info.ShowIndex, exp.ErrMsg);
                }
                catch (UnauthorizedAccessException)
                {
                    errMsg += string.Format("{0}：{1}\r\n", info.ShowIndex, Lang.Tr("端口被关闭。"));
                }
                catch (Exception exp)
                {
                    errMsg += string.Format("{0}：{1}\r\n", info.ShowIndex, exp.Message);
                }
                finally
                {
                    // A failed read leaves value at 0, and that is still stored, so entries and
                    // Sparam stay index-aligned. Progress moves by one per entry.
                    processbarNotify?.Invoke(1);
                    Sparam[i].Value =  (int)value;
                }
            }

            Sparam.ForEach(p => p.AxisNum = slaveAdd);
            return Sparam;
        }

        /// <summary>
        /// 把转换为modbus数据类型的int16变成矩阵下标的序列码，目前支持p,u,f3类
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private static string ModbusAddressToSerialNum(ushort val)
        {
            // X4 always yields four uppercase hex digits. The first digit picks the letter (0
            // gives P, 1 gives U, 2 gives F, any other adds none), the second is kept as is, and
            // the last two become a two-digit decimal. For example, 0x0105 gives "0105" and then
            // "P1-05", and 0x200A gives "F0-10".
            string hex = val.ToString("X4"), name = "";
            if (string.IsNullOrEmpty(hex))
            {
                return hex;
            }
            switch (hex[0])
            {
                case '0':
                    name += "P";
                    break;
                case '1':
                    name += "U";
                    break;
                case '2':
                    name += "F";
                    break;
            }
            name += hex[1];
            int num = Convert.ToInt32(hex.Substring(2, 2), 16);
            name += string.Format("-{0:D2}", num);
            return name;
        }
        #endregion

    }
}
