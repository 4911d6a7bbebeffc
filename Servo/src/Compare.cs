/*
 * Finds parameters whose values differ between two parameter lists. CompareDalWri matches the
 * stored project data in ProPara, both its parameter groups and its CANopen configuration, against
 * changed values grouped by axis, and sorts the differences. Comparison_Parameter compares two
 * given lists for one servo serial. Both use the same pairwise match, which skips equal values and
 * parameters whose number starts with PF, and take display names from an AllParameter lookup.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Utility; using ServoDataStructure = Utility.ServoDataStructure;
using Ionic.Utils.Zip;
using Servo;
using Servo.SerialCommunication;

namespace Servo
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public class Compare
    {
        /// <summary>
        /// Baseline for CompareDalWri; it must be assigned first, because its Group and
        /// CanOpenConfig lists are searched without a null check.
        /// </summary>
        public static ServoDataStructure.SaveSevroPgroupData ProPara;

        public static ServoDataStructure.ParaCompareResults CompareDalWri(Dictionary<int, List<ServoDataStructure.ServoParaVal>> paraChange)
        {
            ServoDataStructure.ParaCompareResults results = new ServoDataStructure.ParaCompareResults {Group = new List<ServoDataStructure.DifParaData>()};

            // Each key of paraChange selects the baseline entries with that AxisNum, so axes
            // absent from the dictionary are not compared at all.
            foreach (var axis in paraChange.Keys)
            {
                // This overload stamps the axis key on both sides of every difference, and names
                // come from the background project's parameter table.
                results.Group.AddRange(Comparison(ProPara.Group.FindAll(item => item.AxisNum == axis), ServoProject.BackgroundProject.AllParas, paraChange[axis], axis));
                results.Group.AddRange(Comparison(ProPara.CanOpenConfig.FindAll(item => item.AxisNum == axis), ServoProject.BackgroundProject.AllParas, paraChange[axis], axis));
            }

            // Orders by parameter number with an ordinal string compare, then by raw axis, then by
            // compared axis; for example P0-01 on axis 1 comes before P0-01 on axis 2.
            results.Group.Sort((a, b) =>
                           {
                               int result = string.Compare(a.SerialNumber, b.SerialNumber, StringComparison.Ordinal);
                               if (result != 0)
                                   return result;
                               result = a.RawAxis.CompareTo(b.RawAxis);
                               if (result != 0)
                                   return result;
                               result = a.ComparaAxis.CompareTo(b.ComparaAxis);
                               return result;
                           });
            return results;
        }

        public static ServoDataStructure.ParaCompareResults Comparison_Parameter(string servoSerial, List<ServoDataStructure.ServoParaVal> rawdata, List<ServoDataStructure.ServoParaVal> comdata, ServoDataStructure.AllParameter totaldata)
        {
            ServoDataStructure.ParaCompareResults results = new ServoDataStructure.ParaCompareResults { ServoSerial = servoSerial, Group = Comparison(rawdata, totaldata, comdata) };
            // An empty result shows an info message and yields null, so callers must check for
            // null before using the result.
            if (results.Group.Count != 0)
                return results;

            Util.ShowInfoMsg(ServoDataStructure.Lang.Tr("两者参数相同！"));
            return null;
        }

        /// <summary>
        /// Every raw entry is tested against every compared entry, so a number that appears twice
        /// in comdata yields two rows for one raw entry.
        /// </summary>
        private static List<ServoDataStructure.DifParaData> Comparison(IEnumerable<ServoDataStructure.ServoParaVal> rawdata, ServoDataStructure.AllParameter totaldata, List<ServoDataStructure.ServoParaVal> comdata)
        {
            List<ServoDataStructure.DifParaData> lis = new List<ServoDataStructure.DifParaData>();
            foreach (ServoDataStructure.ServoParaVal raw in rawdata)
            {
                foreach (ServoDataStructure.ServoParaVal com in comdata)
                {
                    if (raw.SerialNumber != com.SerialNumber || raw.Value == com.Value
                        || raw.SerialNumber.Substring(0, 2) == "PF" || com.SerialNumber.Substring(0, 2) == "PF")
                        continue;

                    // Each row keeps the axis number carried by each entry; FindParam must find
                    // the number, since its Name is read directly.
                    lis.Add(new ServoDataStructure.DifParaData(raw.SerialNumber,
                                                               totaldata.FindParam(raw.SerialNumber).Name, raw.Value,
                                                               raw.AxisNum, com.Value, com.AxisNum));
                }
            }
            return lis;
        }

        /// <summary>
        /// Same match as the overload above, except that slaveAdd replaces both entries' own axis
        /// numbers in every row.
        /// </summary>
        private static List<ServoDataStructure.DifParaData> Comparison(IEnumerable<ServoDataStructure.ServoParaVal> rawdata, ServoDataStructure.AllParameter totaldata, List<ServoDataStructure.ServoParaVal> comdata, int slaveAdd)
        {
            List<ServoDataStructure.DifParaData> lis = new List<ServoDataStructure.DifParaData>();
            foreach (ServoDataStructure.ServoParaVal raw in rawdata)
            {
                foreach (ServoDataStructure.ServoParaVal com in comdata)
                {
                    if (raw.SerialNumber != com.SerialNumber || raw.Value == com.Value
                        || raw.SerialNumber.Substring(0, 2) == "PF" || com.SerialNumber.Substring(0, 2) == "PF")
                        continue;

                    lis.Add(new ServoDataStructure.DifParaData(raw.SerialNumber,
                                                      totaldata.FindParam(raw.SerialNumber).Name,
                                                      raw.Value, slaveAdd, com.Value, slaveAdd));
                }
            }
            return lis;
        }
    }
}
