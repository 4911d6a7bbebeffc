/*
 * Serializable snapshot of one servo's identity and parameter values, stored as flat lists for
 * XML. Clone runs Init, which copies the series, serial number, firmware and joined motor codes
 * and models from a DeviceInfo. It then runs SetGroupVals, which flattens three axis-keyed
 * dictionaries into Group, UParaVals and CanOpenConfig and tags each entry with its axis. The Get
 * methods reverse this by regrouping each list on AxisNum and keeping only the first entry for
 * each serial number on an axis.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Utility.ServoDataStructure
{
    ///<summary>
    ///保存伺服参数文件数据结构
    ///</summary>
    [Serializable]
    public class SaveSevroPgroupData
    {
        public string SevroSerial;
        public int ServoSerialNum;
        public int ServoSerialNo;

        public string MotorCode;
        public string MotorType;
        public string FileVersion;
        public int Ver;

        /// <summary>
        /// 参数列表
        /// </summary>
        [XmlArrayItem(typeof(ServoParaVal))]
        public List<ServoParaVal> Group = new List<ServoParaVal>();
        public List<ServoParaVal> UParaVals = new List<ServoParaVal>();
        public List<ServoParaVal> CanOpenConfig = new List<ServoParaVal>();

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to rebuild this type; the lists
        /// start empty.
        /// </summary>
        public SaveSevroPgroupData()
        {
        }

        /// <summary>
        /// Fills this instance in place, first the identity fields from device and then the three
        /// value lists, replacing whatever they held.
        /// </summary>
        public void Clone(DeviceInfo device, Dictionary<int, List<ServoParaVal>> pDatas, Dictionary<int, List<ServoParaVal>> uDatas, Dictionary<int, List<ServoParaVal>> pdoDatas)
        {
            Init(device);
            SetGroupVals(pDatas, uDatas, pdoDatas);
        }

        public void Init(DeviceInfo device)
        {
            SevroSerial = device.Servotype;
            ServoSerialNum = device.Servoseries;
            ServoSerialNo = device.SerialNo;
            MotorCode = "";
            MotorType = "";
            List<string> motorCodes = new List<string>();
            List<string> motorModels = new List<string>();
            // With no motor info both strings stay empty; with two motors coded A and B, MotorCode
            // becomes "A；B", joined by a full-width semicolon.
            if (device.MotorBaiscInfos!=null)
            {
                foreach (var motor in device.MotorBaiscInfos.Values)
                {
                    motorCodes.Add(motor.Motorcode);
                    motorModels.Add(motor.Motormodel);
                }
            }
            MotorCode = string.Join("；", motorCodes.ToArray());
            MotorType = string.Join("；", motorModels.ToArray());
            FileVersion = device.Firmversion;
        }

        /// <summary>
        /// Groups Group by AxisNum and drops later entries whose SerialNumber already appears on
        /// that axis. For example, (P0-01, axis 0, 5), (P0-01, axis 0, 7) and (P0-01, axis 1, 3)
        /// give axis 0 with value 5 and axis 1 with value 3. The stored objects go into the lists,
        /// not copies.
        /// </summary>
        public Dictionary<int, List<ServoParaVal>> GetGroupVals()
        {
            Dictionary<int, List<ServoParaVal>> dict = new Dictionary<int, List<ServoParaVal>>();
            for (int i = 0; i < this.Group.Count; i++)
            {
                if (!dict.ContainsKey(this.Group[i].AxisNum))
                {
                    dict.Add(this.Group[i].AxisNum, new List<ServoParaVal>());
                }
                if (dict[this.Group[i].AxisNum].Exists(o => o.SerialNumber == this.Group[i].SerialNumber) == false)
                {
                    dict[this.Group[i].AxisNum].Add(this.Group[i]);
                }
            }
            return dict;
        }

        /// <summary>
        /// A null list gives an empty dictionary. An empty list gives one empty list for each axis
        /// found in Group, so callers still see the same axis keys as GetGroupVals returns.
        /// </summary>
        public Dictionary<int, List<ServoParaVal>> GetUGroupVals()
        {
            Dictionary<int, List<ServoParaVal>> dict = new Dictionary<int, List<ServoParaVal>>();
            if (UParaVals == null)
            {
                return dict;
            }

            if (UParaVals.Count == 0)
            {
                for (int i = 0; i < this.Group.Count; i++)
                {
                    if (!dict.ContainsKey(this.Group[i].AxisNum))
                    {
                        dict.Add(this.Group[i].AxisNum, new List<ServoParaVal>());
                    }
                }
                return dict;
            }

            // Otherwise entries are grouped and de-duplicated as in GetGroupVals.
            for (int i = 0; i < this.UParaVals.Count; i++)
            {
                if (!dict.ContainsKey(this.UParaVals[i].AxisNum))
                {
                    dict.Add(this.UParaVals[i].AxisNum, new List<ServoParaVal>());
                }
                if (dict[this.UParaVals[i].AxisNum].Exists(o => o.SerialNumber == this.UParaVals[i].SerialNumber) == false)
                {
                    dict[this.UParaVals[i].AxisNum].Add(this.UParaVals[i]);
                }
            }
            return dict;
        }

        /// <summary>
        /// Applies the same null, empty and grouping rules as GetUGroupVals, but to CanOpenConfig.
        /// </summary>
        public Dictionary<int, List<ServoParaVal>> GetCanOpenValues()
        {
            Dictionary<int, List<ServoParaVal>> dict = new Dictionary<int, List<ServoParaVal>>();
            if (CanOpenConfig == null)
                return dict;
            if (this.CanOpenConfig.Count == 0)
            {
                for (int i = 0; i < this.Group.Count; i++)
                {
                    if (!dict.ContainsKey(this.Group[i].AxisNum))
                    {
                        dict.Add(this.Group[i].AxisNum, new List<ServoParaVal>());
                    }
                }
                return dict;
            }

            for (int i = 0; i < this.CanOpenConfig.Count; i++)
            {
                if (!dict.ContainsKey(this.CanOpenConfig[i].AxisNum))
                {
                    dict.Add(this.CanOpenConfig[i].AxisNum, new List<ServoParaVal>());
                }
                if (dict[this.CanOpenConfig[i].AxisNum].Exists(o => o.SerialNumber == this.CanOpenConfig[i].SerialNumber) == false)
                {
                    dict[this.CanOpenConfig[i].AxisNum].Add(this.CanOpenConfig[i]);
                }
            }
            return dict;
        }

        /// <summary>
        /// Replaces all three lists with fresh copies, and each copy takes AxisNum from its
        /// dictionary key rather than from the source object. For example, {1: [P0-01 = 5]} becomes
        /// one entry P0-01 with value 5 on axis 1. Axes appear in the dictionary's enumeration
        /// order.
        /// </summary>
        public void SetGroupVals(Dictionary<int, List<ServoParaVal>> pDatas, Dictionary<int, List<ServoParaVal>> uDatas, Dictionary<int, List<ServoParaVal>> pdoDatas)
        {
            // Func here resolves to the Utility delegate rather than System's, because the
            // enclosing Utility namespace is searched before the file-level using directives.
            Func<Dictionary<int, List<ServoParaVal>>, List<ServoParaVal>> resourceFormatter = resourceDictionary =>
            {
                List<ServoParaVal> valueGroup = new List<ServoParaVal>();
                foreach (var axisNum in resourceDictionary.Keys)
                {
                    var axisValueGroup = resourceDictionary[axisNum].ConvertAll(o => new ServoParaVal { SerialNumber = o.SerialNumber, Value = o.Value, AxisNum = axisNum });
                    valueGroup.AddRange(axisValueGroup);
                }
                return valueGroup;
            };

            this.Group = resourceFormatter(pDatas);
            this.UParaVals = resourceFormatter(uDatas);
            this.CanOpenConfig=resourceFormatter(pdoDatas);
        }
    }
}
