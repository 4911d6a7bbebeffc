using System.Collections.Generic;
using System.Linq;
using MotorSelection.Definition.Enum;

namespace MotorSelection.Definition.Class
{
    /// <summary>
    /// InstitutionalComponent.xml: the catalogue of mechanism parts a project chain is built from.
    /// </summary>
    public class InstitutionalComponent
    {
        public List<PartInfo> Parts { get; set; } = new List<PartInfo>();
    }

    /// <summary>
    /// A mechanism part: its kind and the values the user sets for it.
    /// </summary>
    public class PartInfo
    {
        public string Name { get; set; }
        public string EnName { get; set; }
        public PartType Type { get; set; }
        public List<PartParameter> Parameters { get; set; } = new List<PartParameter>();

        /// <summary>
        /// Value of the parameter with the key, 0 when the part has none.
        /// </summary>
        public double GetValue(string key)
        {
            var parameter = Parameters.Find(p => p.Key == key);
            return parameter == null ? 0 : parameter.Value;
        }

        /// <summary>
        /// A copy with its own parameters, so the catalogue entry keeps its defaults.
        /// </summary>
        public PartInfo Clone()
        {
            var part = (PartInfo)MemberwiseClone();
            part.Parameters = Parameters.Select(p => p.Clone()).ToList();
            return part;
        }

        public override string ToString()
        {
            return Comm.IsChinese == null || Comm.IsChinese() ? Name : EnName;
        }
    }

    /// <summary>
    /// A value of a part. Key names it for the calculation; Name and EnName are shown.
    /// </summary>
    public class PartParameter
    {
        public string Key { get; set; }
        public string Name { get; set; }
        public string EnName { get; set; }
        public string Unit { get; set; }
        public double Value { get; set; }

        public PartParameter Clone()
        {
            return (PartParameter)MemberwiseClone();
        }

        public override string ToString()
        {
            return Comm.IsChinese == null || Comm.IsChinese() ? Name : EnName;
        }
    }
}
