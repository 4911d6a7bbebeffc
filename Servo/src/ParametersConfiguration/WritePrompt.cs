/*
 * Lists pending parameter changes in a grid, lets the user tick rows and writes the ticked rows to
 * the drive. Loading the form calls InitForm, which builds one row per entry that
 * Compare.CompareDalWri returns for BackgroundProject.ModifiedParas. button1 runs WriteData, which
 * reads the ticks through SelectedParams and writes non-CanOpen rows first. It then reads back the
 * check groups (GetServoVals, CheckAndRewrite), writes rows whose serial contains "#x" through
 * WriteCanOpen, and updates project state. On a failed write, WriteErrorHandling reads values
 * back, prunes ModifiedParas and closes the dialog. The grid is the only record of what is
 * selected, so SelectedParams gives results only after InitForm has filled it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Utility;
using Servo.ServoPara;
using Utility.ServoDataStructure;
using Servo.ParametersConfiguration.PDOConfig;
using Utility.ServoDataStructure.CanOpen;
using Servo.ServoAndMotorInfo;
using Servo.DataGridViewEx;
using Servo.DataGridViewEx.ColumnEx;

namespace Servo.ParametersConfiguration
{
    public partial class WritePrompt : Form
    {
        #region 静态函数

        /// <summary>
        /// Shared dialog instance used by callers that show it or call InitForm and WriteData on it
        /// directly.
        /// </summary>
        public static WritePrompt Instance
        {
            get
            {
                // The dialog is rebuilt after disposal. WriteErrorHandling closes it on failure,
                // which disposes it only when it was not shown, as in a .svo download.
                if (_mInstance == null || _mInstance.IsDisposed)
                {
                    _mInstance = new WritePrompt();
                }

                return _mInstance;
            }
        }

        /// <summary>
        /// Backing field for Instance; it stays referenced after the dialog is closed, which is why
        /// Instance also checks IsDisposed.
        /// </summary>
        private static WritePrompt _mInstance;

        #endregion

        #region 构造函数

        /// <summary>
        /// Builds the controls, then scales the designer's pixel sizes to the screen DPI.
        /// </summary>
        public WritePrompt()
        {
            InitializeComponent();

            //调整系统分辨率对DataGridView列宽影响
            using (var graphics = this.CreateGraphics())
            {
                // Width and height are scaled by DpiX / 96. At 144 DPI the check column becomes 30
                // * 1.5 = 45 pixels and rows become 23 * 1.5 = 34.5, truncated to 34.
                this.Column6.Width = (int)(30.0F * graphics.DpiX / 96.0F);
                this.DG.RowTemplate.Height = (int)(23.0F * graphics.DpiX / 96.0F);
            }
        }

        #endregion

        #region 初始化数据
        /// <summary>
        /// 初始化数据表格中的数据
        /// </summary>
        private void InitDataTable(RealParaItem data, int row, DifParaData item)
        {
            // Picks which rule below decides whether a row's state allows it to be written; the
            // same call is passed as a delegate to ChangeStateColor at the end.
            bool jugdeNewStatus = ServoInformation.JudgeNewStatusShow();
            // Substring match: the row is forbidden when its serial number contains any entry of
            // ParameterForm.ForbidParams, not only an exact one.
            bool isforbidParams = ParameterForm.ForbidParams.Exists(tmp => item.SerialNumber.Contains(tmp));

            // With the old rule every state except Online counts; with the new rule only
            // DownloadedToFile and NotExistsServo count.
            bool isChangeState = !jugdeNewStatus ? (data.ChangeState != ChangeStatus.Online) : (data.ChangeState == ChangeStatus.DownloadedToFile || (data.ChangeState == ChangeStatus.NotExistsServo));
            // & binds tighter than |, so this reads (IsEnable(axis) & isChangeState) |
            // isforbidParams. A forbidden parameter is always locked, whatever the axis or state.
            DG[0, row].ReadOnly = InteractiveInterface.IsEnable((byte)item.ComparaAxis) & isChangeState | isforbidParams;
            // Locked cells turn gray, and the next line leaves them unticked. Every editable cell
            // starts ticked, so the default is to write everything that may be written.
            DG[0, row].Style.BackColor = DG[0, row].ReadOnly ? Color.Gray : DG[0, row].Style.BackColor;
            DG[0, row].Value = !DG[0, row].ReadOnly;

            // The text is 1-based for display while Tag keeps the 0-based axis. SelectedParams
            // reads the axis back from Tag. For ComparaAxis 0 this shows "Axis-1" with Tag 0.
            DG[1, row].Value = string.Format("Axis-{0}", item.ComparaAxis + 1);
            DG[1, row].Tag = item.ComparaAxis;

            DG[2, row].Value = item.SerialNumber;
            DG[3, row].Value = item.Name;
            // Columns 4 and 5 use uppercase hex without a prefix when data.IsHex is set; for
            // example 255 becomes "FF". Column 5 holds the value that SelectedParams parses and
            // writes.
            DG[4, row].Value = !data.IsHex ? item.RawData.ToString() : item.RawData.ToString("X");
            DG[5, row].Value = !data.IsHex ? item.ComparaData.ToString() : item.ComparaData.ToString("X");
            DG.Rows[row].DefaultCellStyle.BackColor = data.ChangeStateColor(ServoInformation.JudgeNewStatusShow);
        }
        #endregion

        #region Event
        /// <summary>
        /// Each load rebuilds the grid from the current ModifiedParas, so reopening the dialog
        /// shows the latest pending changes.
        /// </summary>
        private void WritePrompt_Load(object sender, EventArgs e)
        {
            this.Icon = MainForm._icon;
            InitForm();
        }

        #endregion

        #region 初始化弹窗
        /// <summary>
        /// 初始化弹窗
        /// </summary>
        internal void InitForm()
        {
            // Column 0 of each new row is filled by InitDataTable from the entries of dif.Group,
            // in list order.
            var dif = Compare.CompareDalWri(ServoProject.BackgroundProject.ModifiedParas);

            // Rows are cleared before the empty check, so with no differences the grid is left
            // empty and CheckLabel is not run.
            this.DG.Rows.Clear();

            if (dif.Group.Count == 0)
            {
                return;
            }
            
            //全选部分，如果串口打开则全选有效
            var checkColumn = (DataGridViewCheckBoxColumnEx)DG.Columns[0];
            // The header's select-all box starts ticked only while the serial port is open.
            checkColumn.HeaderCellEx.CheckedAllState = InteractiveInterface.IsSerialPortOpen() ? CheckState.Checked : CheckState.Unchecked;

            int i = 0;
            // All rows are created in one call and then filled by index. i++ keeps the row index
            // in step with the position in dif.Group.
            DG.Rows.Add(dif.Group.Count);
            dif.Group.ForEach(item =>
            {
                // GetParamInfo supplies the RealParaItem with the change state and hex flag for
                // this serial number; InitDataTable uses them to lock and format the row.
                InitDataTable(InteractiveInterface.GetParamInfo.Invoke(item.SerialNumber), i++, item);
            });

            // Run after every row is filled, so the warning label reflects the final default
            // ticks.
            CheckLabel(DG, label1);
        }

        #endregion

        #region 按钮事件
        /// <summary>
        /// button1 has DialogResult OK in the designer, so a modally shown dialog closes after this
        /// handler returns, whether or not the write succeeded.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // While WriteData runs from this button, IsOpenFile reads false, so CheckAndRewrite
            // compares only the selected rows. The saved value is restored afterwards, also when
            // WriteData throws.
            bool isOpenFile = ServoProject.IsOpenFile;
            if (isOpenFile)
            {
                ServoProject.IsOpenFile = false;
            }

            try
            {
                WriteData();
            }
            finally
            {
                ServoProject.IsOpenFile = isOpenFile;
            }
        }

        #endregion

        #region 写参数
        /// <summary>
        /// 参数写入
        /// </summary>
        internal void WriteData()
        {
            try
            {
                string errMsg;
                // Taken before anything is written, so the unticked set reflects the grid as the
                // user left it. Rows whose serial contains "#x" are excluded here and in the
                // selected set.
                Dictionary<int, List<ServoParaVal>> unSelected = SelectedParams(false, false);
                Dictionary<int, List<ServoParaVal>> selected = SelectedParams(true, false);
                // Count is the number of axes with at least one ticked row. An axis whose ticked
                // rows are all CanOpen still has a key with an empty list, so it still passes this
                // check.
                if (selected.Count == 0)
                {
                    return;
                }

                //向动驱中写入参数，如果写入正确
                if (ServoInformation.WriteData(selected, out errMsg))
                {
                    //这里写人方式为：在读动驱进行判断，跟已选中进入数据比较：
                    //如果一致则直接跳过
                    if (CheckAndRewrite(SelectedParams(true, false), unSelected, out errMsg))
                    {
                        // CanOpen rows go last and only after the normal parameters were written
                        // and rechecked. A failure here is reported, but the update steps below
                        // still run.
                        if (WriteCanOpen(SelectedParams(true, true), out errMsg))
                        {
                            Util.ShowInfoMsg(Lang.Tr("参数写入成功！"));
                        }
                        else
                        {
                            Util.ShowInfoMsg(string.Format("{0}\r\n{1}", Lang.Tr("参数写入失败，请确认参数修改值是否正确！"), errMsg));
                        }

                        // SelectedParams is called again, re-reading the ticks at each step.
                        UpdateParams(SelectedParams(true, false), unSelected);
                        
                        // Hands the written non-CanOpen rows to the background project so they are
                        // no longer treated as pending.
                        ServoProject.BackgroundProject.RefreshModifyParams(SelectedParams(true, false));

                        //如果写入成功，则将修改过的参数显示为黑色
                        if (ServoProject.IsOpenFile)
                        {
                            // ShowInfo is called at most once and then cleared. Through
                            // button1_Click IsOpenFile reads false here, so ShowInfo is cleared
                            // without being called.
                            if (ShowInfo != null)
                            {
                                ShowInfo();
                                ShowInfo = null;
                            }
                        }
                        else
                        {
                            ShowInfo = null;
                        }

                        // Processes pending window messages before listeners of ModbusRead are
                        // notified.
                        Application.DoEvents();

                        NotifyManager.ModbusRead.Notify(null, null);
                    }
                    else
                    {
                        string readErrMsg;
                        // The write failed on read-back, so the drive values are read again to
                        // bring ModifiedParas in line with the drive before the error is shown.
                        WriteErrorHandling(out readErrMsg);
                        string errorTitle = Lang.Nation == "zh-CHS" ? "错误处理失败" : "Error handling failed";
                        // With no error-handling message, only the first two placeholders are used
                        // and the extra arguments are ignored. The result is then "failure
                        // text\r\nerrMsg".
                        Util.ShowInfoMsg(string.Format(string.IsNullOrEmpty(readErrMsg) ? "{0}\r\n{1}" : "{0}\r\n{1}\r\n{2}\r\n{3}",
                           Lang.Tr("参数写入失败，请确认参数修改值是否正确！"), errMsg, errorTitle, readErrMsg));
                    }
                }
                else
                {
                    //增加写入报错处理：写出失败时，读出驱动器中的参数
                    //如果参数在文字中不存在，则将该参数给动驱一致
                    string readErrMsg;
                    // Same recovery as above, used when the first write of the ticked rows fails.
                    WriteErrorHandling(out readErrMsg);
                    string errorTitle = Lang.Nation == "zh-CHS" ? "错误处理失败" : "Error handling failed";
                    Util.ShowInfoMsg(string.Format(string.IsNullOrEmpty(readErrMsg) ? "{0}\r\n{1}" : "{0}\r\n{1}\r\n{2}\r\n{3}",
                         Lang.Tr("参数写入失败，请确认参数修改值是否正确！"), errMsg, errorTitle, readErrMsg));
                }
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Writes CanOpen rows axis by axis in dictionary key order and stops at the first axis
        /// whose check or write fails. errMsg then holds that axis's message, and later axes are
        /// not written. It returns true when no axis has any "#x" row.
        /// </summary>
        internal bool WriteCanOpen(Dictionary<int, List<ServoParaVal>> selected, out string errMsg)
        {
            errMsg = "";
            foreach (var axis in selected.Keys)
            {
                if (selected[axis].Count == 0) continue;

                var canOpenParams = new List<ServoParaVal>();
                
                selected[axis].ForEach(item =>
                {
                    if (item.SerialNumber.Contains("#x"))
                    {
                        canOpenParams.Add(item);
                    }
                });

                if (canOpenParams.Count == 0) continue;

                var config = new CanOpenConfigInfo();
                // Each axis gets a fresh CanOpenConfigInfo built from the project's CanOpen
                // settings and only this axis's rows.
                config.Init((byte) axis, ServoProject.CanOpenParams, canOpenParams);

                // A failed check returns before anything is sent for this axis.
                if (!config.Check(out errMsg)) return false;

                config.Write((byte) axis, out errMsg);

                // The write reports failure only through errMsg, so a non-empty message is treated
                // as a failed axis.
                if (!string.IsNullOrEmpty(errMsg)) return false;
            }

            return true;
        }

        /// <summary>
        /// 检查写入是否成功
        /// 写入参数的时候进行判断如果写入不成功，则再次写入
        /// </summary>
        /// <param name="selected">选中的参数</param>
        /// <param name="unSelected">没有选中的参数</param>
        /// <param name="errMsg">返回值</param>
        /// <returns>bool</returns>
        private bool CheckAndRewrite(Dictionary<int, List<ServoParaVal>> selected, Dictionary<int, List<ServoParaVal>> unSelected, out string errMsg)
        {
            errMsg = "";

            //读出驱中参数，进行比较
            Dictionary<int, List<ServoParaVal>> tmpParams;
            // Reads back the check-group parameters for the selected axes. tmpParams holds those
            // read values, not the values just written.
            if (!GetServoVals(selected, ref errMsg, out tmpParams))
            {
                return false;
            }

            // tmpParams holds only axes present in selected, so differsFromDrive may only be called
            // with keys taken from tmpParams.
            Utility.Func<byte, ServoParaVal, bool> differsFromDrive = (slaveAdd, s) => tmpParams[slaveAdd].Exists(o => o.IsUnEqualValue(s));
            foreach (var key in tmpParams.Keys)
            {
                //比较读出的参数和修改过的参数
                //如果选中和没选中参数都没有修改过，则不用写入
                List<ServoParaVal> dif = new List<ServoParaVal>();
                if (ServoProject.IsOpenFile)
                {
                    dif = new List<ServoParaVal>();
                    // For a project opened from file, every entry of the current form data for
                    // this axis is compared with the drive, not only the ticked rows. Each match
                    // is copied into a new ServoParaVal.
                    ServoProject.BackgroundProject.CurrentFormData[key].FindAll(item => differsFromDrive((byte)key, item)).ForEach(t =>
                    {
                        dif.Add(new ServoParaVal(t.SerialNumber, t.Value));
                    });

                    if (unSelected.ContainsKey(key))
                    {
                        // Entries the user left unticked are removed again, so an unticked
                        // parameter is not written by this path.
                        dif = dif.FindAll(d => !unSelected[key].Exists(u => u.SerialNumber == d.SerialNumber));
                    }
                }
                else
                {
                    if (selected.ContainsKey(key))
                    {
                        // Only ticked rows are compared. If none of the axis's check groups were
                        // read back, tmpParams[key] is empty and nothing is rewritten.
                        dif = selected[key].FindAll(item => differsFromDrive((byte)key, item));
                    }
                }

                string serverErr;
                // Write is called for every axis read back, even when dif is empty. Errors from
                // all axes are joined, and any error makes the result false.
                ServoComm.Write((byte)key, dif, out serverErr);
                errMsg += serverErr;
            }

            return string.IsNullOrEmpty(errMsg);
        }

        #region 第一/第二/第三次写入参数检查

        //注意：如果在这三个集合中添加列表参数，需要处理这三个集合的成员，让其输出为每个参数的空间地址
        //第一次检查参数写入，如果不一致则发生StopResSig错误

        private static List<string> _firstCheckGroup = new List<string>()
        {
            "P0-04", //读写权限
            "P0-00", //FwType
            "P0-01",
            "P0-02", //电机编号/轴号
            "P0-03", //电机速度
            "P0-28", //CHK禁用设置
            "P3-00", //位置指令脉冲形式
            "P3-23", //电子齿轮比分子
            "P5-22",
            "P5-23", //DI诊断
        };

        //第二次检查，如果不一致则发生StopResSig错误
        private static List<string> _secondCheckGroup = new List<string>()
        {
            "P0-04", //读写权限
            "P6-00", //第二组速度增益
            "P1-00", //控制模式
            "P1-01", //指令源
            "P1-02", //最大转矩
            "P1-05", //保留
            "P1-06", //紧急停机时减速时间
            "P1-07", //超程自动断使能延时时间
            "P1-10", //当P1-01控制指令为1时设定内部目标速度
            "P1-14", //速度反馈滤波时间常数
            "P2-00.0",// Inposition1飘动区间选择
            "P2-35", //Brake关闭时间	
            "P2-36", //Brake动作速度值(零速检测条件)
            "P2-41", //Brake_on关闭时间
            "P2-47.0", //电机反转电子齿轮比
            "P2-49",  //断使能速度值(零速检测条件)
            "P2-01" //增加编码器读取错误率检测值
        };

        //第三次检查，如果不一致则发生StopResSig错误
        private static List<string> _thirdCheckGroup = new List<string>()
        {
            "P0-04", //读写权限
            "P2-01.0", //EtherCAT通信错误报警保护逻辑选择 
            "P2-35", //Brake关闭时间	
            "P2-69", //绝对值编码器多转数据上限
        };

        #endregion

        /// <summary>
        /// 从驱动器中读出参数，包括字典s中包含的参数，以及读检测的参数
        /// </summary>
        /// <returns>bool</returns>
        private static bool GetServoVals(Dictionary<int, List<ServoParaVal>> selected, ref string errMsg, out Dictionary<int, List<ServoParaVal>> tmpParams)
        {
            // Read errors from all axes are gathered here and added to the caller's errMsg in the
            // finally block, both on success and on an exception.
            string readErr = "";
            List<byte> slaveAdds = ServoProject.GetAxisCount();
            tmpParams = new Dictionary<int, List<ServoParaVal>>();
            try
            {
                // The loop uses positions 0 to slaveAdds.Count - 1 as axis keys. A selected key
                // outside that range gets no entry in tmpParams and is not rewritten.
                for (var i = 0; i < slaveAdds.Count; i++)
                {
                    if (selected.ContainsKey(i))
                    {
                        List<ServoParaVal> tmpList = selected[i];

                        List<string> serialNumbers = new List<string>();
                        // Adds a whole check group when any selected serial contains one of its
                        // entries. For example, "P2-01.0" contains "P2-01" from the second group
                        // and "P2-01.0" from the third, so both groups are read.
                        System.Action<List<string>> readParm = delegate(List<string> strList)
                        {
                            if (tmpList.Exists(para => strList.Exists(s => para.SerialNumber.Contains(s))))
                            {
                                // GetParameterList expands each group entry into concrete serial
                                // numbers, and the Contains test stops the same serial from being
                                // read twice when groups overlap, as with "P0-04".
                                strList.ForEach(s =>
                                                    ServoProject.BackgroundProject.AllParas.GetParameterList(s).ForEach(ss =>
                                                        {
                                                            if (!serialNumbers.Contains(ss))
                                                            {
                                                                serialNumbers.Add(ss);
                                                            }
                                                        }));

                            }
                        };

                        readParm(_firstCheckGroup);
                        readParm(_secondCheckGroup);
                        readParm(_thirdCheckGroup);
                        // The reads go out sorted by serial number, whatever order the groups
                        // listed them in.
                        serialNumbers.Sort();

                        var readVals = serialNumbers.ConvertAll(o => new ServoParaVal(o));
                        string serverErr;
                        // Read returns a list that replaces the requested one; it is stored under
                        // the same 0-based key that CheckAndRewrite uses.
                        readVals = ServoComm.Read((byte)i, readVals, out serverErr);
                        readErr += serverErr;
                        tmpParams.Add(i, readVals);
                    }
                }
            }
            catch
            {
                // An exception ends all reads. The message is added to readErr, so the finally
                // block also passes it to the caller.
                readErr += Lang.Nation == "zh-CHS" ? "读取参数失败" : "Failed to read parameters";
                return false;
            }
            finally
            {
                errMsg += readErr;
            }

            // True only when no axis reported a read error.
            return string.IsNullOrEmpty(readErr);
        }

        /// <summary>
        /// 参数写入错误处理
        /// </summary>
        private void WriteErrorHandling(out string errMag)
        {
            // On any read error the method returns before changing ModifiedParas, rewriting P5 or
            // closing the dialog.
            errMag = "";
            //写入方式为：驱动器中没有处理的参数
            var data = SelectedParams(true, false);
            var readParams = new Dictionary<int, List<ServoParaVal>>();

            #region 从动驱中读取CanOpen之外的所有参数

            foreach (var axis in data.Keys)
            {
                readParams.Add(axis, new List<ServoParaVal>());

                string serverErr;
                var notCanOpen = data[axis].FindAll(s => !s.SerialNumber.Contains("#x")); //排除CanOpen参数
                // Reads the ticked non-CanOpen parameters from the drive so UpdateModifyParams can
                // see which values actually took effect.
                readParams[axis].AddRange(ServoComm.Read((byte)axis, notCanOpen, out serverErr));
                errMag += serverErr;
            }

            if (!string.IsNullOrEmpty(errMag)) return;
            #endregion

            //将从动驱中读取的数据更新到参数列表中
            UpdateModifyParams(readParams);

            #region P5组处理
            //将P5组的数据向动驱内部写一次
            foreach (var axis in ServoProject.BackgroundProject.ModifiedParas.Keys)
            {
                string serverErr;
                // Runs after UpdateModifyParams, so only entries still pending count. Any serial
                // containing "P5" is passed on with the flag set to true.
                var p5 = ServoProject.BackgroundProject.ModifiedParas[axis].FindAll(u => u.SerialNumber.Contains("P5"));

                ServoInformation.UpdateP5PortParams((byte)axis, p5, true, out serverErr);
                // P5 errors are added to the message, but the dialog still closes and listeners
                // are still notified below.
                errMag += serverErr;
            }
            #endregion

            //写出失败，则更新数据有效性
            //关闭
            Instance.Close();
            NotifyManager.ModbusRead.Notify(null, null);
        }

        /// <summary>
        /// Commits each pending entry whose read-back serial and value match exactly, then removes
        /// those entries from ModifiedParas. For example, with P1-00=2 and P1-02=300 pending and
        /// P1-00=2, P1-02=250 read back, P1-00 is committed and removed while P1-02 stays.
        /// </summary>
        private static void UpdateModifyParams(Dictionary<int, List<ServoParaVal>> readParams)
        {
            foreach (var key in ServoProject.BackgroundProject.ModifiedParas.Keys)
            {
                if (readParams.ContainsKey(key))
                {
                    ServoProject.BackgroundProject.ModifiedParas[key].ForEach(item =>
                    {
                        readParams[key].ForEach(data =>
                        {
                            //找到读出来的参数中与待写入列表中存在的参数并一致的
                            if (data.SerialNumber == item.SerialNumber && data.Value == item.Value)
                            {
                                // Called once for each matching read-back entry, so duplicates in
                                // readParams commit the same item again.
                                ServoInformation.UpdatePara((byte) key, item);
                            }
                        });
                    });
                }
            }

            // Kept lists go into a new dictionary that is assigned after the loop, so
            // ModifiedParas is not changed while its keys are being enumerated.
            Dictionary<int, List<ServoParaVal>> clone = new Dictionary<int, List<ServoParaVal>>();
            foreach (var key in ServoProject.BackgroundProject.ModifiedParas.Keys)
            {
                // Axes with no read-back data keep their list unchanged. Other entries stay unless
                // they were read back with the same value, which the loop above committed.
                var needData = readParams.ContainsKey(key) ? ServoProject.BackgroundProject.ModifiedParas[key].FindAll(item => !readParams[key].Exists(data => data.SerialNumber == item.SerialNumber && data.Value == item.Value)) : ServoProject.BackgroundProject.ModifiedParas[key];
                clone.Add(key, needData);
            }

            ServoProject.BackgroundProject.ModifiedParas = clone;
        }

        
        /// <summary>
        /// 更新参数，包括已经导出的参数和动驱内部的参数
        /// </summary>
        private void UpdateParams(Dictionary<int, List<ServoParaVal>> selected, Dictionary<int, List<ServoParaVal>> unSelected)
        {
            //首先更新动驱内部参数
            foreach (var key in selected.Keys)
            {
                // Records every written value first, before the related check-group parameters are
                // refreshed from the drive.
                selected[key].ForEach(o => ServoInformation.UpdatePara((byte)key, o));

                Utility.Action<byte, List<string>> updateParams = delegate(byte slave, List<string> strList)
                {
                    // The match works both ways on substrings. "P2-47" matches the group entry
                    // "P2-47.0" because the entry contains the serial, and "P2-01.0" matches
                    // "P2-01" because the serial contains the entry.
                    if (selected[key].Exists(o => o.SerialNumber != null && strList.Exists(str => (o.SerialNumber.Contains(str) || str.Contains(o.SerialNumber)))))
                    {
                        List<string> tmpList = new List<string>();
                        // The whole group is expanded and refreshed, not only the entry that
                        // matched.
                        strList.ForEach(str => tmpList.AddRange(ServoProject.BackgroundProject.AllParas.GetParameterList(str)));

                        ServoInformation.UpdateRelatedParameters(slave, tmpList);
                    }
                };

                updateParams((byte)key, _firstCheckGroup);
                updateParams((byte)key, _secondCheckGroup);
                updateParams((byte)key, _thirdCheckGroup);
            }

            // Axis values here are the bytes from InteractiveInterface and are used directly as
            // dictionary keys, unlike the 0-based positions in GetServoVals.
            List<byte> slaveAdds = InteractiveInterface.GetAxisCount();
            string errMsg = "";
            //其次更新P5映射通道参数
            slaveAdds.ForEach(slaveAdd =>
            {
                // The P5 update runs for an axis when any written serial contains "P5" or "P0-01".
                bool hasP5 = selected.ContainsKey(slaveAdd) ? selected[slaveAdd].FindAll(u => u.SerialNumber.Contains("P5") || u.SerialNumber.Contains("P0-01")).Count > 0 : false;
                if (hasP5)
                {
                    List<ServoParaVal> unSelectedP5 = unSelected.ContainsKey(slaveAdd) ? unSelected[slaveAdd].FindAll(u => u.SerialNumber.Contains("P5")) : new List<ServoParaVal>();

                    // jointAxis is true only when P0-01 was among the written rows; the unticked
                    // P5 rows are passed along with it.
                    var jointAxis = selected[slaveAdd].Exists(s => s.SerialNumber.Contains("P0-01"));

                    string serverErr;
                    ServoInformation.UpdateP5PortParams(slaveAdd, unSelectedP5, jointAxis, out serverErr);
                    errMsg += serverErr;
                }
            });

            // Errors from all axes are collected and shown in one message after the loop.
            if (!string.IsNullOrEmpty(errMsg))
            {
                string errorTitle = Lang.Nation == "zh-CHS" ? "更新P5组参数失败" : "Failed to update P5 group parameters";
                Util.ShowErrMsg(string.Format("{0}\r\n{1}", errorTitle, errMsg));
            }
        }

        #endregion

        #region 私有函数
        /// <summary>
        /// 从DataGridView中读出参数行中选中行
        /// </summary>
        /// <param name="isSelected">参数写人状态下的</param>
        /// <param name="isCanOpen">是否是CanOpen参数</param>
        /// <returns>Dictionary</returns>
        private Dictionary<int, List<ServoParaVal>> SelectedParams(bool isSelected, bool isCanOpen)
        {
            // An axis key is added for every matching row before the CanOpen filter, so an axis
            // can end up with an empty list.
            Dictionary<int, List<ServoParaVal>> dictionary = new Dictionary<int, List<ServoParaVal>>();

            int cnt = DG.Rows.Count;
            for (int i = 0; i < cnt; i++)
            {
                //选中
                if (Convert.ToBoolean(DG.Rows[i].Cells[0].Value) == isSelected)
                {
                    var param = new ServoParaVal { SerialNumber = (string)DG[2, i].Value };
                    // The hex flag comes from SearchSnSystem, not from the row's RealParaItem.
                    // With the flag, "1F" parses as 31; without it, the text must be decimal.
                    param.Value = SearchSnSystem(param.SerialNumber) ? Convert.ToInt32(DG[5, i].Value.ToString(), 16) : Convert.ToInt32(DG[5, i].Value.ToString());
                    param.AxisNum = (int)DG[1, i].Tag;

                    if (!dictionary.ContainsKey(param.AxisNum))
                        dictionary.Add(param.AxisNum, new List<ServoParaVal>());

                    if (isCanOpen)
                    {
                        //包含CanOpen参数
                        if (param.SerialNumber.Contains("#x")) dictionary[param.AxisNum].Add(param);
                    }
                    else
                    {
                        //不包含CanOpen参数
                        if (!param.SerialNumber.Contains("#x")) dictionary[param.AxisNum].Add(param);
                    }
                }
            }

            foreach (var key in dictionary.Keys)
            {
                // Sorting fixes the write order per axis: non-P5 parameters first, then the other
                // P5 entries, then P5-20 entries.
                dictionary[key].Sort(SortWriteParams);
            }

            return dictionary;
        }

        /// <summary>
        /// Order for writes. Non-P5 serials come before P5 ones, and within each of those sets the
        /// order is ordinal. P5 entries containing "P5-20" come after all other P5 entries, in
        /// reverse ordinal order. For example, P1-00, P5-01, P5-22, P5-20.3, P5-20.1.
        /// </summary>
        private static int SortWriteParams(ServoParaVal a, ServoParaVal b)
        {
            int returnVal;
            if (a.SerialNumber.Contains("P5") && b.SerialNumber.Contains("P5"))
            {
                if (a.SerialNumber.Contains("P5-20") && b.SerialNumber.Contains("P5-20"))
                {
                    returnVal = string.Compare(a.SerialNumber, b.SerialNumber, StringComparison.Ordinal);
                    if (returnVal < 0)
                    {
                        // Flipping the sign reverses the ordinal order among P5-20 entries, so
                        // "P5-20.3" sorts before "P5-20.1".
                        returnVal = Math.Abs(returnVal);
                    }
                    else if (returnVal > 0)
                    {
                        returnVal = 0 - returnVal;
                    }
                }
                else if (!a.SerialNumber.Contains("P5-20") && b.SerialNumber.Contains("P5-20"))
                {
                    returnVal = -1;
                }
                else if (a.SerialNumber.Contains("P5-20") && !b.SerialNumber.Contains("P5-20"))
                {
                    returnVal = 1;
                }
                else
                {
                    returnVal = string.Compare(a.SerialNumber, b.SerialNumber, StringComparison.Ordinal);
                }
            }
            else if (!a.SerialNumber.Contains("P5") && b.SerialNumber.Contains("P5"))
            {
                returnVal = -1;
            }
            else if (a.SerialNumber.Contains("P5") && !b.SerialNumber.Contains("P5"))
            {
                returnVal = 1;
            }
            else
            {
                returnVal = string.Compare(a.SerialNumber, b.SerialNumber, StringComparison.Ordinal);
            }

            return returnVal;
        }

        /// <summary>
        /// True only when the serial is found among the entries from GetOneGroupParamInfos and that
        /// entry is hex. An unknown serial is parsed as decimal.
        /// </summary>
        private static bool SearchSnSystem(string serialNum)
        {
            var all = ParamsConfigComm.GetOneGroupParamInfos();

            return all.Exists(item => item.SerialNumber == serialNum) && all.Find(item => item.SerialNumber == serialNum).IsHex;
        }

        /// <summary>
        /// 如果选中的数量小于数据表格中的数量，则显示提示
        /// </summary>
        /// <param name="dataGridView">输入的表格</param>
        private void CheckLabel(DataGridView dataGridView, Label labelTip)
        {
            // The label starts hidden and is shown at the first unticked row. With all rows ticked
            // or no rows, it stays hidden.
            int rowCount = dataGridView.Rows.Count;
            labelTip.Visible = false;
            for (int i = 0; i < rowCount; i++)
            {
                if (!Convert.ToBoolean(dataGridView.Rows[i].Cells[0].Value))
                {
                    labelTip.Visible = true;
                    return;
                }
            }
        }

        #endregion
    }
}
