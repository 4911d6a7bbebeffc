/*
 * Writes serial-communication frames and text to Log/232Log.txt under the startup folder, through
 * one shared static StreamWriter. Init opens the file in append mode and enables output when
 * setup.ini sets printlog to true; each write path checks IsPrint and serialises on Locker. For
 * one frame, RS232_Log writes a decoded summary from AnalysisWriterLog, the raw bytes in hex, and
 * a blank line. The summary turns the register address into a code such as P1-05 and adds a count
 * or the written values. ResetStream reopens the file, and CloseStream closes it.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using Servo.ServoPara;

namespace Servo
{
    /// <summary>
    /// 232日志,实现了线程安全.在PARAMETER,MONITOR以及TEST-RUN下的数据帧输出
    /// </summary>
    public class Rs232Log
    {
        /// <summary>
        /// 日志流对象
        /// </summary>
        public static StreamWriter Sw;

        /// <summary>
        /// 日志打印是否开启
        /// </summary>
        public static bool IsPrint = false;

        /// <summary>
        /// Guards Sw for writes, reset and close. IsPrint is read outside the lock.
        /// </summary>
        private static readonly object Locker = new object();
        /// <summary>
        /// 初始化数据流 '232Log.txt'
        /// </summary>
        internal static void Init()
        {
            // CreateDirectory does nothing when the folder already exists. New lines go after the
            // earlier ones. FileShare.ReadWrite lets other processes open the log while it is held.
            Directory.CreateDirectory(string.Format("{0}/Log", Application.StartupPath));
            Sw = new StreamWriter(new FileStream(string.Format("{0}/Log/232Log.txt", Application.StartupPath),
                FileMode.Append, FileAccess.Write, FileShare.ReadWrite));
            //初始化日志设置
            string printLog=ServoConfig.ReadString("General","printlog", "",string.Format("{0}/config/setup.ini", Application.StartupPath));
            // Only the exact lowercase "true" enables logging. Nothing in this class sets IsPrint
            // back to false.
            if (printLog == "true")
            {
                IsPrint = true;
            }
        }

        /// <summary>
        /// 写通信日志 
        /// </summary>
        /// <param name="str">日志内容</param>
        private static void WriteToLogFile(string str)
        {
            if (!IsPrint) return;
            lock (Locker)
            {
                try
                {
                    Sw.WriteLine(str);
                }
                catch (Exception)
                {
                    // Once the writer is closed, later writes also throw and are caught, so
                    // nothing more is logged until ResetStream opens a new writer.
                    Sw.Close();
                }
            }
        }


        /// <summary>
        /// 写通信日志 
        /// </summary>
        /// <param name="bytes">日志内容</param>
        private static void WriteToLogFile(byte[] bytes)
        {
            if (!IsPrint) return;
            lock (Locker)
            {
                try
                {
                    Sw.Write("Data frames are:");
                    foreach (byte myByte in bytes)
                    {
                        // Each byte is written as two uppercase hex digits and a space. Example:
                        // {0x01, 0x03} gives "Data frames are:01 03 ".
                        Sw.Write("{0:X2} ", myByte);
                    }
                    Sw.WriteLine();
                }
                catch (Exception)
                {
                    Sw.Close();
                }
            }
        }


        /// <summary>
        /// 重置日志流
        /// </summary>
        /// <param name="originalStr">日志内容</param>
        public static void ResetStream(string originalStr)
        {
            // Reopens the file even when printing is off. The text that follows is written only
            // when IsPrint is true.
            lock (Locker)//防止发生异常
            {
                if (Sw != null)
                {
                    Sw.Close();
                }
                Sw = new StreamWriter(new FileStream(string.Format("{0}/Log/232Log.txt", Application.StartupPath),
                    FileMode.Append, FileAccess.Write, FileShare.ReadWrite));
            }
            WriteToLogFile(originalStr);
        }

        /// <summary>
        /// 关闭日志流
        /// </summary>
        public static void CloseStream()
        {
            // When printing is off this returns early, so the writer opened by Init stays open.
            if (!IsPrint) return;
            if (Sw == null) return;
            lock (Locker)
            {
                Sw.Close();
            }
        }

        /// <summary>
        /// 操作类型
        /// </summary>
        private  enum Operation
        {
            /// <summary>
            /// 功能号3
            /// </summary>
            Fun3 = 3,

            /// <summary>
            /// 功能号10
            /// </summary>
            Fun10 = 10
        }
 
        /// <summary>
        /// 生成sn信息
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        private static string GenerateSn(UInt16 address)
        {
            // The first hex digit selects the prefix, the second becomes the group, and the last
            // two are printed as a two-digit decimal. Example: 0x0105 gives "P1-05" and 0x1A10
            // gives "UA-16". A first digit of 3 or above, including A-F, gives the raw form, such
            // as "0x3000".
            string sn = "";
            string addressStr = address.ToString("X4");
            switch (addressStr[0])
            {
                case '0':
                    sn = "P";
                    break;
                case '1':
                    sn = "U";
                    break;
                case '2':
                    sn = "F";
                    break;
            }
            if (addressStr[0] < '3')
            {
                sn += string.Format("{0}-", addressStr[1]);
                sn += Convert.ToInt32(addressStr.Substring(2, 2), 16).ToString("D2");
            }
            else
            {
                sn += string.Format("0x{0}", addressStr);
            }
            return sn;
        }

        /// <summary>
        /// 生成目标码信息
        /// </summary>
        /// <param name="op"></param>
        /// <param name="frame"></param>
        /// <returns></returns>
        private static string GenerateTargetstr(Operation op, byte[] frame)
        {
            var target = new StringBuilder();
            // The address is read big-endian from bytes 2 and 3 of the frame.
            target.Append(GenerateSn(Convert.ToUInt16(frame[2] << 8 | frame[3])));
            target.Append("  ");
            switch (op)
            {
                case Operation.Fun3:
                    // For a read, the register count is read big-endian from bytes 4 and 5.
                    // Example: 01 03 01 05 00 02 gives "P1-05    Number:2".
                    int count = Convert.ToInt32(frame[4] << 8 | frame[5]);
                    target.Append("  Number:");
                    target.Append(count.ToString());
                    break;
                case Operation.Fun10:
                    // For a write, byte 6 is the data byte count. It is appended with no label,
                    // and the decoded values follow.
                    int byteCount = Convert.ToInt32(frame[6]);
                    target.Append(byteCount.ToString());
                    target.Append("  Value:");
                    target.Append(analysisFun_10(frame));
                    break;
                default:
                    break;
            }
            return target.ToString();
        }
        //将数据帧转换为字符串 Convert original data frames to string
        private static string ResponseBuf(byte[] buf)
        {
            // Lowercase two-digit hex joined by single spaces, used for received frames.
            string[] hex = Array.ConvertAll(buf, delegate(byte tmp) { return string.Format("{0:x2}", tmp); });
            return string.Join(" ", hex);
        }
        /// <summary>
        /// 解析功能号10号发送的数据
        /// </summary>
        /// <param name="frame"></param>
        /// <returns></returns>
        private static string analysisFun_10(byte[] frame)
        {
            // frame[2] is only the initial capacity.
            var ms = new MemoryStream(frame[2]);
            // Copies the frame[6] data bytes that start at index 7.
            for (int i = 0; i < frame[6]; i++)
            {
                ms.WriteByte(frame[i + 7]);
            }
            var data = ms.ToArray();
            //发送的值
            var values = new short[(frame.Length - 9) / 2];
            for (int j = 0; j < values.Length; j++)
            {
                // The stream is reused as a scratch buffer. The two bytes are written swapped so
                // that BitConverter, reading little-endian, decodes the big-endian pair; only the
                // first two bytes of ToArray are read. Example: 01 F4 gives 500, written as
                // "01f4".
                ms.Flush();
                ms.Position = 0;
                ms.WriteByte(data[2 * j + 1]);
                ms.WriteByte(data[2 * j]);
                values[j] = BitConverter.ToInt16(ms.ToArray(), 0);
            }

            string[] hex = Array.ConvertAll(values, delegate(short tmp) { return string.Format("{0:x4}", tmp); });
            return string.Join(" ", hex);
        }
        /// <summary>
        /// 解析写入数据的日志 发送 true 接收 false
        /// </summary>
        /// <param name="frame"></param>
        /// <param name="sendmode"></param>
        /// <returns></returns>
        private static string AnalysisWriterLog(byte[] frame, bool sendmode)
        {
            // frame[1] is the function code. Codes other than 3 and 16 yield an empty line.
            var line = "";
            //读取指令
            if (frame[1] == 3)
            {
                if (sendmode)
                {
                    string target = GenerateTargetstr(Operation.Fun3, frame);
                    line += string.Format("{0}  Read parameters:{1}", DateTime.Now.TimeOfDay, target);
                }
                else
                {
                    // A received read response is logged as the whole raw frame in hex. A received
                    // write response gets only the time and the "Receive:" label.
                    line += string.Format("{0}  Receive:{1}", DateTime.Now.TimeOfDay, ResponseBuf(frame));
                }
            }
            else if (frame[1] == 16)
            {
                line += sendmode
                    ? string.Format("{0}  Write parameters:{1}", DateTime.Now.TimeOfDay, GenerateTargetstr(Operation.Fun10, frame))
                    : string.Format("{0}  Receive:", DateTime.Now.TimeOfDay);
            }
            return line;
        }

        /// <summary>
        /// 阀总日志记录
        /// </summary>
        /// <param name="originalBytes"></param>
        /// <param name="mode"></param>
        public static void RS232_Log(byte[] originalBytes, string mode)
        {
            // Only the exact string "send" counts as sending; anything else is logged as a
            // receive. The three writes each take the lock separately, so lines from other threads
            // can fall between them.
            WriteToLogFile(AnalysisWriterLog(originalBytes, mode == "send"));
            WriteToLogFile(originalBytes);
            WriteToLogFile("\r\n");
        }

        /// <summary>
        /// 通信记录
        /// </summary>
        /// <param name="originalStr"></param>
        public static void RS232_Log(string originalStr)
        {
            WriteToLogFile(originalStr);
        }
        /// <summary>
        /// 文本记录
        /// </summary>
        /// <param name="originalStr"></param>
        public static void Rs232LogText(string originalStr)
        {
            WriteToLogFile(originalStr);
        }
    }
}
