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
        public static ServoDataStructure.SaveSevroPgroupData ProPara;

        /// <summary>
        /// Collects the differences for every axis key in paraChange. It compares ProPara's P-group
        /// and CanOpen entries for that axis against the changed values, and tags both sides with
        /// the key. Sorting is by serial number (ordinal, so the order does not depend on culture),
        /// then raw axis, then compared axis.
        /// </summary>
        public static ServoDataStructure.ParaCompareResults CompareDalWri(Dictionary<int, List<ServoDataStructure.ServoParaVal>> paraChange)
        {
            ServoDataStructure.ParaCompareResults tmp = new ServoDataStructure.ParaCompareResults {Group = new List<ServoDataStructure.DifParaData>()};

            foreach (var keyValuePair in paraChange.Keys)
            {
                tmp.Group.AddRange(Comparison(ProPara.Group.FindAll(item => item.AxisNum == keyValuePair), ServoProject.BackgroundProject.AllParas, paraChange[keyValuePair], keyValuePair));
                tmp.Group.AddRange(Comparison(ProPara.CanOpenConfig.FindAll(item => item.AxisNum == keyValuePair), ServoProject.BackgroundProject.AllParas, paraChange[keyValuePair], keyValuePair));
            }

            tmp.Group.Sort((a, b) =>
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
            return tmp;
        }

        /// <summary>
        /// Returns null when nothing differs, after telling the user the two sets are equal, so
        /// callers must check for null.
        /// </summary>
        public static ServoDataStructure.ParaCompareResults Comparison_Parameter(string servoSerial, List<ServoDataStructure.ServoParaVal> rawdata, List<ServoDataStructure.ServoParaVal> comdata, ServoDataStructure.AllParameter totaldata)
        {
            ServoDataStructure.ParaCompareResults tmp = new ServoDataStructure.ParaCompareResults { ServoSerial = servoSerial, Group = Comparison(rawdata, totaldata, comdata) };
            if (tmp.Group.Count != 0)
                return tmp;

            Util.ShowInfoMsg(ServoDataStructure.Lang.Tr("两者参数相同！"));
            return null;
        }

        /// <summary>
        /// Pairs every raw entry with every comdata entry that has the same serial number, so
        /// duplicates give one row per pair. Entries whose serial number starts with "PF" are never
        /// reported. Substring(0, 2) runs only after a serial match with differing values, and
        /// throws if that serial number is shorter than two characters.
        /// </summary>
        private static List<ServoDataStructure.DifParaData> Comparison(IEnumerable<ServoDataStructure.ServoParaVal> rawdata, ServoDataStructure.AllParameter totaldata, List<ServoDataStructure.ServoParaVal> comdata)
        {
            List<ServoDataStructure.DifParaData> lis = new List<ServoDataStructure.DifParaData>();
            foreach (ServoDataStructure.ServoParaVal item in rawdata)
            {
                foreach (ServoDataStructure.ServoParaVal item1 in comdata)
                {
                    if (item.SerialNumber != item1.SerialNumber || item.Value == item1.Value
                        || item.SerialNumber.Substring(0, 2) == "PF" || item1.SerialNumber.Substring(0, 2) == "PF")
                        continue;

                    lis.Add(new ServoDataStructure.DifParaData(item.SerialNumber,
                                                               totaldata.FindParam(item.SerialNumber).Name, item.Value,
                                                               item.AxisNum, item1.Value, item1.AxisNum));
                }
            }
            return lis;
        }

        /// <summary>
        /// Same pairing and "PF" exclusion as the overload above, but both axes come from slaveAdd
        /// instead of each entry's AxisNum.
        /// </summary>
        private static List<ServoDataStructure.DifParaData> Comparison(IEnumerable<ServoDataStructure.ServoParaVal> rawdata, ServoDataStructure.AllParameter totaldata, List<ServoDataStructure.ServoParaVal> comdata, int slaveAdd)
        {
            List<ServoDataStructure.DifParaData> lis = new List<ServoDataStructure.DifParaData>();
            foreach (ServoDataStructure.ServoParaVal item in rawdata)
            {
                foreach (ServoDataStructure.ServoParaVal item1 in comdata)
                {
                    if (item.SerialNumber != item1.SerialNumber || item.Value == item1.Value
                        || item.SerialNumber.Substring(0, 2) == "PF" || item1.SerialNumber.Substring(0, 2) == "PF")
                        continue;

                    lis.Add(new ServoDataStructure.DifParaData(item.SerialNumber,
                                                      totaldata.FindParam(item.SerialNumber).Name,
                                                      item.Value, slaveAdd, item1.Value, slaveAdd));
                }
            }
            return lis;
        }
    }
}
