/*
 * Converts a loaded project's parameters when its file firmware version differs from the connected
 * servo's firmware version. VersionChange drives the flow: it asks for confirmation and checks
 * both versions against the version-difference XML. It then fills the shared ParasPropertychange
 * list from the XML change chain, from comparison-set parameters the project knows, and from
 * out-of-range project values, and shows that list through VersionAttribute. After that, the
 * project's group values are replaced by the comparison set overlaid with project values, the
 * derived group data is rebuilt, and the file version becomes the servo's. Two static filter
 * flags, set at the start of each conversion, make the list-building scans and the value copy skip
 * listed serial numbers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Servo.ServoAndMotorInfo;
using Servo.ServoPara;
using Utility;
using Utility.ServoDataStructure;
using Servo.PowerCurve;
using System.Linq;
namespace Servo.VersionSwitch
{
    class VersionConversion
    {
        /// <summary>
        /// Static and shared by every step of a conversion. CheckVersion is the only place here
        /// that replaces it, so when CheckVersion does not run, the scans append to whatever the
        /// list already holds.
        /// </summary>
        public static List<PropertyChanges> ParasPropertychange = new List<PropertyChanges>();

        /// <summary>
        /// Both flags are recomputed by each VersionChange that passes the equal-version check, and
        /// they stay set until the next one.
        /// </summary>
        private static bool _isFilterThermalPowerParas = false;
        private static bool _isFilterDs5Cds5C1Paras = false;

        /// <summary>
        /// 判断文件工程的版本号是否与当前伺服的版本号相同。如果不同，则需要转换文件工程的
        ///参数。
        /// </summary>
        /// <returns>true 执行版本转换操作</returns>
        public static bool VersionChange(bool isSilent, ref Project project, ref string filepath)
        {
            // Equal versions need no conversion, and the project is left untouched.
            if (project.SData.FileVersion == ServoInformation.SerMotInfo.Firmversion)
            {
                return false;
            }

            // Thermal-power filtering needs Servoseries of at least 50 or SerialNo above 49, and
            // also needs VersionBetween37303740 to accept the file and firmware versions.
            _isFilterThermalPowerParas = (ServoInformation.SerMotInfo.Servoseries >= 50 || ServoInformation.SerMotInfo.SerialNo > 49)
                                         && ServoInformation.VersionBetween37303740(project.SData.FileVersion, ServoInformation.SerMotInfo.Firmversion);

            _isFilterDs5Cds5C1Paras = ServoInformation.IsDs5CToDs5C1(project.SData, ServoInformation.SerMotInfo);


            // In silent mode the question counts as answered OK.
            if ((isSilent ? DialogResult.OK : Util.ShowAskMsg(Lang.Tr("文件工程的版本与当前伺服的版本不同，是否转换？"))) != DialogResult.OK)
            {
                return false;
            }

            #region 版本转换功能只支持具体版本
            // If either version lacks conversion data for this servo type, the call stops unless
            // ForcedConversion is "1" or the call is silent. In those cases it goes on without
            // CheckVersion, so no XML change chain is collected.
            if (!IsConversion(project.SData.FileVersion) || !IsConversion(ServoInformation.SerMotInfo.Firmversion))
            {
                if (ServoConfig.ReadString("General", "ForcedConversion", "", ServoProject.SoftSetupIniPath) != "1" && !isSilent)
                {
                    Util.ShowInfoMsg(string.Format("{0}\n{1}", Lang.Tr("文件工程版本与伺服版本不兼容。"),Lang.Tr("不能进行转换。")));
                    return false;
                }
            }
            else
            {
                CheckVersion(project);
            }

            #endregion
            GetSplitOrCombineSerialNum(project);
            GetOutOfRangeParames(project);
            // The dialog opens only when there is something to list; in silent mode the form is
            // initialised and closed without being shown.
            if (ParasPropertychange.Count != 0)
            {
                VersionAttribute.Instance.Myproject = project;
                if (isSilent)
                {
                    VersionAttribute.Instance.InitForm();
                    VersionAttribute.Instance.CloseForm();
                }
                else
                {
                    VersionAttribute.Instance.ShowDialog();
                }
            }

            //  从当前文件工程里得到转换前的参数 转换后存到备份里
            project.SData.Group = VersionConversion_ParaVal(project.SData.Group);
            // PgroupInfo, CanOpenConfigInfo and UgroupInfo are rebuilt from the new Group before
            // FileVersion changes, and InitServoParameter then receives the servo's version.
            project.PgroupInfo = project.SData.GetGroupVals();
            project.CanOpenConfigInfo = project.SData.GetCanOpenValues();
            project.UgroupInfo = project.SData.GetUGroupVals();
            project.SData.FileVersion = ServoInformation.SerMotInfo.Firmversion;
            project.InitServoParameter(project.SData.ServoSerialNum, project.SData.ServoSerialNo,project.SData.SevroSerial, project.SData.FileVersion);

            // Saving is offered only interactively, and true is returned whether or not the file
            // is saved.
            if (!isSilent && Util.ShowAskMsg(Lang.Tr("是否保存转换版本后的文件工程？")) == DialogResult.OK)
            {
                SaveCurrentPgroupdata(project.SData, ref filepath);
            }
            return true;
        }

        /// <summary>
        /// 判断当前版本是否进行了版本转换功能的支持（具体版本）
        /// </summary>
        /// <returns></returns>
        static bool IsConversion(string version)
        {
            // The XML is read anew on each call. A version is supported only if it is listed and
            // has an AdjustmentParas entry for the current Servotype.
            VersionDifferernceXml parachanges = new VersionDifferernceXml();//版本转换参数
            parachanges.ReadVersionDifferernce();
            if (parachanges.Versions.Exists(item => item.Firmversion == version))
            {
                return parachanges.Versions.Find(item => item.Firmversion == version).AdjustmentParas.Exists(model => model.ServoSerial == ServoInformation.SerMotInfo.Servotype);
            }
            return false;
        }
        /// <summary>
        ///  获取文件工程参数转换后的修改项
        /// </summary>
        /// <returns>修改项集合</returns>
        static void CheckVersion(Project project)
        {
            if (project.SData.FileVersion == ServoInformation.SerMotInfo.Firmversion)
            {
                return;
            }

            VersionDifferernceXml parachanges = new VersionDifferernceXml();//版本转换参数
            parachanges.ReadVersionDifferernce();
            // If either version is missing from the XML, the list is left as it was.
            if (parachanges.Versions.FindIndex(item => item.Firmversion == ServoInformation.SerMotInfo.Firmversion) == -1
                 || parachanges.Versions.FindIndex(item => item.Firmversion == project.SData.FileVersion) == -1)
            {
                return;
            }

            // Clear empties the old list object; the list is then replaced by the chain result and
            // sorted by serial name.
            ParasPropertychange.Clear();
            ParasPropertychange = GetAllPropertyChangedParas(parachanges, ServoInformation.SerMotInfo.Firmversion, project.SData.FileVersion);
            SortList();
        }

        private static void GetSplitOrCombineSerialNum(Project project)
        {
            // Each comparison-set parameter that is not filtered, exists in the project's AllParas
            // and is not hidden is listed once per axis, unless an entry with the same serial
            // number and axis is already there.
            Compare.ProPara.Group.ForEach(item =>
            {
                if (_isFilterThermalPowerParas && ServoInformation.VerConvertShieldParas.Contains(item.SerialNumber))
                {
                    return;
                }

                if (_isFilterDs5Cds5C1Paras && ServoInformation.Ds5Cds5C1FilterParameter.Contains(item.SerialNumber))
                {
                    return;
                }

                if (!project.AllParas.ContainsParamName(item.SerialNumber))//(将要导入的参数在v1.0008里)
                    return;
                if (project.AllParas.FindParam(item.SerialNumber).Hide)
                {
                    return;
                }
                if (ParasPropertychange.Exists(p => p.SerialName == item.SerialNumber && p.AxisNum == item.AxisNum))//(是修改过的参数)
                    return;
                ParasPropertychange.Add(new PropertyChanges(item.SerialNumber, true, item.AxisNum));
            });
        }

        /// <summary>   
        /// 获取参数值不在参数范围里的当前参数集  版本转换功能
        /// </summary>
        /// <returns>修改项集合</returns>
        static void GetOutOfRangeParames(Project project)
        {
            foreach (int key in project.PgroupInfo.Keys)
            {
                project.PgroupInfo[key].ForEach(item =>
                  {
                      if (_isFilterThermalPowerParas && ServoInformation.VerConvertShieldParas.Contains(item.SerialNumber))
                      {
                          return;
                      }

                      if (_isFilterDs5Cds5C1Paras && ServoInformation.Ds5Cds5C1FilterParameter.Contains(item.SerialNumber))
                      {
                          return;
                      }

                      // Only serial numbers for which ContainsParamName is false but IsExist is
                      // true reach the range check.
                      if (ServoProject.BackgroundProject.AllParas.ContainsParamName(item.SerialNumber))
                          return;
                      if (!ServoProject.BackgroundProject.AllParas.IsExist(item.SerialNumber))
                          return;

                      // This duplicate check ignores the axis, so a serial number already listed
                      // for any axis is not added again.
                      if (ParasPropertychange.Exists(p => p.SerialName == item.SerialNumber))
                          return;
                      RealParaItem paraItem = ServoProject.BackgroundProject.AllParas.FindParam(item.SerialNumber);
                      // Both bounds are inclusive: with Min 0 and Max 100, the values 0 and 100
                      // pass, while 101 is listed unless the item is hidden.
                      if (item.Value <= paraItem.Max && item.Value >= paraItem.Min)//(参数范围检测)
                          return;
                      if (paraItem.Hide)
                      {
                          return;
                      }
                      // The PgroupInfo key is stored as the axis.
                      ParasPropertychange.Add(new PropertyChanges(item.SerialNumber, true, key));
                  });
            }
        }


        /// <summary>
        /// 获取所有发生修改的参数集（由startver版本转换到endver版本）允许升级或回退
        /// </summary>
        /// <param name="data"></param>
        /// <param name="startver"></param>
        /// <param name="endver"></param>
        /// <returns></returns>
        private static List<PropertyChanges> GetAllPropertyChangedParas(VersionDifferernceXml data, string startver, string endver)
        {
            // The arguments are ordered so that startver is the later name by CompareNameDelegate;
            // the walk then goes backward from it through each entry's BasedVer until it reaches
            // endver.
            if (Util.CompareNameDelegate(startver, endver) < 0)
            {
                string tmp = startver;
                startver = endver;
                endver = tmp;
            }
            List<PropertyChanges> paras = new List<PropertyChanges>();
            foreach (VersionDifferernce version in data.Versions)
            {
                // Reaching endver ends the recursion with nothing added.
                if (startver == endver)
                {
                    return paras;
                }
                if (version.Firmversion == startver)
                {
                    foreach (ParaChanges items in version.AdjustmentParas)
                    {
                        if (items.ServoSerial == ServoInformation.SerMotInfo.Servotype)
                        {
                            // The recursive result is added first, so older changes come before
                            // this version's own. For example, with C based on B and B based on A,
                            // (C, A) yields B's changes, then C's.
                            paras.AddRange(GetAllPropertyChangedParas(data, items.BasedVer, endver));
                            items.PropertyChangesParas.ForEach(delegate (PropertyChanges member)
                            {
                                paras.Add(member);
                            });
                        }
                    }
                }
            }
            return paras;
        }

        private static void SortList()
        {
            // Insertion sort by serial name; the strict greater-than keeps entries with equal
            // names in their existing order.
            for (int i = 1; i < ParasPropertychange.Count; i++)
            {
                int j;
                PropertyChanges current = ParasPropertychange[i];
                for (j = i - 1; j >= 0 && Util.CompareNameDelegate(ParasPropertychange[j].SerialName, current.SerialName) > 0; j--)
                {
                    ParasPropertychange[j + 1] = ParasPropertychange[j];
                }
                ParasPropertychange[j + 1] = current;
            }
        }

        /// <summary>
        /// 从工程和数据库中 把参数不同的参数  由工程中进行转换 获取转换后的工程
        /// </summary>
        /// <param name="project">转换前工程</param>
        /// <returns>转换后参数</returns>
        private static List<ServoParaVal> VersionConversion_ParaVal(List<ServoParaVal> project)
        {
            List<ServoParaVal> converted = new List<ServoParaVal>();
            // The result starts from the comparison set, one ServoParaVal per value, with AxisNum
            // set to its group key.
            Dictionary<int, List<ServoParaVal>> groupVal = Compare.ProPara.GetGroupVals();
            foreach (int key in groupVal.Keys)
            {
                converted.AddRange(groupVal[key].ConvertAll<ServoParaVal>(o => new ServoParaVal { SerialNumber = o.SerialNumber, Value = o.Value, AxisNum = key }));
            }
            converted.ForEach(para =>
            {
                // These filters compare only the first five characters, so a matched parameter
                // keeps its comparison-set value; Substring needs a serial number at least five
                // characters long.
                if (_isFilterThermalPowerParas && ServoInformation.VerConvertShieldParas.Exists(s => para.SerialNumber.Substring(0, 5) == s))
                {
                    return;
                }

                if (_isFilterDs5Cds5C1Paras && ServoInformation.Ds5Cds5C1FilterParameter.Exists(s => para.SerialNumber.Substring(0, 5) == s))
                {
                    return;
                }

                // A project value is copied over only when IsUnEqualValue holds for the pair and
                // the axes match; otherwise the comparison-set value stays.
                int index = project.FindIndex(item => para.IsUnEqualValue(item) && para.AxisNum == item.AxisNum);
                if (index == -1)
                {
                    return;
                }
                para.Value = project[index].Value;
            });
            // Project entries with no counterpart in the comparison set are not in the returned
            // list.
            return converted;
        }


        private static void SaveCurrentPgroupdata(SaveSevroPgroupData project, ref string filepath)
        {
            using (SaveFileDialog dialog = new SaveFileDialog()
            {
                Filter = "SVO|*.svo"
            })
            {
                // Cancelling leaves both filepath and the file unchanged.
                if (dialog.ShowDialog() != DialogResult.OK) { return; }
                filepath = dialog.FileName;
                XMLFile.Write(project, dialog.FileName);
            }
        }
    }
}
