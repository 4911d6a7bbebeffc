/*
 * Describes one servo parameter (serial, range, display format, Modbus address, bit field, change
 * state) and converts its values between int and the text shown in a DataGridView. GetValue(int)
 * and GetValue(string) are a matching formatter and parser, IsValueValid checks an edited cell
 * against the format and Min/Max, and ChangeStateColor picks the row background.
 * ModbusAddressToSerialNum builds a serial string from a register address.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Utility.ServoDataStructure
{
    public class RealParaItem
    {
        public string SerialNumber { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Unit { get; set; }
        public int DefaultValue { get; set; }
        public bool IsHex { get; set; }
        public bool IsUnsigned { get; set; }
        public bool IsWR { get; set; }
        public int Min { get; set; }
        public int Max { get; set; }
        public int ChangeState { get; set; }
        public ushort ModbusAddress { get; set; }
        public int StartBit { get; set; }
        public int BitLength { get; set; }
        public bool Hide { get; set; }
        public int AxisFitMode { get; set; }
        public List<int> FitMode = new List<int>();

        public ParameterType Type { get; set; }
        public List<ItemStruct> Items = new List<ItemStruct>();

        /// <summary>
        /// offset selects the AxisFitMode bit to test. A nonzero AxisFitMode whose bit is clear
        /// gives a fixed pale colour; otherwise a parameter not starting with 'U' and not writable
        /// gives Silver; only then does ChangeState decide. SerialNumber must be non-empty.
        /// </summary>
        public Color ChangeStateColor(int offset, Func<bool> func)
        {
            if (AxisFitMode != 0 && !ReadwriteOperation.BitsRead((short)AxisFitMode, offset, 1))
            {
                return Color.FromArgb(187, 225, 215);
            }
            if (SerialNumber[0] != 'U' && !IsWR)
            {
                return Color.Silver;
            }
            switch (ChangeState)
            {
                case ChangeStatus.Online:
                    return Color.White;
                case ChangeStatus.DownloadedToFile:
                    return Color.Moccasin;
                // Only this state consults func, and only when reached; states without a case fall
                // back to White.
                case 2:
                    return func() ? Color.Thistle : Color.LightPink;
                case ChangeStatus.NotExistsServo:
                    return Color.LightPink;
                default:
                    return Color.White;
            }
        }

        /// <summary>
        /// Same state-to-colour mapping as the overload above, without the axis-mode and
        /// writability checks.
        /// </summary>
        public Color ChangeStateColor(Func<bool> func)
        {
            switch (ChangeState)
            {
                case ChangeStatus.Online:
                    return Color.White;
                case ChangeStatus.DownloadedToFile:
                    return Color.Moccasin;
                case 2:
                    return func() ? Color.Thistle : Color.LightPink;
                case ChangeStatus.NotExistsServo:
                    return Color.LightPink;
                default:
                    return Color.White;
            }
        }

        /// <summary>
        /// Hex width depends on the parameter: serials containing "." use as few digits as needed
        /// (10 gives "a"), CanOpen parameters use eight (255 gives "000000ff"), others four (255
        /// gives "00ff"). A negative int shows all eight digits, so -1 gives "ffffffff". Unsigned
        /// decimal shows the same bits as uint, so -1 gives "4294967295".
        /// </summary>
        public string GetValue(int value)
        {
            if (IsHex)
            {
                if (SerialNumber.Contains("."))
                {
                    return string.Format("{0:x1}", value);
                }
                if (Type == ParameterType.CanOpen)
                {
                    return string.Format("{0:x8}", value);
                }
                return string.Format("{0:x4}", value);
            }
            if (IsUnsigned)
            {
                return ((uint)value).ToString();
            }
            return value.ToString();
        }
        
        /// <summary>
        /// Base 16 when IsHex, so "ffffffff" parses back to -1 and round-trips with GetValue(int).
        /// An unsigned value above the int range comes back as the same 32 bits.
        /// </summary>
        public int GetValue(string value)
        {
            if (!IsHex)
            {
                // Convert throws on malformed or out-of-range text; no range check against Min or
                // Max happens here.
                return IsUnsigned ? (int)Convert.ToUInt32(value) : Convert.ToInt32(value);
            }
            return Convert.ToInt32(value, 16);
        }

        public bool IsValueValid(DataGridViewCell cell, out string errMsg)
        {
            if (IsHex)
            {
                if (!HexValueParse(cell, out errMsg))
                {
                    return false;
                }
            }
            else
            {
                if (!DecValueParse(cell, out errMsg))
                {
                    return false;
                }
            }
            // For these two parameters any multiple of 10000 is rejected, 0 included, for example
            // 20000. The edited text is checked, as above.
            if (SerialNumber == "P0-92～P0-93" || SerialNumber == "P0-94～P0-95")
            {
                if (Convert.ToInt32(cell.EditedFormattedValue.ToString()) % 10000 == 0)
                {
                    errMsg = CellInputValueInvalid();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Parsing into long lets text beyond the int range still parse and be reported as out of
        /// range; Min and Max are inclusive bounds.
        /// </summary>
        private bool DecValueParse(DataGridViewCell cell, out string errMsg)
        {
            errMsg = "";
            long val;
            if (!long.TryParse(cell.EditedFormattedValue.ToString(), out val))
            {
                errMsg = CellInputValueError();
                return false;
            }
            if (val < Min || val > Max)
            {
                errMsg = CellInputValueOutRange();
                return false;
            }
            return true;
        }

        private bool HexValueParse(DataGridViewCell cell, out string errMsg)
        {
            errMsg = "";
            long val;
            try
            {
                val = Convert.ToInt64(cell.EditedFormattedValue.ToString(), 16);
            }
            catch (Exception)
            {
                errMsg = CellInputValueError();
                return false;
            }
            // Max is reinterpreted as unsigned so a hex maximum stored as a negative int still
            // acts as a high bound: Max = -1 gives upper 4294967295, letting "ffffffff" pass.
            long upper = Convert.ToInt64((uint)Max);
            if (val < Min || val > upper)
            {
                errMsg = CellInputValueOutRange();
                return false;
            }
            return true;
        }

        private string CellInputValueOutRange()
        {
            return Lang.Tr("设置值超出范围！！！");
        }

        private string CellInputValueError()
        {
            return Lang.Tr("设置值设置错误！！！");
        }
        private string CellInputValueInvalid()
        {
            return Lang.Tr("设置值不能够设置为10000的倍数");
        }

        /// <summary>
        /// The four hex digits are split: the first picks the prefix (0 gives P, 1 gives U, 2 gives
        /// F, any other digit none), the second is kept as a character, and the last two become a
        /// two-digit decimal index. Example: 0x1A0F gives "UA-15", and 0x0105 gives "P1-05".
        /// </summary>
        public static string ModbusAddressToSerialNum(ushort val)
        {
            string hex = val.ToString("X4");
            string serial = "";
            if (string.IsNullOrEmpty(hex))
            {
                return hex;
            }
            switch (hex[0])
            {
                case '0':
                    serial += "P";
                    break;
                case '1':
                    serial += "U";
                    break;
                case '2':
                    serial += "F";
                    break;
            }
            serial += hex[1];
            serial += string.Format("-{0:D2}", Convert.ToInt32(hex.Substring(2, 2), 16));
            return serial;
        }
        public RealParaItem()
        {
        }
    }
}
