/*
 * Parameter definition as read from XML, with its numbers held as strings, together with its
 * conversion into a RealParaItem. ConvertParam parses the default, min and max as hex or decimal
 * and picks the unit for the current language. Private helpers then fill in the description,
 * Modbus address, option list, bit field and fit modes. Any exception during conversion shows a
 * message box and is then rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace Utility.ServoDataStructure
{
    public class XMLParaItem
    {
        /// <summary>
        /// 命名
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// 名称，中文
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 描述，中文
        /// </summary>
        public string Description { get; set; }//描述

        /// <summary>
        /// 单位
        /// </summary>
        public string Unit { get; set; }
        
        /// <summary>
        /// 默认值
        /// </summary>
        public string DefaultValue { get; set; }
        
        /// <summary>
        /// 十六进制
        /// </summary>
        public bool IsHex { get; set; }//十六进制
       
        /// <summary>
        /// 无符号数值
        /// </summary>
        public bool IsUnsigned { get; set; }//无符号数据

        /// <summary>
        /// 是否可写
        /// </summary>
        public bool IsWR { get; set; }//是否可写

        /// <summary>
        /// 是否隐藏
        /// </summary>
        public bool Hide { get; set; }
        
        /// <summary>
        /// 最小值
        /// </summary>
        public string Min { get; set; }//最小值

        /// <summary>
        /// 最大值
        /// </summary>
        public string Max { get; set; }//最大值

        /// <summary>
        /// 枚举值
        /// </summary>
        public string ComBoxName { get; set; }//下拉框名字

        /// <summary>
        /// 参数配置状态
        /// </summary>
        public int ChangeState { get; set; }//状态值

        /// <summary>
        /// 适配模式
        /// </summary>
        public string FitMode { get; set; }//驱动器&驱动器类型(1|2|3|4)

        /// <summary>
        /// ConvertParam passes this value with the converted serial number to its func and stores
        /// the func's result instead.
        /// </summary>
        public int AxisFitMode { get; set; }//驱动器&驱动器类型(1|2|3|4)

        /// <summary>
        /// alarmList holds serial numbers in their converted full-width-tilde form, and those
        /// parameters get a fixed 12-bit field. A null DefaultValue, Min or Max parses to 0, while
        /// text that is not a number in the chosen base throws.
        /// </summary>
        public RealParaItem ConvertParam(Func<string, int, int> func, List<string> alarmList)
        {
            RealParaItem item;
            try
            {
                item = new RealParaItem();
                // Half-width tildes become full-width here, so the later splitting and the alarm
                // lookup see only the full-width form.
                item.SerialNumber = this.SerialNumber.Replace("~", "～");
                item.Name = Lang.Tr(this.Name);
                // A null unit shows "-". A unit with a line break after its first character keeps
                // only one line: "A\nB" gives A under zh-CHS and B otherwise.
                item.Unit = this.Unit == null ? "-" : this.Unit.IndexOf("\n") > 0 ? Lang.Nation == "zh-CHS" ? this.Unit.Split('\n')[0] : this.Unit.Split('\n')[1] : this.Unit;
                // With IsHex set, base-16 parsing treats the text as a 32-bit pattern, so "1F"
                // gives 31 and "FFFFFFFF" gives -1.
                item.DefaultValue = this.IsHex ? Convert.ToInt32(this.DefaultValue, 16) : Convert.ToInt32(this.DefaultValue);
                item.Min = this.IsHex ? Convert.ToInt32(this.Min, 16) : Convert.ToInt32(this.Min);
                item.Max = this.IsHex ? Convert.ToInt32(this.Max, 16) : Convert.ToInt32(this.Max);
                item.IsHex = this.IsHex;
                item.IsUnsigned = this.IsUnsigned;
                item.ChangeState = this.ChangeState;
                item.IsWR = this.IsWR;
                item.Hide = this.Hide;
                item.Type = ParameterType.Normal;

                // These checks test the raw Unit but edit the chosen item.Unit, so a word that
                // appears only in the unused line changes nothing.
                if (Lang.Nation != "zh-CHS" && Unit != null && Unit.Contains("圈"))
                {
                    item.Unit = item.Unit.Replace("圈", "circle");
                }
                if (Lang.Nation != "zh-CHS" && Unit != null && Unit.Contains("摄氏度"))
                {
                    item.Unit = item.Unit.Replace("摄氏度", "℃");
                }
                if (Lang.Nation != "zh-CHS" && Unit != null && Unit.Contains("个"))
                {
                    item.Unit = item.Unit.Replace("个", "piece");
                }

                item.AxisFitMode = func(item.SerialNumber, this.AxisFitMode);

                this.GetDescription(item);

                this.GetAddress(item);
                this.GetComboxStruct(item);
                this.GetStartBitAndLength(item, alarmList);
                this.GetFitMod(item);
            }
            catch (Exception)
            {
                // The message box blocks until it is dismissed, and then the original exception is
                // rethrown with its stack intact.
                MessageBox.Show("报错了");
                throw;
            }

            return item;
        }

        /// <summary>
        /// Adds the translated label in front and turns each LF in the translated text into CRLF,
        /// so "a\nb" becomes the label, "a", CRLF, "b". Empty text leaves Description unset.
        /// </summary>
        private void GetDescription(RealParaItem item)
        {
            if (string.IsNullOrEmpty(Description))
            {
                return;
            }
            item.Description = string.Format("{0}{1}", Lang.Tr("注释："), string.Join("\r\n", Lang.Tr(Description).Split(new[] { '\n' })));
        }

        /// <summary>
        /// Builds the register address. A first letter of P, U or F supplies 0, 1 or 2 and the
        /// second character completes the high byte. The decimal index digits are turned into hex
        /// text and parsed back, so "P2-10" gives 0x0200 + 10 = 0x020A.
        /// </summary>
        private void GetAddress(RealParaItem item)
        {
            string highByte = "";
            switch (this.SerialNumber[0])
            {
                case 'P':
                    highByte = "0";
                    break;
                case 'U':
                    highByte = "1";
                    break;
                case 'F':
                    highByte = "2";
                    break;
            }
            highByte = highByte + this.SerialNumber[1];
            //modbus已带转换
            ushort modbusaddress = Convert.ToByte(highByte, 16);
            modbusaddress = (ushort)(modbusaddress << 8);

            // The index has three digits when a sixth character exists and is neither '.' nor a
            // tilde. For example, "P2-100" gives 100, which is 0x64. Convert.ToByte throws above 255.
            string indexHex = (this.SerialNumber.Length > 5) && (this.SerialNumber.Substring(5, 1) != ".") &&
                         (item.SerialNumber.Substring(5, 1) != "～")
                ? Convert.ToString(Convert.ToUInt32(this.SerialNumber.Substring(3, 3)), 16)
                : Convert.ToString(Convert.ToUInt32(this.SerialNumber.Substring(3, 2)), 16);

            modbusaddress = (ushort)(modbusaddress + Convert.ToByte(indexHex, 16));
            item.ModbusAddress = modbusaddress;
        }

        /// <summary>
        /// Builds option items only when the translated ComBoxName has at least two lines. Spaces
        /// are removed and the first empty line ends the list. Each value is the text before the
        /// first '-', ':' or full-width colon, so "0:Off\n1:On" gives 0 and 1, while "-1" has its
        /// dash at index 0 and parses as -1.
        /// </summary>
        private void GetComboxStruct(RealParaItem item)
        {
            if (this.ComBoxName == null)
            {
                return;
            }

            var lines = Lang.Tr(this.ComBoxName).Split(new[] { '\n' });
            if (lines.Length <= 1)
            {
                return;
            }
            // Earlier items are discarded, so each call rebuilds the list from scratch.
            item.Items.Clear();
            for (var j = 0; j < lines.Length; j++)
            {
                lines[j] = lines[j].Replace(" ", "");
                if (lines[j] == "")
                {
                    break;
                }
                var line = lines[j];
                var indexVal = line.IndexOfAny(new char[] { '-', '：', ':' });
                var numVal = indexVal > 0
                    ? line.Substring(0, 1) != "\n"
                        ? this.IsHex ? Convert.ToInt32(line.Substring(0, indexVal), 16) : Convert.ToInt32(line.Substring(0, indexVal))
                        : this.IsHex ? Convert.ToInt32(line.Substring(1, indexVal - 1), 16) : Convert.ToInt32(line.Substring(1, indexVal - 1))
                    : line.Substring(0, 1) != "\n"
                        ? this.IsHex ? Convert.ToInt32(line, 16) : Convert.ToInt32(line)
                        : this.IsHex ? Convert.ToInt32(line.Substring(1, line.Length - 1), 16) : Convert.ToInt32(line.Substring(1, line.Length - 1));
                item.Items.Add(new ItemStruct(line, numVal));
            }
        }

        /// <summary>
        /// Splits the upper-cased serial on '.' and the full-width tilde into nibble fields.
        /// "P0-10.1～3" gives start bit 4 and length 12, and "P0-10.2" gives start bit 8 and length
        /// 4. "U0-57～U0-60" gives 32 bits from bit 0, widened to 64 below. A serial with no
        /// separator leaves both values unchanged.
        /// </summary>
        private void GetStartBitAndLength(RealParaItem item, List<string> alarmList)
        {
            if (this.SerialNumber.Contains("~"))
            {
                item.SerialNumber = this.SerialNumber.Replace("~", "～");
            }
           
            var parts = item.SerialNumber.ToUpper().Split(new[] { '.', '～' });
            if (parts.Length > 1)
            {
                item.StartBit = (parts.Length == 3 ? (Convert.ToInt32(parts[1]) * 4) : (parts[1].Length < parts[0].Length ? Convert.ToInt32(parts[1]) * 4 : 0));
                item.BitLength = parts.Length == 3 ? (Convert.ToInt32(parts[2]) - Convert.ToInt32(parts[1]) + 1) * 4 : (parts[1].Length < parts[0].Length ? 4 : 32);
            }
            if (parts.Length > 1 && ((parts[0] == "U0-57" && parts[1] == "U0-60") || (parts[0] == "U0-94" && parts[1] == "U0-97")))
            {
                item.StartBit = 0;
                item.BitLength = 64;
            }
            // Listed alarm parameters override any range set above with a 12-bit field from bit 0,
            // shown in decimal.
            if (alarmList.Contains(item.SerialNumber))
            {
                item.StartBit = 0;
                item.BitLength = 12;
                item.IsHex = false;
            }
        }

        /// <summary>
        /// Appends each integer found between '|' separators to item.FitMode and skips pieces that
        /// do not parse, so "1|2|x" adds 1 and 2.
        /// </summary>
        private void GetFitMod(RealParaItem item)
        {
            if (this.FitMode == null)
            {
                return;
            }
            foreach (var str in this.FitMode.Split('|'))
            {
                int val;
                if (int.TryParse(str, out val))
                {
                    item.FitMode.Add(val);
                }
            }
        }
    }
}
