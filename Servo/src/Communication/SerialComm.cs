/*
 * Owns the single shared serial port and runs every request and reply exchange with the servo over
 * it, for both Modbus and the 0x3C-headed PDO protocol. ReadWords and WriteWords split register
 * ranges into chunks sized by WordsReader and WordsWriter, while ReadPdo and WritePdo send one
 * frame each. Each exchange builds a frame, passes it to SandR and lets the matching reader or
 * writer decode the reply. SandR retries under Locker, validates replies with CheckData and turns
 * failures into IllegalException with a localized message from Tr. Init, ReInitComPort,
 * RefreshPort and Dispose replace or close the port under the same lock.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using System.IO.Ports;
using System.IO;
using System.Linq;
using Servo.Communication.PdoComm;
using System.Windows.Forms;
using Servo.Communication.Modbus;
using System.Threading;
using Utility;
using ServoDataStructure = Utility.ServoDataStructure;

namespace Servo.Communication
{
    public class SerialComm
    {
        #region 成员变量

        /// <summary>
        /// Every exchange and every port replacement takes this lock. Monitor locks are reentrant,
        /// so SandR can call ReInitComPort and RefreshPort can call Init while already holding it.
        /// </summary>
        private static readonly object Locker = new object();

        /// <summary>
        /// Null until the first Init; Dispose closes it but leaves the reference in place, so a new
        /// port must be assigned afterwards.
        /// </summary>
        private static SerialPort _comPort;

        /// <summary>
        /// 通讯超时重试次数
        /// </summary>
        public static int RetryNum = 3;
        /// <summary>
        /// CRC校验开关
        /// </summary>
        public static bool IsCheckCrc = true;

        /// <summary>
        /// Selects the reply check in CheckData. Modbus replies are tested against the request's
        /// function code, PDO replies against command byte 0x80.
        /// </summary>
        internal enum CommProtocol
        {
            Modbus,
            Pdo,
        }

        /// <summary>
        /// 站地址 
        /// </summary>
        public static Dictionary<int, byte> Zh = new Dictionary<int, byte>()
        {
            { 0, 0x01 },
            { 1, 0x02 },
            { 2, 0x03 },
            { 3, 0x04 },
            { 4, 0x05 },
            { 5, 0x06 },
            { 6, 0x07 },
            { 7, 0x08 },
        };

        /// <summary>
        /// 波特率
        /// </summary>
        private static readonly Dictionary<int, int> BaudRate = new Dictionary<int, int> 
        {
            { 0,300}, {1,600}, {2,1200}, {3,2400},{4,4800},{5,9600},{6,19200},
            {7,38400},{8,57600},{9,115200},{10,192000}, {11,256000},{12,288000},
            {13,384000},{14,512000}, {15,576000}, {16,768000},{17,(int)Math.Pow(10,6)},
            {18,2 * (int)Math.Pow(10,6)}, {19,3 * (int)Math.Pow(10,6)}, {20,4 * (int)Math.Pow(10,6)},
            {21,5 * (int)Math.Pow(10,6)}, {22,6 * (int)Math.Pow(10,6)}
        };

        /// <summary>
        /// 停止位
        /// </summary>
        private static readonly Dictionary<int, int> StopBits = new Dictionary<int, int>()
        {
            { 0,2}, { 2,1 }
        };

        /// <summary>
        /// 校验位
        /// </summary>
        private static readonly Dictionary<int, int> Parity = new Dictionary<int, int>()
        {
            { 0,0}, { 1,1 }, { 2,2 }
        };

        /// <summary>
        /// 中英文
        /// </summary>
        private static readonly Dictionary<string, string> Lang = new Dictionary<string, string>();

        /// <summary>
        /// 错误代码
        /// </summary>
        private static readonly Dictionary<ErrorCode, string> ErrCode = new Dictionary<ErrorCode, string>();

        /// <summary>
        /// Fills two tables, code to Chinese text and Chinese text to English text, so Tr resolves
        /// a code in two steps. A duplicate key makes Dictionary.Add throw during static
        /// construction.
        /// </summary>
        private static void Add(ErrorCode err, string zh, string en)
        {
            SerialComm.ErrCode.Add(err, zh);
            Lang.Add(zh, en);
        }

        private static readonly Stopwatch RecvWatch = new Stopwatch();

        /// <summary>
        /// 错误码
        /// </summary>
        public enum ErrorCode
        {
            /// <summary>
            /// None is an alias with the same value 0, so a default ErrorCode reads as success.
            /// </summary>
            Success, None = Success, //  成功
            IllegalFunction,		// 非法功能码
            IllegalAddress,			// 非法地址	
            IllegalData,			// 非法数据
            TimeOut,				// 通讯超时
            CrcError,				// CRC校验错误
            SlaveStationBusy,		// 从站繁忙，参数无法修改
            UnKnow,					// 未知错误
            RecvDataErr,            // 数据接收错误
            UnComm,                 // 未连接

            /// <summary>
            /// DataErr gets no message in the static constructor, so Tr returns an empty string for
            /// it.
            /// </summary>
            DataErr,                // 错误的数据，参数越界

            /// <summary>
            /// PDO 错误
            /// </summary>
            WriteBeforeReceiveStartFraem,//收到开始帧之前，写其他对象，或写开始帧内容不对。
            ReadAfterReceiveStartFraem,//收到开始帧之后读
            ReadFail,//读失败或无此对象。
            MapOfCntExceed,//上位机设置的有效个数大于4。
            MappingObjectSubIndexExceed,// 映射对象的子索引超限。
            CommuObjectSubIndexExceed,//通讯对象的子索引超限。
            PdoIndexEdceed,//PDO对象的索引超限。
            WriteFail,//配置PDO过程中写入不存在的对象，或写结束帧的值不正确。（操作通讯对象的子索引不是Sub0 等情况）
            ObjectNoExist,				// 对象不存在，对象字典中找不到该对象，比如索引子索引错误
                                        // 添加对象时需要做的检查
            PdoAtrrError,	//所添加的对象不具备pdo属性			
            RxpdoAtrrError, //Rxpdo不具备写属性
            ObjectSizeError,//对象字节错误
            MappingNumError,	//映射对象字节错误
        };

        #endregion

        #region 静态构造函数

        /// <summary>
        /// Runs once before SerialComm is first used. Every code except DataErr gets a Chinese and
        /// an English message.
        /// </summary>
        static SerialComm()
        {
            Add(ErrorCode.Success, "成功", "Success");
            Add(ErrorCode.IllegalFunction, "非法功能码", "Illegal Function");
            Add(ErrorCode.IllegalAddress, "非法地址", "Illegal Address");
            Add(ErrorCode.IllegalData, "非法数据", "Illegal Data");
            Add(ErrorCode.TimeOut, "通讯超时", "Time out");
            Add(ErrorCode.CrcError, "CRC校验错误", "CRC check error");
            Add(ErrorCode.SlaveStationBusy, "从站繁忙，参数无法修改", "Slave station is busy, parameters cannot be modified");
            Add(ErrorCode.UnKnow, "未知通信错误", "Unknown error");
            Add(ErrorCode.RecvDataErr, "数据接收错误", "Receive data error");
            Add(ErrorCode.UnComm, "通信未连接", "Communication is not connected");

            Add(ErrorCode.WriteBeforeReceiveStartFraem, "收到开始帧之前，写其他对象，或写开始帧内容不对", "Before receiving the start frame, write other objects, or the content of the writing start frame is incorrect");
            Add(ErrorCode.ReadAfterReceiveStartFraem, "收到开始帧之后读", "Read after receiving the start frame");
            Add(ErrorCode.ReadFail, "读失败或无此对象", "Read failure or no such object");
            Add(ErrorCode.MapOfCntExceed, "上位机设置的有效个数大于4", "The effective number set by the host computer is greater than 4");
            Add(ErrorCode.MappingObjectSubIndexExceed, "映射对象的子索引超限", "The sub-index of the mapped object exceeds the limit");
            Add(ErrorCode.CommuObjectSubIndexExceed, "通讯对象的子索引超限", "The sub-index of the communication object exceeds the limit");
            Add(ErrorCode.PdoIndexEdceed, "PDO对象的索引超限", "The index of the PDO object exceeds the limit");
            Add(ErrorCode.WriteFail, "配置PDO过程中写入不存在的对象，或写结束帧的值不正确", "In the process of configuring PDO, write a non-existent object, or the value of the write end frame is incorrect");
            Add(ErrorCode.ObjectNoExist, "对象不存在，对象字典中找不到该对象，比如索引子索引错误", "The object does not exist, the object cannot be found in the object dictionary, such as the index sub-index error");
            Add(ErrorCode.PdoAtrrError, "所添加的对象不具备pdo属性", "The added object does not have the pdo attribute");
            Add(ErrorCode.RxpdoAtrrError, "Rxpdo不具备写属性", "Rxpdo does not have write attributes");
            Add(ErrorCode.ObjectSizeError, "对象字节错误", "Object byte error");
            Add(ErrorCode.MappingNumError, "映射对象字节错误", "Mapping object byte error");
        }

        #endregion

        #region 国际化

        internal static string Tr(ErrorCode err)
        {
            // Codes without a registered message yield an empty string instead of throwing.
            return ErrCode.ContainsKey(err) ? Tr(ErrCode[err]) : "";
        }

        private static string Tr(string zh)
        {
            // Chinese text is returned only when the UI language is zh-CHS; otherwise the English
            // text is looked up. The strings reaching here come from ErrCode, and Add registered
            // each of them in Lang.
            return Lang.ContainsKey(zh) && ServoDataStructure.Lang.Nation == "zh-CHS" ? zh : Lang[zh];
        }

        #endregion

        #region 非公开方法

        /// <summary>
        /// 根据配置串口
        /// </summary>
        internal static void Init(SerialPort sp)
        {
            // The previous port is closed before sp is adopted. If Open throws, _comPort already
            // refers to the unopened sp.
            lock (Locker)
            {
                if (_comPort != null)
                    Dispose();
                _comPort = sp;
                _comPort.Open();
            }
        }

        //// <summary>
        /// 重新初始化串口
        /// </summary>
        internal static void ReInitComPort()
        {
            // Any exception, including a null _comPort or a port that will not reopen, is
            // swallowed here.
            try
            {
                // The settings are copied out before Dispose, because a fresh SerialPort is built
                // from them. SandR calls this after a bad reply to reset the line.
                lock (Locker)
                {
                    //保存久的串口信息
                    int readTimeout = _comPort.ReadTimeout;
                    int writeTimeout = _comPort.WriteTimeout;
                    string portName = _comPort.PortName;
                    int baudRate = _comPort.BaudRate;
                    int dataBits = _comPort.DataBits;
                    StopBits stopBits = _comPort.StopBits;
                    Parity parity = _comPort.Parity;
                    Dispose();
                    //下面主要是完成创建串口对象等工作
                    _comPort = new SerialPort
                    {
                        PortName = portName,
                        BaudRate = baudRate,
                        DataBits = dataBits,
                        StopBits = stopBits,
                        Parity = parity,
                        ReadTimeout = readTimeout,
                        WriteTimeout = writeTimeout
                    };
                    _comPort.Open();
                }
            }
            catch (Exception)
            {
            }

        }

        #region 静态方法

        /// <summary>
        /// 释放串口资源
        /// </summary>
        public static void Dispose()
        {
            lock (Locker)
            {
                if (_comPort == null)
                    return;
                // RTS is dropped before the port closes.
                _comPort.RtsEnable = false;
                _comPort.Close();
                _comPort.Dispose();
            }
        }

        /// <summary>
        /// 刷新端口配置
        /// </summary>
        internal static void RefreshPort(List<byte> slaveAdds, int baudRate, int parity, int stopBits)
        {
            // Each slave index i gets station address i + 1, so index 2 becomes 3. baudRate,
            // parity and stopBits are keys into the tables above; StopBits has only keys 0 and 2,
            // so any other key throws KeyNotFoundException. The port is then reconfigured,
            // reopened through Init and saved with WriteXml.
            lock (Locker)
            {
                //刷新站地址
                slaveAdds.ForEach(slaveAdd => Zh[slaveAdd] = (byte)(slaveAdd + 1));
                ServoProject.SpConfig.RefreshBaudRate(BaudRate[baudRate]);
                ServoProject.SpConfig.RefreshStopBits(StopBits[stopBits]);
                ServoProject.SpConfig.RefreshParity(Parity[parity]);

                ServoProject.SpConfig.InitSerialPort(ServoProject.SerialPort, 100);
                Init(ServoProject.SerialPort);
                ServoProject.SpConfig.WriteXml();
            }
        }

        /// <summary>
        /// 刷新端口配置
        /// </summary>
        internal static void RefreshPort(byte slaveAdd, List<ServoDataStructure.ServoParaVal> items)
        {
            // A null or empty list leaves the port untouched.
            if (items == null || items.Count == 0)
                return;

            lock (Locker)
            {
                //刷新站地址
                int index = items.FindIndex(item => item.SerialNumber == "P7-10" && item.AxisNum == slaveAdd);
                // Only the P7-10 entry for this axis sets the station address, used directly as
                // the byte. The other three settings match on serial number alone, and the first
                // match wins.
                if (index != -1)
                    Zh[slaveAdd] = (byte)items[index].Value;
                index = items.FindIndex(item => item.SerialNumber == "P7-11.0～1");
                if (index != -1)
                    ServoProject.SpConfig.RefreshBaudRate(BaudRate[items[index].Value]);
                index = items.FindIndex(item => item.SerialNumber == "P7-11.2");
                if (index != -1)
                    ServoProject.SpConfig.RefreshStopBits(StopBits[items[index].Value]);
                index = items.FindIndex(item => item.SerialNumber == "P7-11.3");
                if (index != -1)
                    ServoProject.SpConfig.RefreshParity(Parity[items[index].Value]);

                // The current port's ReadTimeout is carried over, so Init must have run before;
                // _comPort is read here without a null check.
                ServoProject.SpConfig.InitSerialPort(ServoProject.SerialPort, _comPort.ReadTimeout);
                Init(ServoProject.SerialPort);
                ServoProject.SpConfig.WriteXml();
            }
        }

        #endregion

        /// <summary>
        /// 判断数据为CRC校验
        /// </summary>
        /// <param name="buf">接收的数据</param>
        /// <param name="funcCode">功能码</param>
        /// <param name="protocol">协议</param>
        /// <returns>错误代码</returns>
        internal static ErrorCode CheckData(CommProtocol protocol, byte[] buf, byte funcCode)
        {
            // funcCode is used only by the Modbus branch.
            switch (protocol)
            {
                case CommProtocol.Modbus:
                    return ModbusCheckData(buf, funcCode);
                case CommProtocol.Pdo:
                    return PdoCheckData(buf);
                default:
                    return ErrorCode.Success;
            }
        }

        /// <summary>
        /// Modbus 返回的数据是否正确 最小3字节
        /// </summary>
        /// <param name="buf">接收的数据</param>
        /// <param name="funcCode">功能码</param>
        /// <returns>错误代码</returns>
        private static ErrorCode ModbusCheckData(byte[] buf, byte funcCode)
        {
            // Fewer than 3 bytes is reported as TimeOut. An exception reply has function code +
            // 0x80 in byte 1, e.g. 0x83 for a failed 0x03 read, and its code in byte 2 is mapped
            // without a CRC check.
            if (buf.Length < 3)
                return ErrorCode.TimeOut;
            bool isErr = buf[1] == 0x80 + funcCode;
            return isErr ? ModbusErrorType(buf[2]) : CheckCrc(buf);
        }

        /// <summary>
        /// Pdo 判断数据为CRC校验
        /// </summary>
        /// <param name="buf">接收的数据</param>
        /// <returns>错误代码</returns>
        private static ErrorCode PdoCheckData(byte[] buf)
        {

            // Byte 3 is the reply's command. 0x80 marks an error reply whose 32-bit error word
            // starts at byte 7, read in machine byte order. Any other command is only CRC-checked.
            byte cmd = buf[3];
            if (cmd != 0x80)
                return CheckCrc(buf);

            uint errorCode = BitConverter.ToUInt32(buf, 7);
            return PdoErrorType(errorCode);
        }

        /// <summary>
        /// Modbus返回的数据是否正确
        /// </summary>
        /// <param name="buf"></param>
        /// <returns></returns>
        private static ErrorCode CheckCrc(byte[] buf)
        {
            // With the switch off, every reply that is not an error reply passes.
            if (!IsCheckCrc)
                return ErrorCode.Success;

            if (buf.Length < 3)
                return ErrorCode.RecvDataErr;

            byte crcLo, crcHi;
            // The last two bytes hold the CRC low byte then high byte, the order the request
            // builders append.
            DataAlgorithm.CalcCrc(buf, buf.Length - 2, out crcLo, out crcHi);
            return (crcHi != buf[buf.Length - 1] || crcLo != buf[buf.Length - 2]) ? ErrorCode.CrcError : ErrorCode.Success;
        }

        /// <summary>
        /// 发送和接收
        /// </summary>
        /// <param name="sbuf">发送的数组</param>
        /// <param name="receiveLength">等待接收的长度</param>
        /// <param name="isPdo">通讯协议 Pdo为true, modbus为false</param>
        /// <returns></returns>
        private static byte[] SandR(CommProtocol protocol, byte[] sbuf, int receiveLength, bool isPdo)
        {
            // receiveLength is the exact reply length; ReceiveData waits for all receiveLength bytes.
            int times = 0;          //达到通讯超时的次数
            // rbuf ends up holding the last attempt's bytes. A failed send or receive leaves it
            // empty, which the checks after the loop report as TimeOut.
            byte[] rbuf = new byte[receiveLength];       //接收的数组 
            bool successRecv = false;        //success接收标志 
            try
            {
                // Modbus gets up to RetryNum attempts; with the default of 3, a silent device
                // costs three read timeouts before giving up.
                lock (Locker)
                {
                    //  接收通讯错误重新发送错误
                    while (times < RetryNum && !successRecv)
                    {
                        bool success = SendData(sbuf, 0, sbuf.Length);
                        if (success)
                        {
                            successRecv = ReceiveData(receiveLength, sbuf, out rbuf);
                            if (successRecv)
                            {
                                //CRC校验不正确 或返回报错
                                if (CheckData(protocol, rbuf, sbuf[1]) != ErrorCode.Success)
                                {
                                    // A bad reply or an error code leads to a 10 ms pause and a
                                    // port reopen before the next attempt. PDO gets no second
                                    // attempt, so the check after the loop reports the error.
                                    successRecv = false;
                                    Thread.Sleep(10);

                                    ReInitComPort();
                                }
                            }
                        }
                        else
                        {
                            //如果发送失败 默认接收到的值为0
                            Array.Resize(ref rbuf, 0);

                        }
                        //如果是PDO 只通讯一次
                        if (isPdo)
                            times = RetryNum;
                        else
                            times++;
                    }
                }
            }
            catch (Exception)
            {
                // An exception escaping the loop is treated like an empty reply.
                Array.Resize(ref rbuf, 0);
            }
            // A reply under three bytes, or of all zero bytes, counts as a timeout. Otherwise the
            // final reply is checked again, so a bad last attempt throws with its own message; for
            // Modbus, sbuf[1] is the function code.
            if (rbuf.Length < 3)
                throw new ServoDataStructure.IllegalException(Tr(ErrorCode.TimeOut));
            else if (Array.TrueForAll(rbuf, r => r == 0))
                throw new ServoDataStructure.IllegalException(Tr(ErrorCode.TimeOut));

            var ret = CheckData(protocol, rbuf, sbuf[1]);
            if (ret != ErrorCode.Success)
                throw new ServoDataStructure.IllegalException(Tr(ret));
            return rbuf;
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        private static bool SendData(byte[] data, int offset, int count)
        {
            try
            {
                // Clearing both buffers keeps stale bytes from an earlier exchange from being read
                // as this request's reply.
                _comPort.DiscardInBuffer();//清空接收缓冲区
                _comPort.DiscardOutBuffer();//清空发送缓冲区
                _comPort.Write(data, offset, count);//发送数据
                Rs232Log.RS232_Log(data, "send");

                return true;
            }
            catch (Exception)
            {
                // Any write failure, including a timeout or closed port, is reported as false.
                return false;
            }
        }

        /// <summary>
        /// 接收数据
        /// </summary>
        private static bool ReceiveData(int count, byte[] sendbuf, out byte[] res)
        {
            res = new byte[count];

            if (_comPort == null)
                return false;
            
            int numBytesRead = 0;           //当前已经接收的字节数目
            try
            {
                // Read may return fewer bytes than asked, so the loop runs until count reaches zero.
                // The port's ReadTimeout ends the wait with an exception, which returns false.
                while (count > 0)//如果一次没有接收完，则继续
                {
                    int n = _comPort.Read(res, numBytesRead, count);
                    numBytesRead += n;
                    count -= n;
                    Thread.Sleep(1);
                }
                return true;
            }
            catch (IndexOutOfRangeException)
            {
                Rs232Log.IsPrint = true;

                Rs232Log.Rs232LogText(String.Join(" ", Array.ConvertAll(sendbuf, v => v.ToString("X2"))));
                Rs232Log.Rs232LogText(String.Join(" ", Array.ConvertAll(res, v => v.ToString("X2"))));
                Rs232Log.Rs232LogText(count.ToString());
                Array.Resize(ref res, 0);
                return false;
            }
            catch (Exception)
            {
                // A timeout or other read error returns an empty res, which SandR reports as
                // TimeOut.
                Array.Resize(ref res, 0);
                return false;
            }
        }

        /// <summary>
        /// Modbus错误
        /// </summary>
        private static ErrorCode ModbusErrorType(byte b)
        {
            // b is the code from byte 2 of a Modbus exception reply. 0 maps to Success and
            // anything above 4 to UnKnow.
            switch (b)
            {
                case 0x00: return ErrorCode.Success;
                case 0x01: return ErrorCode.IllegalFunction;
                case 0x02: return ErrorCode.IllegalAddress;
                case 0x03: return ErrorCode.IllegalData;
                case 0x04: return ErrorCode.TimeOut;
                default: return ErrorCode.UnKnow;
            }
        }

        /// <summary>
        /// Pdo错误
        /// </summary>
        private static ErrorCode PdoErrorType(uint v)
        {
            // v is the error word of a PDO error reply. Unlisted values, including 0, map to
            // UnKnow.
            switch (v)
            {
                case 0x01: return ErrorCode.WriteBeforeReceiveStartFraem;
                case 0x02: return ErrorCode.ReadAfterReceiveStartFraem;
                case 0x03: return ErrorCode.ReadFail;
                case 0x04: return ErrorCode.MapOfCntExceed;
                case 0x05: return ErrorCode.MappingObjectSubIndexExceed;
                case 0x06: return ErrorCode.CommuObjectSubIndexExceed;
                case 0x07: return ErrorCode.PdoIndexEdceed;
                case 0x08: return ErrorCode.WriteFail;
                case 0x10: return ErrorCode.ObjectNoExist;
                case 0x20: return ErrorCode.PdoAtrrError;
                case 0x30: return ErrorCode.RxpdoAtrrError;
                case 0x40: return ErrorCode.ObjectSizeError;
                case 0x50: return ErrorCode.MappingNumError;
                default: return ErrorCode.UnKnow;
            }
        }
        #endregion

        #region 公开方法

        #region Modbus 读写 16bit

        /// <summary>
        /// 读连续多个16bit值
        /// </summary>
        public static ErrorCode ReadWords(byte slaveAdd, ushort address, short[] result, Action<int> progress = null)
        {
            // Each chunk's bytes are appended in order. The combined array is copied into result
            // only after every chunk succeeds, so result stays unchanged on an error return.
            // Transport failures inside SandR surface as IllegalException instead of a returned
            // code.
            MemoryStream ms = new MemoryStream();

            // 最多一次读这个数量寄存器
            int cnt = WordsReader.CalcFitLength(result.Length); // 可以一次读最多寄存器个数
            // n is the index of the last chunk. Example: 300 registers with cnt 127 give n = 299 /
            // 127 = 2, so chunks of 127, 127 and 46 start at address, address + 127 and address +
            // 254. An empty result gives n = 0 and one zero-length read.
            int n = (result.Length - 1) / cnt;

            // 不同长度分段读出
            for (int i = 0; i <= n; i++)
            {
                ErrorCode err;

                // 如果是最后一次读不满 cnt 个
                if (i == (result.Length - 1) / cnt)
                {
                    int lastLen = result.Length - cnt * i;   // 最后一次读剩余个数
                    var tmpResult = new short[lastLen];

                    err = ReadWords_Core(slaveAdd, (ushort)(address + i * cnt), tmpResult);
                    ms.Write(DataAlgorithm.ShortArrayToByteArray(tmpResult), 0, lastLen * 2);
                }
                else
                {
                    var tmpResult = new short[cnt];

                    err = ReadWords_Core(slaveAdd, (ushort)(address + i * cnt), tmpResult);
                    ms.Write(DataAlgorithm.ShortArrayToByteArray(tmpResult), 0, cnt * 2);
                }
                // progress gets the number of registers in this chunk even when the chunk failed,
                // because the error return comes after it.
                if (progress != null) progress(i == n ? result.Length - cnt * i : cnt);
                if (err != SerialComm.ErrorCode.Success) return err;
            }

            Array.Copy(DataAlgorithm.ByteArrayToShortArray(ms.ToArray()), result, result.Length);
            return SerialComm.ErrorCode.Success;
        }

        /// <summary>
        /// 读连续多个16bit值 没有对数据分段写入
        /// </summary>
        /// <param name="slaveAdd"></param>
        /// <param name="address"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        private static ErrorCode ReadWords_Core(byte slaveAdd, ushort address, short[] result)
        {
            // SandR waits for exactly 5 + 2 * count bytes, a length derived from the request just
            // built.
            byte[] src = WordsReader.Request_Buffer(slaveAdd, address, (ushort)result.Length);
            return WordsReader.Response_Buffer(SandR(CommProtocol.Modbus, src, WordsReader.CalcNumToReceive(src), false), result);
        }

        /// <summary>
        /// 写连续多个16bit值
        /// </summary>
        public static ErrorCode WriteWords(byte slaveAdd, ushort address, short[] result)
        {
            // 最多一次写这个数量寄存器
            int numToWrite = WordsWriter.CalcFitLength(result.Length);  // 可以一次写最多寄存器个数
            // Uses the same chunking as ReadWords with a cap of 123, so 250 values go out as 123,
            // 123 and 4. The first failed chunk stops the loop, and earlier chunks stay written on
            // the device.
            int n = (result.Length - 1) / numToWrite;
            for (int i = 0; i <= n; i++)
            {
                ErrorCode err;

                if (i == (result.Length - 1) / numToWrite)
                {
                    int lastLen = result.Length - numToWrite * i;   // 最后一次写剩余个数
                    var tmpResult = new short[lastLen];
                    int source = i * numToWrite;
                    Array.Copy(result, source, tmpResult, 0, tmpResult.Length);
                    err = WriteWords_Core(slaveAdd, (ushort)(address + source), tmpResult);
                }
                else
                {
                    var tmpResult = new short[numToWrite];
                    int source = i * numToWrite;
                    Array.Copy(result, source, tmpResult, 0, numToWrite);

                    err = WriteWords_Core(slaveAdd, (ushort)(address + source), tmpResult);
                }

                if (err != SerialComm.ErrorCode.Success) return err;
            }

            return SerialComm.ErrorCode.Success;
        }

        private static ErrorCode WriteWords_Core(byte slaveAdd, ushort address, short[] result)
        {
            byte[] src = WordsWriter.Request_Buffer(slaveAdd, address, result);
            // The expected reply length is the fixed 8-byte echo, whatever the number of
            // registers.
            return WordsWriter.Response_Buffer(SandR(CommProtocol.Modbus, src, WordsWriter.CalcNumToReceive(src), false));
        }
        #endregion

        #region Pdo 读写 32bit
        /// <summary>
        /// 读取pdo
        /// </summary>
        public static ErrorCode ReadPdo(byte slaveAdd, uint address, byte type, out uint result)
        {
            //发送的数组
            byte[] sbuf = PdoReader.Request_Buffer(slaveAdd, address, type);

            // The reply is a fixed 13 bytes: header, command, three address bytes, four value
            // bytes and CRC. With isPdo true, SandR makes a single attempt.
            byte[] rbuf = SandR(CommProtocol.Pdo, sbuf, 13, true);
            return PdoReader.Response_Buffer(rbuf, type, out result);
        }

        /// <summary>
        /// 写PDO
        /// </summary>
        public static ErrorCode WritePdo(byte slaveAdd, uint address, byte type, uint value)
        {
            //发送的数组
            byte[] sbuf = PdoWriter.Request_Buffer(slaveAdd, address, type, value);

            // This is the same single exchange as ReadPdo, but the reply is only checked.
            byte[] rbuf = SandR(CommProtocol.Pdo, sbuf, 13, true);
            return PdoWriter.Response_Buffer(rbuf);
        }

        #endregion

        #endregion
    }
}
