using System;
using System.Collections.Generic;

namespace Utility.ServoDataStructure
{
    /// <summary>
    /// The parameter table of one model and firmware, read from its AllPara.xml. A serial's
    /// "name" is its text before the first '.' or '～': "P7-11.0～1" and "P7-11.2" are both
    /// parts of P7-11.
    /// </summary>
    public class AllParameter
    {
        private readonly List<RealParaItem> _items = new List<RealParaItem>();
        private readonly Dictionary<string, RealParaItem> _bySerial = new Dictionary<string, RealParaItem>();

        /// <summary>
        /// 参数表版本
        /// </summary>
        public string FileVersion { get; private set; }

        public int ParamCount
        {
            get { return _items.Count; }
        }

        /// <summary>
        /// Replaces the table with the entry's parameters, converted in file order.
        /// </summary>
        public void ReadAllParaXml(string entryName)
        {
            AllXmlParameter xml = Comm.GetAllXmlParameter(entryName);
            _items.Clear();
            _bySerial.Clear();
            FileVersion = xml.FileVersion;
            AddRange(xml.Params.ConvertAll(p => p.ConvertParam((serial, axisFitMode) => axisFitMode, xml.AlarmParas)));
        }

        /// <summary>
        /// Appends items; an item whose serial is already in the table replaces it.
        /// </summary>
        public void AddRange(List<RealParaItem> items)
        {
            items.ForEach(item =>
            {
                RealParaItem old;
                if (_bySerial.TryGetValue(item.SerialNumber, out old))
                {
                    _items[_items.IndexOf(old)] = item;
                }
                else
                {
                    _items.Add(item);
                }
                _bySerial[item.SerialNumber] = item;
            });
        }

        /// <summary>
        /// Throws "找不到参数：" with the serial when it is not in the table.
        /// </summary>
        public RealParaItem FindParam(string serialNumber)
        {
            RealParaItem item;
            if (!_bySerial.TryGetValue(serialNumber, out item))
            {
                throw new Exception(Lang.Tr("找不到参数：") + serialNumber);
            }
            return item;
        }

        public bool IsExist(string serialNumber)
        {
            return _bySerial.ContainsKey(serialNumber);
        }

        /// <summary>
        /// True for a serial of the table that is only part of a register or spans two or more
        /// ("P7-11.2", "P0-92～P0-93"): a parameter that firmware versions may split or combine.
        /// </summary>
        public bool ContainsParamName(string serialNumber)
        {
            return IsExist(serialNumber) && NameOf(serialNumber) != serialNumber;
        }

        /// <summary>
        /// The serials equal to code or named code, in table order: "P7-11" gives "P7-11.0～1",
        /// "P7-11.2", "P7-11.3".
        /// </summary>
        public List<string> GetParameterList(string serialNumber)
        {
            return _items.FindAll(i => i.SerialNumber == serialNumber || NameOf(i.SerialNumber) == serialNumber)
                         .ConvertAll(i => i.SerialNumber);
        }

        /// <summary>
        /// Same as GetParameterList; used for the overview group's entries.
        /// </summary>
        public List<string> SerNumber(string code)
        {
            return GetParameterList(code);
        }

        /// <summary>
        /// The serials whose FitMode lists the control mode code; used for the functional group's
        /// entries.
        /// </summary>
        public List<string> SerNumber(int code)
        {
            return _items.FindAll(i => i.FitMode.Contains(code)).ConvertAll(i => i.SerialNumber);
        }

        /// <summary>
        /// The first parameter of the table equal to name or named name, or null.
        /// </summary>
        public RealParaItem FindFirstParam(string name)
        {
            return _items.Find(i => i.SerialNumber == name || NameOf(i.SerialNumber) == name);
        }

        /// <summary>
        /// Serial of FindFirstParam, or null.
        /// </summary>
        public string FindFirstSerial(string name)
        {
            var item = FindFirstParam(name);
            return item == null ? null : item.SerialNumber;
        }

        /// <summary>
        /// Each parameter whose serial has group at position start, length characters long, with its default
        /// value: (0, 1, "P") gives the P parameters, (0, 2, "#x") the CANopen ones.
        /// </summary>
        public List<ServoParaVal> GetServoParaVal(int start, int length, string group)
        {
            return _items.FindAll(i => i.SerialNumber.Length >= start + length && i.SerialNumber.Substring(start, length) == group)
                         .ConvertAll(i => new ServoParaVal(i.SerialNumber, i.DefaultValue));
        }

        /// <summary>
        /// The terminal (I/O port) settings: the P5 group.
        /// </summary>
        public List<RealParaItem> GetTerminalSetParamList()
        {
            return _items.FindAll(i => i.SerialNumber.StartsWith("P5-", StringComparison.Ordinal));
        }

        private static string NameOf(string serialNumber)
        {
            int end = serialNumber.IndexOfAny(new[] { '.', '～' });
            return end < 0 ? serialNumber : serialNumber.Substring(0, end);
        }
    }
}
