/*
 * Holds one servo project's parameter data: the full parameter table, group trees read from the
 * parameter library, and dictionaries of value lists keyed by an int that RefreshModifyParams
 * treats as a station address. InitServoParameter must run first. It picks the parameter file and
 * group folder, loads the table, may append CANopen parameters, and builds the groups.
 * InitCurrentAndDefault then takes current and default values from PgroupInfo and
 * CanOpenConfigInfo. ModifiedParas holds edits not yet written; RefreshModifyParams removes
 * entries after a write, and SaveFile merges what remains into the exported XML.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Servo.ServoPara;
using Utility; using ServoDataStructure = Utility.ServoDataStructure;
using Utility.ServoDataStructure;

namespace Servo
{
    /// <summary>
    /// 工程类
    /// </summary>
    public class Project
    {
        /// <summary>
        /// 参数表包含所有参数信息
        /// </summary>
        public AllParameter AllParas = new AllParameter();
        ///<summary> 
        /// 分组列表包含所有分组
        ///</summary>
        public List<ParmGroupChildNode> AllGroupParas = new List<ParmGroupChildNode>();
        /// <summary>
        /// 保存项目中需要的信息
        /// </summary>
        public SaveSevroPgroupData SData = new SaveSevroPgroupData();
        /// <summary>
        /// 修改过的参数数据
        /// </summary>
        public Dictionary<int, List<ServoParaVal>> ModifiedParas = new Dictionary<int, List<ServoParaVal>>();
        /// <summary>
        /// 窗口当前参数值
        /// </summary>
        public Dictionary<int, List<ServoParaVal>> CurrentFormData = new Dictionary<int, List<ServoParaVal>>();
        /// <summary>
        /// 默认值
        /// </summary>
        public Dictionary<int, List<ServoParaVal>> DefaultParmsData = new Dictionary<int, List<ServoParaVal>>();
        /// <summary>
        /// 主站参数集
        /// </summary>
        public Dictionary<int, List<ServoParaVal>> PgroupInfo = new Dictionary<int, List<ServoParaVal>>();
        /// <summary>
        /// 从站参数集
        /// </summary>
        public Dictionary<int, List<ServoParaVal>> UgroupInfo = new Dictionary<int, List<ServoParaVal>>();

        /// <summary>
        /// canopen参数集
        /// </summary>
        internal Dictionary<int, List<ServoParaVal>> CanOpenConfigInfo = new Dictionary<int, List<ServoParaVal>>();
        /// <summary>
        /// 参数组
        /// </summary>
        public string AllParaFileName;
        /// <summary>
        /// 分组参数组
        /// </summary>
        public string GroupParaDicPath;

        /// <summary>
        /// 参数初值设定为当前参数值
        /// </summary>
        public void InitCurrentAndDefault()
        {
            // Both dictionaries are cleared first, so a second call rebuilds them instead of
            // appending duplicates.
            CurrentFormData.Clear();
            DefaultParmsData.Clear();
            Action<Dictionary<int, List<ServoParaVal>>> init = (data) =>
            {
                foreach (var key in data.Keys)
                {
                    List<ServoParaVal> tmpList = data[key];
                    // A key can appear in both PgroupInfo and CanOpenConfigInfo. Its values are
                    // then appended to the same lists, so the lists are created only once.
                    if (!CurrentFormData.ContainsKey(key))
                    {
                        CurrentFormData.Add(key, new List<ServoParaVal>());
                    }
                    if (!DefaultParmsData.ContainsKey(key))
                    {
                        DefaultParmsData.Add(key, new List<ServoParaVal>());
                    }
                    tmpList.ForEach(item =>
                    {
                        // Parameters missing from AllParas are left out of both dictionaries.
                        // Because both adds happen together, the current and default lists stay
                        // aligned index by index.
                        if (!AllParas.IsExist(item.SerialNumber)) return;
                        var tmpPara = AllParas.FindParam(item.SerialNumber);
                        CurrentFormData[key].Add(new ServoParaVal(item.SerialNumber, item.Value));
                        DefaultParmsData[key].Add(new ServoParaVal(item.SerialNumber, tmpPara.DefaultValue));
                    });
                }
            };
            init(PgroupInfo);
            // UgroupInfo is not passed here, so its values get no current or default entries.
            init(CanOpenConfigInfo);//避免需要主站才把从站的参数显示出来，所以添加时需要谨慎，
        }

        /// <summary>
        /// 参数列表初始化
        /// </summary>
        /// <param name="serialnum"></param>
        /// <param name="serialNo"></param>
        /// <param name="servoType"></param>
        /// <param name="fileVersion"></param>
        internal void InitServoParameter(int serialnum, int serialNo, string servoType, string fileVersion)
        {
            // InitFilePath must run first, because InitParaXml reads the AllParaFileName and
            // GroupParaDicPath it sets.
            InitFilePath(serialnum, serialNo, servoType, fileVersion);
            InitParaXml(serialnum, serialNo, fileVersion);
        }

        /// <summary>
        /// 参数组文件初始化
        /// </summary>
        /// <param name="serialnum"></param>
        /// <param name="serialNo"></param>
        /// <param name="servotype"></param>
        /// <param name="fileversion"></param>
        private void InitFilePath(int serialnum, int serialNo, string servotype, string fileversion)
        {

            // Manual upgrades pass 0 as the serial number. The number is then taken from the text
            // before the first '-' or '_' in servoType, matched case-insensitively against
            // ServoModel names. Enum.Parse throws if nothing matches.
            if (serialnum == 0)//手动升级别讯项目为0
                serialnum = (int) Enum.Parse(typeof (ServoDataStructure.DeviceInfo.ServoModel),
                    servotype.Split('-', '_')[0], true);

            // The group folder name also serves as the first path segment that
            // GetParamGroupFileList filters library entries on.
            string paramGroupPath = UseNewGroups(serialnum, fileversion) ? "NewGroups" : "Groups";

            AllParaFileName = ServoProject.FileCheck(serialnum, serialNo, servotype, fileversion);
            GroupParaDicPath = paramGroupPath;

        }

        /// <summary>
        /// 初始化参数组文件
        /// </summary>
        /// <param name="serialnum"></param>
        /// <param name="serialNo"></param>
        /// <param name="firmVersion"></param>
        private void InitParaXml( int serialnum, int serialNo,string firmVersion)
        {
            // The table must be read before CANopen parameters are appended and before the groups
            // are initialised from it.
            AllParas.ReadAllParaXml(AllParaFileName);//读取AllPara文件

            /*再判断是不是需要把allpara.xml默认文件里面的canopen参数加上去*/
            string isSupportCanOpen= ServoConfig.ReadString("General","IsSupportCanOpen","", string.Format("{0}/config/setup.ini", Application.StartupPath));
            // CANopen parameters are added for serial number 1 with serialNo 50, or for serial
            // number 60, when the firmware version read as hex is above 0x3790 or setup.ini sets
            // IsSupportCanOpen to "1". Example: "37A0" is 14240, which is greater than 14224, so
            // they are added.
            if (serialnum == 1 && serialNo == 50)
            {
                if (Convert.ToInt16(firmVersion,16) > Convert.ToInt16("3790", 16) || isSupportCanOpen=="1")
                {                   
                    AllParas.AddRange(ServoProject.CanOpenParams.ConvertRealParaItems());
                }
            }
            if (serialnum == 60)
            {
                if (Convert.ToInt16(firmVersion, 16) > Convert.ToInt16("3790", 16) || isSupportCanOpen == "1")
                {
                    AllParas.AddRange(ServoProject.CanOpenParams.ConvertRealParaItems());
                }
            }


            //我们读出参数组的名称 把这些文件读出来 再添加这些文件的子节点 然后再添加
            AllGroupParas = ParmGroupChildNode.ReadAllGroupXml(GetParamGroupFileList());
            
            InitGroupFile(AllParas,firmVersion);
        }


        /// <summary>参数组文件夹中所有xml文件的路径列表</summary>
        private List<string> GetParamGroupFileList()
        {
            // Keeps library entries whose first path segment equals GroupParaDicPath.
            // "Groups/a.xml" is kept, while the folder entry "Groups/" is skipped because its
            // second segment is empty. Deeper entries pass as well, since only the first two
            // segments are checked.
            var files = new List<string>();
            //拉出这个文件夹中所有的文件 之后再创建文件夹树附上参数 元素是文件路径
            for (var i = 0; i < ServoProject.ParaLibZip.EntryFileNames.Count; i++) 
            {
                string[] fileName = ServoProject.ParaLibZip.EntryFileNames[i].Split('/');
                //判断文件夹是否相同且不为根目录
                if (fileName[0] != GroupParaDicPath || fileName[1] == "")
                    continue;
                files.Add(ServoProject.ParaLibZip.EntryFileNames[i]);
            }
            return files;
        }

        /// <summary>初始化参数组文件  </summary>
        private void InitGroupFile(AllParameter allParams,string firmVersion)
        {
            // The overview group is always initialised. The rest runs only when exactly three
            // groups were read.
            AllGroupParas[0].InitOverView(allParams);
            if (AllGroupParas.Count != 3)//单轴（查看之前缓存文件格式是否正确）
                return;
            AllGroupParas[1].InitFunctionalGroup(allParams);
            // The third group is kept and initialised only when the firmware is 0x3710 or later.
            // Otherwise it is removed, which leaves two groups.
            if (Convert.ToInt16(firmVersion,16) >= Convert.ToInt16("3710",16))//按固件版本判断是否支持增益调整
            {
                AllGroupParas[2].InitGainAdjustment(allParams);
                return;
            }
            AllGroupParas.RemoveAt(2);
        }

        /// <summary>是否是异步参数表 1008之后的参数组规范化，之前的使用一下代码 </summary>
        /// <returns></returns>
        private static bool UseNewGroups(int serialnum, string fileversion)
        {
            // && binds tighter than ||, so this reads as: 30, or 31, or ((version above 0x365E or
            // exactly "3650") and not "371D"). Example: "371D" is above 0x365E but excluded, so it
            // uses "Groups" unless the serial number is 30 or 31.
            return serialnum == 30 || serialnum == 31 || (Convert.ToInt16(fileversion, 16) > Convert.ToInt16("365E", 16) || fileversion == "3650") && (fileversion.ToUpper()!="371D");
        }

        /// <summary>
        /// 保存项目
        /// </summary>
        /// <param name="filter"></param>
        internal void SaveFile(string filter)
        {
            // An empty PgroupInfo means nothing was loaded or read, so no dialog is shown.
            if (PgroupInfo.Count == 0)
            {
                Util.ShowInfoMsg(ServoDataStructure.Lang.Tr("暂无可保存文件！"));
                return;
            }
            var pgroupFileDlg = new SaveFileDialog {Filter = filter};
            string strDate = System.DateTime.Now.ToString("yyyyMMddHHmmss");
            // The placeholders are ordered {0}_{1}_{3}_{2}, which gives
            // model_fileVersion_softwareVersion_timestamp, with the timestamp in yyyyMMddHHmmss.
            pgroupFileDlg.FileName = string.Format("{0}_{1}_{3}_{2}",
                ServoSeriesForm.DomesticConversionToOverseas(((ServoDataStructure.DeviceInfo.ServoModel)SData.ServoSerialNum).ToString(), SData.SevroSerial), SData.FileVersion, strDate,ServoProject.SoftCurrentVer);
            if (pgroupFileDlg.ShowDialog() != DialogResult.OK) return;

            var fileName = pgroupFileDlg.FileName;
            // The existing file is removed so that XMLFile.Write starts from an empty file.
            if (File.Exists(fileName)) File.Delete(fileName);
            // Values are copied into SData just before writing, and the edits not yet written are
            // merged in, so the file holds what the grid shows.
            SData.SetGroupVals(PgroupInfo, UgroupInfo, CanOpenConfigInfo);
            ServoAndMotorInfo.ServoInformation.UpdateChangedPara(ModifiedParas, SData.Group);
            ServoAndMotorInfo.ServoInformation.UpdateChangedPara(ModifiedParas, SData.CanOpenConfig);
            SData.Ver = (int)ServoProject.ServoAxisType; //导出时保存文件时将系统类型保存
            XMLFile.Write(SData, fileName);
        }

        /// <summary>
        /// 每次写入后更新改过的参数
        /// </summary>
        /// <param name="selected"></param>
        internal void RefreshModifyParams(Dictionary<int, List<ServoParaVal>> selected)
        {
            // Builds a new dictionary. For each station, entries whose serial number appears in
            // selected for that station are dropped, and stations missing from selected keep their
            // list as is. Example: {1: [A, B]} with selected {1: [A]} gives {1: [B]}. Keys with
            // emptied lists remain, and the field is replaced with a new object.
            Dictionary<int, List<ServoParaVal>> tmpParmVals = new Dictionary<int, List<ServoParaVal>>();
            foreach (var key in ModifiedParas.Keys)
            {
                tmpParmVals.Add(key, selected.ContainsKey(key) ? ModifiedParas[key].FindAll(item => !(selected[key].Exists(data => data.SerialNumber == item.SerialNumber))) : ModifiedParas[key]);
            }
            ModifiedParas = tmpParmVals;
        }
        /// <summary>
        /// 每次写入后更新改过的参数
        /// </summary>
        /// <param name="slaveAdd"></param>
        /// <param name="list"></param>
        internal void RefreshModifyParams(byte slaveAdd, List<ServoParaVal> list)
        {
            // Filters one station's list in place. A station with no tracked edits is ignored.
            if (ModifiedParas.ContainsKey(slaveAdd))
                ModifiedParas[slaveAdd] = ModifiedParas[slaveAdd].FindAll(item => !(list.Exists(data => data.SerialNumber == item.SerialNumber)));
        }
        /// <summary>
        /// /目前手动升级的只支持3.7版本及之后版本的帧格式，
        /// 所以在3.65之前的此功能被屏蔽，
        /// 3.65之前的canopen需要显示出来时，则采用导入xml文件的方式
        /// 同时手动升级才有canopen的显示功能
        /// </summary>
        /// <returns></returns>
        public bool IsEnableCanOpen()
        {
            // Enabled for serial number 1 or 60 when setup.ini sets IsSupportCanOpen to "1" or the
            // saved file version, read as hex, is above 0x3790. Unlike InitParaXml, serialNo is
            // not checked here.
            string isSupportCanOpen=ServoConfig.ReadString("General","IsSupportCanOpen","", string.Format("{0}/config/setup.ini", Application.StartupPath));
            return (SData.ServoSerialNum == 1 || SData.ServoSerialNum == 60) && (isSupportCanOpen=="1" || Convert.ToInt16(SData.FileVersion, 16) > Convert.ToInt16("3790", 16));
        }
    }
}
