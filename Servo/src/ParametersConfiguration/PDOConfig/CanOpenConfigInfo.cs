/*
 * Builds and syncs an editable model of a servo's CANopen PDO settings: receive and transmit PDOs,
 * each with a mapping count, four mapping slots and timing values, plus one system entry. Init
 * fills the model from either the drive's current values or a supplied value list. The form code
 * then edits it through PdoConfig's Add, Edit, Del, MovePosition and the timing setters, and Check
 * validates it. Read and Write exchange it with the drive through ServoComm. After each read or
 * write, the values are pushed to the interactive UI and the background project.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.ServoDataStructure;
using System.Windows.Forms;

namespace Servo.ParametersConfiguration.PDOConfig
{
    public class CanOpenConfigInfo
    {
        /// <summary>
        /// Entries of the system PDO group; Init fills it with only the first entry of the first
        /// system group.
        /// </summary>
        public List<PdoParameter> SystemConfig;
        /// <summary>
        /// Receive PDOs first, then transmit PDOs, in the order Init adds them.
        /// </summary>
        public List<PdoConfig> PdoList;

        /// <summary>
        /// 获得所有参数值
        /// </summary>
        /// <param name="slaveAddr"></param>
        /// <returns></returns>
        internal List<ServoParaVal> GetParaVal(byte slaveAddr)
        {
            // The list holds every PDO's values in PdoList order, followed by the system entries;
            // Read sends this list to the drive.
            List<ServoParaVal> tmpList = new List<ServoParaVal>();
            PdoList.ForEach(pdo =>
            {
                tmpList.AddRange(pdo.GetParaVal(slaveAddr));
            });
            SystemConfig.ForEach(s => tmpList.Add(s.GetParaVal(slaveAddr)));
            return tmpList;
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="canOpenInfo"></param>
        /// <param name="valueList"></param>
        internal void Init(byte slaveAddr, CANOpenInfo canOpenInfo, List<ServoParaVal> valueList = null)
        {
            //填充的是界面上相关的
            Func<EntryInfo, bool, PdoParameter> packParaVal = (entry, isMap) =>
            {
                // Builds one PdoParameter. Its value comes from the drive when no valueList is
                // given. Otherwise it comes from the list entry with the same serial number and
                // axis, falling back to Utility's stored value.
                PdoParameter para = new PdoParameter();
                RealParaItem real = Utility.InteractiveInterface.GetParamInfo(entry.ShowIndex);
                int value;
                if (valueList == null)
                    value = ParamsConfigComm.GetCurrentVal(slaveAddr, entry.ShowIndex);
                else
                {
                    int index = valueList.FindIndex(v => v.SerialNumber == real.SerialNumber && v.AxisNum == slaveAddr);
                    value = index != -1 ? valueList[index].Value : Utility.InteractiveInterface.GetParamVal(slaveAddr, entry.ShowIndex).Value;
                }
                para.Value = value;
                para.Entry = entry;
                para.ParamInfo = real;
                if (isMap)
                {
                    // For a mapping slot, the PdoObject whose Value equals the slot's value
                    // becomes the Tag, so a null Tag marks an empty slot. The rest of the class
                    // relies on this marker.
                    int index = canOpenInfo.PdoObjectTable.FindIndex(o => o.Value == para.Value);
                    if (index != -1) para.Tag = canOpenInfo.PdoObjectTable[index];
                }
                return para;
            };

            Func<PdoParams, List<PdoConfig>> packPdoConfig = pdoParams =>
            {
                List<PdoConfig> tmpList = new List<PdoConfig>();
                pdoParams.ForEach(p =>
                {
                    // Each PDO's Entrys must hold at least nine items in a fixed layout: 0 is the
                    // count, 1 to 4 are the four mapping slots, 5 is take-effect, 6 is
                    // transmission type, 7 is prohibited time and 8 is event time.
                    PdoConfig pdoConfig = new PdoConfig
                    {
                        Index = p.Index,
                        PdoName = p.Name,
                        Type = p.Type,
                        PdoMapCount = packParaVal(p.Entrys[0], false),
                        PdoMap = new List<PdoParameter> {
                        packParaVal(p.Entrys[1],true),
                        packParaVal(p.Entrys[2],true),
                        packParaVal(p.Entrys[3],true),
                        packParaVal(p.Entrys[4],true)},
                        TakeEffect = packParaVal(p.Entrys[5],false),
                        TransmissionType = packParaVal(p.Entrys[6],false),
                        ProhibitedTime = packParaVal(p.Entrys[7],false),
                        EventTime = packParaVal(p.Entrys[8],false)
                    };
                    tmpList.Add(pdoConfig);
                });
                return tmpList;
            };
            // Both lists are rebuilt on every Init, so any earlier edits are discarded.
            PdoList = new List<PdoConfig>();
            PdoList.AddRange(packPdoConfig(canOpenInfo.RxPdos));
            PdoList.AddRange(packPdoConfig(canOpenInfo.TxPdos));
            SystemConfig = new List<PdoParameter>();
            SystemConfig.Add(packParaVal(canOpenInfo.SysPdos[0].Entrys[0], false));
        }
        /// <summary>
        /// 读参数
        /// </summary>
        /// <param name="slaveAddr"></param>
        /// <param name="errMsg"></param>
        internal void Read(byte slaveAddr, out string errMsg)
        {
            // Reads back every value that GetParaVal lists.
            List<ServoParaVal> vals = Servo.ServoPara.ServoComm.ReadCanOpen(slaveAddr, GetParaVal(slaveAddr), out errMsg, null);
            Action<PdoParameter> action = (p => {
                // Results are matched on Entry.ShowIndex; a parameter with no match keeps its
                // previous value.
                int index = vals.FindIndex(v => v.SerialNumber.Equals(p.Entry.ShowIndex));
                if (index != -1)
                    p.Value = vals[index].Value;
            });
            // TakeEffect is not refreshed here, because GetParaVal does not include it.
            SystemConfig.ForEach(s =>action(s));
            PdoList.ForEach(p =>
            {
                action(p.PdoMapCount);
                p.PdoMap.ForEach(m => action(m));
                action(p.TransmissionType);
                action(p.ProhibitedTime);
                action(p.EventTime);
            });

            //修改后需要重新覆盖，多个读取参数
            Utility.InteractiveInterface.UpdataMultParams?.Invoke(slaveAddr, vals);
            // The background project gets the same read values, so both the UI and the project
            // reflect the drive.
            ServoProject.BackgroundProject.RefreshModifyParams(slaveAddr, vals);
        }
        /// <summary>
        /// 写参数
        /// </summary>
        /// <param name="slaveAddr"></param>
        /// <param name="errMsg"></param>
        internal void Write(byte slaveAddr, out string errMsg, Utility.Action action = null)
        {
            // Any error from the first control write ends Write before any PDO value is sent.
            errMsg = "";
            //写参数要求先关闭PDO映射开关
            Servo.ServoPara.ServoComm.WriteCanOpen(slaveAddr, "#x9A9B:00", 10132224u, DataType.UINT16, 0x4321u, out errMsg);
            if (!string.IsNullOrEmpty(errMsg)) return;
            // When isWrite is false, nothing is sent to the drive, but the UI and background
            // project are still refreshed and the progress callback still fires. This happens once
            // per visited parameter.
            Func<PdoParameter, bool, string> writePara = (p, isWrite) =>
            {
                string msg = "";
                ServoParaVal val = p.GetParaVal(slaveAddr);
                if (isWrite) Servo.ServoPara.ServoComm.WriteCanOpen(slaveAddr, val, out msg);
                //刷新界面参数值
                Utility.InteractiveInterface.UpdataSingleParams?.Invoke(slaveAddr, val);
                ServoProject.BackgroundProject.RefreshModifyParams(slaveAddr, new List<ServoParaVal> { val });
                action?.Invoke();
                return msg;
            };
            string tmpMsg = "";
            foreach (var pdo in PdoList)
            {
                // Per PDO, the write order is: the count, the mapping slots, transmission type,
                // prohibited time, then event time.
                tmpMsg = writePara(pdo.PdoMapCount, true);
                if (!string.IsNullOrEmpty(tmpMsg)) break;
                
                foreach (var item in pdo.PdoMap)
                {
                    // Empty slots (null Tag) are skipped on the drive but still reported to the
                    // UI.
                    bool isWrite = item.Tag != null;
                    tmpMsg = writePara(item, isWrite);
                    // This break leaves only the slot loop; the check on the next step stops the
                    // outer loop as well.
                    if (!string.IsNullOrEmpty(tmpMsg)) break;
                }
                if (!string.IsNullOrEmpty(tmpMsg)) break;
                //写同步类型
                tmpMsg = writePara(pdo.TransmissionType, true);
                if (!string.IsNullOrEmpty(tmpMsg)) break;
                tmpMsg = writePara(pdo.ProhibitedTime, true);
                if (!string.IsNullOrEmpty(tmpMsg)) break;
                tmpMsg = writePara(pdo.EventTime, true);
                if (!string.IsNullOrEmpty(tmpMsg)) break;
            }
            // System entries are written only when every PDO write succeeded.
            if (!string.IsNullOrEmpty(tmpMsg)) { errMsg += tmpMsg; }
            else
            {
                foreach (var sys in SystemConfig)
                {
                    tmpMsg = writePara(sys, true);
                    if (!string.IsNullOrEmpty(tmpMsg)) { errMsg += tmpMsg; break; }
                }
            }
            //写参数完成开启PDO映射
            Servo.ServoPara.ServoComm.WriteCanOpen(slaveAddr, "#x9A9B:00", 10132224u, DataType.UINT16, 0x1234u, out tmpMsg);
            if (!string.IsNullOrEmpty(tmpMsg)) errMsg += tmpMsg;
        }
        /// <summary>
        /// 检查配置参数
        /// </summary>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        internal bool Check(out string errMsg)
        {
            errMsg = "";
            string tmpMsg = "";
            foreach (var pdo in PdoList)
            {
                // The count must not exceed the number of slots. A count of zero requires every
                // slot value to be zero. Any other count must equal the number of tagged slots.
                // For example, a count of 2 with three tagged slots fails.
                int pdoCount = pdo.PdoMapCount.Value;
                //PDO映射个数必须与映射数量相等
                if (pdoCount > pdo.PdoMap.Count)
                {
                    tmpMsg = Lang.Tr("PDO映射个数必须与映射数量相等");
                    break;
                }
                else if(pdoCount == 0)
                {
                    if(!pdo.PdoMap.TrueForAll(p=>(p.Value ==0)))
                    {
                        tmpMsg = Lang.Tr("PDO映射个数必须与映射数量相等");
                        break;
                    }
                }
                else if (pdoCount != pdo.PdoMap.FindAll(p => p.Tag != null).Count)
                {
                    tmpMsg = Lang.Tr("PDO映射个数必须与映射数量相等");
                    break;
                }

                // PDO映射必须连续配置，不能存在没有映射的存在
                for (int i = 0; i < pdo.PdoMap.Count && i < pdoCount; i++)
                {
                    if (pdo.PdoMap[i].Value == 0)
                    {
                        tmpMsg = Lang.Tr("PDO映射必须连续配置，不能存在没有映射的存在");
                        break;
                    }
                }
                if (!string.IsNullOrEmpty(tmpMsg)) break;
                //警告：事件时间必须大于禁止时间
                if (pdo.EventTime.Value != 0 && pdo.EventTime.Value * 10 <= pdo.ProhibitedTime.Value)
                {
                    Utility.Util.ShowInfoMsg(Lang.Tr("事件时间必须大于禁止时间"));
                    return false;
                }
            }
            errMsg = tmpMsg;
            return string.IsNullOrEmpty(errMsg);
        }
    }
    public class PdoParameter
    {
        /// <summary>
        /// The raw parameter value; for a mapping slot, it also matches the Tag's PdoObject.Value.
        /// </summary>
        public int Value;
        /// <summary>
        /// Holds the selected PdoObject for a mapping slot, or null when the slot is empty; other
        /// parameters leave it null.
        /// </summary>
        public object Tag;
        public RealParaItem ParamInfo;
        public EntryInfo Entry;
        internal ServoParaVal GetParaVal(byte slaveAdd)
        {
            return new ServoParaVal
            {
                SerialNumber = ParamInfo.SerialNumber,
                Value = Value,
                AxisNum = slaveAdd
            };
        }
    }
    public class PdoConfig
    {
        public string Index;
        public string PdoName;
        public PdoType Type;
        public PdoParameter PdoMapCount;
        public List<PdoParameter> PdoMap;
        public PdoParameter TakeEffect;
        public PdoParameter TransmissionType;
        public PdoParameter ProhibitedTime;
        public PdoParameter EventTime;

        /// <summary>
        /// Only tagged slots count as configured; Add and Check rely on that count.
        /// </summary>
        internal List<PdoParameter> ConfigPdoMap()
        {
            return PdoMap.FindAll(p => p.Tag != null);
        }
        /// <summary>
        /// 获得所有参数值
        /// </summary>
        /// <param name="slaveAdd"></param>
        /// <returns></returns>
        internal List<ServoParaVal> GetParaVal(byte slaveAdd)
        {
            // The count and timing entries use Entry.ShowIndex as their serial number, while
            // mapping slots use ParamInfo.SerialNumber through PdoParameter.GetParaVal.
            Func<PdoParameter, ServoParaVal> getServoValue = pdo =>
            {
                return new ServoParaVal
                {
                    SerialNumber = pdo.Entry.ShowIndex,
                    Value = pdo.Value,
                    AxisNum = slaveAdd
                };
            };
            List<ServoParaVal> tmpList = new List<ServoParaVal>();
            tmpList.Add(getServoValue(PdoMapCount));
            PdoMap.ForEach(p => tmpList.Add(p.GetParaVal(slaveAdd)));
            tmpList.Add(getServoValue(TransmissionType));
            tmpList.Add(getServoValue(ProhibitedTime));
            tmpList.Add(getServoValue(EventTime));
            return tmpList;
        }
        internal bool MovePosition(int index,bool isUp)
        {
            // Swaps both Value and Tag with the neighbouring slot. It returns false, with no
            // change, when either index falls outside the list. For example, moving slot 0 up
            // fails.
            if (index < 0 || index >= PdoMap.Count) return false;
            //进行交换
            int val = PdoMap[index].Value;
            PdoObject obj = (PdoObject)PdoMap[index].Tag;

            int newIndex = isUp ? index - 1 : index + 1;
            if (newIndex < 0 || newIndex >= PdoMap.Count) return false;
            int newVal = PdoMap[newIndex].Value;
            PdoObject newObj = (PdoObject)PdoMap[newIndex].Tag;

            PdoMap[index].Value = newVal;
            PdoMap[index].Tag = newObj;

            PdoMap[newIndex].Value = val;
            PdoMap[newIndex].Tag = obj;
            return true;
        }
        /// <summary>
        /// 添加配置
        /// </summary>
        /// <param name="objects"></param>
        internal void Add(List<PdoObject> objects)
        {
            // Stops once four slots are configured; with the four slots built by Init, this means
            // the map is full.
            if (ConfigPdoMap().Count == 4) return;
            PDOMapForm addFrm = new PDOMapForm(objects, null);
            if (addFrm.ShowDialog() != DialogResult.OK) return;
            PdoObject val = addFrm.SelectedPdoObject;
            // Writes into the slot just after the configured ones, assuming they are contiguous.
            // For example, with two configured, the new object goes to slot 2.
            int count = ConfigPdoMap().Count;
            PdoMap[count].Value = val.Value;
            PdoMap[count].Tag = val;
            // Rolls back to an empty slot if the new object makes the total size exceed the limit.
            if (!CheckPdoMap())
            {
                PdoMap[count].Value = 0;
                PdoMap[count].Tag = null;
            }
        }
        /// <summary>
        /// 修改配置
        /// </summary>
        /// <param name="index"></param>
        /// <param name="objects"></param>
        internal void Edit(int index, List<PdoObject> objects)
        {
            // The previous selection is kept so it can be restored if CheckPdoMap rejects the new
            // one.
            PdoObject selVal = (PdoObject)PdoMap[index].Tag;
            PDOMapForm addFrm = new PDOMapForm(objects, selVal);
            if (addFrm.ShowDialog() == DialogResult.OK)
            {
                PdoObject val = addFrm.SelectedPdoObject;
                PdoMap[index].Value = val.Value;
                PdoMap[index].Tag = val;
                if (!CheckPdoMap())
                {
                    PdoMap[index].Value = selVal.Value;
                    PdoMap[index].Tag = selVal;
                }
            }
        }
        /// <summary>
        /// 删除配置
        /// </summary>
        /// <param name="index"></param>
        internal void Del(int index)
        {
            // Shifts every later slot down by one and clears the last slot. For example, deleting
            // index 1 of four slots moves slots 2 and 3 into 1 and 2, then empties slot 3.
            for (int i = index; i < PdoMap.Count; i++)
            {
                object tag =i < PdoMap.Count - 1 ? PdoMap[i + 1].Tag:null;
                int value = i < PdoMap.Count - 1 ? PdoMap[i + 1].Value : 0;
                PdoMap[i].Tag = tag;
                PdoMap[i].Value = value;
            }
        }
        /// <summary>
        /// 检查PDO映射
        /// </summary>
        /// <returns></returns>
        internal bool CheckPdoMap()
        {
            // Adds up PdoInfo.GetDataSize for each tagged slot. For example, two entries of size 4
            // total 8, which passes; one more entry of size 2 would make 10, which is rejected.
            int count = 0;
            PdoMap.ForEach(m =>
            {
                if (m.Tag != null)
                {
                    PdoObject obj = (PdoObject)m.Tag;
                    count += PdoInfo.GetDataSize(obj.DType);
                }
            });
            if (count > 8)
            {
                Utility.Util.ShowInfoMsg(Lang.Tr("单个PDO最大只能映射8个字节，请重新配置。"));
                return false;
            }
            return true;
        }
        /// <summary>
        /// 设置禁止时间
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        internal bool SetProhibitTime(int value)
        {
            // With event time 0, any prohibited time is accepted.
            if (EventTime.Value == 0)
            {
                ProhibitedTime.Value = value;
                return true;
            }
            //警告：事件时间必须大于禁止时间
            if(value >= EventTime.Value * 10)
            {
                Utility.Util.ShowInfoMsg(Lang.Tr("事件时间必须大于禁止时间"));
                return false;
            }
            ProhibitedTime.Value = value;
            return true;
        }
        /// <summary>
        /// 设置事件时间
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        internal bool SetEventTime(int value)
        {
            // Zero is accepted without checking prohibited time.
            if (value == 0)
            {
                EventTime.Value = value;
                return true;
            }
                
            //警告：事件时间必须大于禁止时间
            if (value * 10 <= ProhibitedTime.Value)
            {
                Utility.Util.ShowInfoMsg(Lang.Tr("事件时间必须大于禁止时间"));
                return false;
            }   
            EventTime.Value = value;
            return true;
        }
    }
}
