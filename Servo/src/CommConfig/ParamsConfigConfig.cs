/*
 * Binds ParamsConfigComm's delegates to the per-axis parameter tables in
 * ServoProject.BackgroundProject, keyed by slave address. The P-group and current-form-data
 * readers index their dictionaries directly, so the address must already be present; the U-group
 * reader instead creates an empty list on demand. CheckParamVal compares a parameter against
 * either the comparison project in Compare.ProPara or the background project's own tables.
 */
using System.Collections.Generic;
using Servo.ParametersConfiguration;
using Utility.ServoDataStructure;

namespace Servo.CommConfig
{
    public class ParamsConfigConfig
    {
        public static void InitComm()
        {
            // Uses only the first group node, with AllParas lookups to resolve parameter names and
            // to filter out those that do not exist.
            ParamsConfigComm.GetOneGroupParamInfos =
                () => ((ParmGroupNode)ServoProject.BackgroundProject.AllGroupParas[0]).FindParams(c => ServoProject.BackgroundProject.AllParas.FindParam(c),c=>ServoProject.BackgroundProject.AllParas.IsExist(c));
            ParamsConfigComm.GetPgroupInfo = slaveAdd => ServoProject.BackgroundProject.PgroupInfo[slaveAdd];

            ParamsConfigComm.GetCurrentFormData = slaveAdd => ServoProject.BackgroundProject.CurrentFormData[slaveAdd];
            ParamsConfigComm.GetUgroupInfo = slaveAdd =>
            {
                if (!ServoProject.BackgroundProject.UgroupInfo.ContainsKey(slaveAdd))
                {
                    ServoProject.BackgroundProject.UgroupInfo.Add(slaveAdd, new List<ServoParaVal>());
                }

                return ServoProject.BackgroundProject.UgroupInfo[slaveAdd];
            };
            ParamsConfigComm.CheckParamVal = (slaveAdd, parm) =>
            {
                // When a comparison project with a non-empty Group list is loaded, it takes
                // precedence and only its entries for this axis are checked. Otherwise the
                // background P-group list for the axis is used, if one exists.
                if (Compare.ProPara != null && Compare.ProPara.Group != null && Compare.ProPara.Group.Count != 0)
                {
                    if (Compare.ProPara.Group.Exists(o => parm.IsUnEqualValue(o) && o.AxisNum == slaveAdd))
                    {
                        return true;
                    }
                }
                else if (ServoProject.BackgroundProject.PgroupInfo.ContainsKey(slaveAdd))
                {
                    if (ServoProject.BackgroundProject.PgroupInfo[slaveAdd].Exists(parm.IsUnEqualValue))
                    {
                        return true;
                    }

                }
                //处理CanOpen的参数
                if (Compare.ProPara != null && Compare.ProPara.CanOpenConfig != null && Compare.ProPara.CanOpenConfig.Count != 0)
                {
                    // CANopen entries follow the same precedence, so a parameter counts as
                    // differing when either this check or the group check finds an unequal value.
                    if (Compare.ProPara.CanOpenConfig.Exists(o => parm.IsUnEqualValue(o) && o.AxisNum == slaveAdd))
                    {
                        return true;
                    }
                }
                else if (ServoProject.BackgroundProject.CanOpenConfigInfo.ContainsKey(slaveAdd))
                {
                    if (ServoProject.BackgroundProject.CanOpenConfigInfo[slaveAdd].Exists(parm.IsUnEqualValue))
                    {
                        return true;
                    }
                }

                return false;
            };
            ParamsConfigComm.GetModifiedParam = (slaveAdd, serialName) =>
            {
                if (!ServoProject.BackgroundProject.ModifiedParas.ContainsKey(slaveAdd))
                {
                    // An axis with no table yields a new empty ServoParaVal, while a table without
                    // the serial name yields Find's default value.
                    return new ServoParaVal();
                }

                return ServoProject.BackgroundProject.ModifiedParas[slaveAdd].Find(item => item.SerialNumber == serialName);
            };

            ParamsConfigComm.GetCurrentVal = (slaveAdd, serialName) =>
            {
                // -1 is returned both when the axis has no form data and when the serial name is
                // not found in it.
                if (!ServoProject.BackgroundProject.CurrentFormData.ContainsKey(slaveAdd))
                    return -1;
                var idx = ServoProject.BackgroundProject.CurrentFormData[slaveAdd].
                    FindIndex(tmp => tmp.SerialNumber.Equals(serialName));
                if (idx == -1)
                {
                    return -1;
                }

                return ServoProject.BackgroundProject.CurrentFormData[slaveAdd][idx].Value;
            };
        }
    }

}
