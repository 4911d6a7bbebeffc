// Stands in for the drive's firmware tables: the identity and the parameter defaults of one model of
// the program's lib sources (Servo/lib), read with the classes the program itself uses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using Utility.ServoDataStructure;

namespace Drive
{
    internal class LibModel
    {
        public string Name;
        public string Version;
        public short Series;
        public short SerialType;
        public int ModelVal;
        public List<RealParaItem> Items;

        /// <summary>
        /// CANopen objects of CANOpenInfo.xml: address (index &lt;&lt; 8 | subindex) → size in bytes
        /// and default value.
        /// </summary>
        public Dictionary<uint, int> PdoSizes = new Dictionary<uint, int>();
        public Dictionary<uint, uint> PdoDefaults = new Dictionary<uint, uint>();

        /// <summary>
        /// The named model (or the first one in ServoSerial.xml that has a parameter folder) with the
        /// given firmware folder (or the first of its series' FileVersions that has one, else its first).
        /// </summary>
        public static LibModel Load(string lib, string name, string version)
        {
            var serials = (List<ServoSerial>)Read(Path.Combine(lib, "ServoSerial.xml"), typeof(List<ServoSerial>));
            foreach (var serial in serials)
            {
                foreach (var type in serial.Types.Where(t => name == null || t.Name == name))
                {
                    string dir = type.Name.Contains("ZJ") ? Path.Combine(lib, "ZJ", type.Name) : Path.Combine(lib, type.Name);
                    if (!Directory.Exists(dir))
                        continue;
                    string ver = version ?? serial.FileVersions.Concat(Directory.GetDirectories(dir).Select(Path.GetFileName).OrderBy(v => v, StringComparer.Ordinal))
                        .Where(v => File.Exists(Path.Combine(dir, v, "AllPara.xml"))).FirstOrDefault();
                    string file = Path.Combine(dir, ver ?? "", "AllPara.xml");
                    if (ver == null || !File.Exists(file))
                        continue;
                    var xml = (AllXmlParameter)Read(file, typeof(AllXmlParameter));
                    var model = new LibModel
                    {
                        Name = type.Name,
                        Version = ver,
                        Series = serial.SerialVal,
                        SerialType = serial.SerialType,
                        ModelVal = type.ModelVal,
                        Items = xml.Params.ConvertAll(p => p.ConvertParam((serialNumber, axisFitMode) => axisFitMode, xml.AlarmParas))
                    };
                    model.ReadPdoObjects(Path.Combine(lib, "CANOpenInfo.xml"));
                    return model;
                }
            }
            throw new ArgumentException(string.Format("no model {0} with an AllPara.xml in {1}", name ?? "", lib));
        }

        private void ReadPdoObjects(string file)
        {
            if (!File.Exists(file))
                return;
            foreach (var entry in XDocument.Load(file).Descendants("EntryInfo"))
            {
                // "#x1600:01" → index 0x1600, subindex 0x01
                string[] parts = ((string)entry.Attribute("ShowIndex")).Substring(2).Split(':');
                uint address = Convert.ToUInt32(parts[0], 16) << 8 | Convert.ToUInt32(parts[1], 16);
                string type = (string)entry.Attribute("Type");
                string value = (string)entry.Attribute("DefaultValue") ?? "0";
                PdoSizes[address] = type.EndsWith("8") ? 1 : type.EndsWith("16") ? 2 : 4;
                PdoDefaults[address] = (bool?)entry.Attribute("IsHex") == true ? Convert.ToUInt32(value, 16) : (uint)Convert.ToInt32(value);
            }
        }

        private static object Read(string file, Type type)
        {
            using (var reader = new StreamReader(file))
            {
                return new XmlSerializer(type).Deserialize(reader);
            }
        }
    }
}
