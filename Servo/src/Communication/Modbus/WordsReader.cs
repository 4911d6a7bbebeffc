/*
 * Builds and parses Modbus function 0x03 (read holding registers) frames.
 * SerialComm.ReadWords_Core builds the request with Request_Buffer and asks CalcNumToReceive for
 * the exact reply length. It passes the received reply to Response_Buffer, which validates it
 * through SerialComm.CheckData and unpacks big-endian register pairs into a short array.
 * CalcFitLength sets the chunk size used to split larger reads.
 */
using System;
using System.IO;
using Utility;

namespace Servo.Communication.Modbus
{
    class WordsReader
    {
        public static byte[] Request_Buffer(byte slaveAdd, ushort addresss, ushort count)
        {
            //创建发送数据的内存流对象 设置对象的容量为8
            MemoryStream ms = new MemoryStream(8);

            ms.WriteByte(SerialComm.Zh[slaveAdd]);                              // 从站地址
            ms.WriteByte(0x03);                                                 // 功能码
            ms.Write(DataAlgorithm.UshortToByteArray(addresss), 0, 2);       // 寄存器起始地址
            ms.Write(DataAlgorithm.UshortToByteArray(count), 0, 2);          // 寄存器的数目
            //计算crc校验码
            byte crcLo, crcHi;
            // The CRC covers only the six bytes written so far, and its low byte is appended
            // before the high byte, unlike the big-endian fields above.
            DataAlgorithm.CalcCrc(ms.ToArray(), 6, out crcLo, out crcHi);

            ms.WriteByte(crcLo);                         // 低位写入
            ms.WriteByte(crcHi);                         // 高位写入
            //存储通讯数据
            byte[] res = ms.ToArray();
            ms.Close();
            return res;
        }

        public static SerialComm.ErrorCode Response_Buffer(byte[] buf, short[] result)
        {
            //定义错误代码
            SerialComm.ErrorCode err = SerialComm.ErrorCode.Success;

            try
            {
                //检查crc
                err = SerialComm.CheckData(SerialComm.CommProtocol.Modbus, buf, 0x03);
                if (err == SerialComm.ErrorCode.Success)
                {

                    var ms = new MemoryStream(buf[2]);
                    // 实际返回字节数组中，剔除站地址、功能码和CRC校验位之后，只返回数据
                    for (int i = 0; i < buf[2]; i++)
                    {
                        ms.WriteByte(buf[i + 3]);
                    }

                    byte[] high2low = ms.ToArray();
                    // result.Length must not exceed buf[2] / 2; a larger count overruns high2low
                    // and ends in the catch below, which logs and rethrows.
                    for (int i = 0; i < result.Length; i++)
                    {
                        // Rewinding makes each pair overwrite the first two bytes of the stream.
                        // ToArray still returns the whole buffer, but ToInt16 reads only offset 0.
                        ms.Flush();
                        ms.Position = 0;

                        // The wire sends the high byte first; swapped here so little-endian
                        // BitConverter reads the pair.
                        ms.WriteByte(high2low[2 * i + 1]);
                        ms.WriteByte(high2low[2 * i]);
                        result[i] = BitConverter.ToInt16(ms.ToArray(), 0);
                    }
                }
                else
                {
                    Rs232Log.IsPrint = true;
                    Rs232Log.RS232_Log("ERR:" + err.ToString());
                    Rs232Log.RS232_Log("read reg count:" + result.Length.ToString());
                    Rs232Log.RS232_Log(buf, "receive");
                }
                return err;

            }
            catch
            {
                Rs232Log.IsPrint = true;
                Rs232Log.RS232_Log("ERR:" + err.ToString());
                Rs232Log.RS232_Log("read reg count:" + result.Length.ToString());
                Rs232Log.RS232_Log(buf, "receive");
                throw;
            }
        }

        public static int CalcNumToReceive(byte[] buf)
        {
            // Request bytes 4 and 5 hold the big-endian register count. The reply carries 2 bytes
            // per register plus address, function, byte count and two CRC bytes, so a count of 10
            // gives 10 * 2 + 5 = 25.
            return BitConverter.ToInt16(new byte[] { buf[5], buf[4] }, 0) * 2 + 5;
        }

        /// <summary>
        /// 计算合适的长度
        /// </summary>
        /// <param name="length">要读出的个数</param>
        public static int CalcFitLength(int length)
        {
            // 127 registers make 254 data bytes, which still fit the reply's one-byte count field.
            // Zero, negative or larger lengths fall back to 127.
            return length > 127 || length <= 0 ? 127 : length;
        }
    }
}
