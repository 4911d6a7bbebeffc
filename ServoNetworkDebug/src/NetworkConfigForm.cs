/*
 * Shows one parameter control per servo in the network manager's list and uses the slave tree to
 * choose which one is in front. On load, a thread-pool loop calls ReadServoStatus repeatedly while
 * two flags are set. A 500 ms UI timer shows the status of the current servo and enables or hides
 * the tools depending on whether that servo's port is open. Toolbar handlers open modal dialogs or
 * ProgressForm runs against the shared NetworkManager, then ask NotifyManager to refresh the UI.
 * Factory restore reuses the read handler, so it can read the restored slaves back without a
 * second selection dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ServoNetworkDebug.Communication;
using ServoNetworkDebug.Other;
using ServoNetworkDebug.ParameterConfig;
using ServoNetworkDebug.QuickAdjusting;
using ServoNetworkDebug.TrialRun;
using ServoNetworkDebug.UpdateEeprom;
using Utility;
using Utility.ServoDataStructure;

namespace ServoNetworkDebug
{
    /// <summary>
    /// 网络参数配置窗体
    /// </summary>
    public partial class NetworkConfigForm : Form
    {
        #region Fields

        /// <summary>
        /// 网络管理类
        /// </summary>
        private readonly NetworkManager _networkManager;

        /// <summary>
        /// Maps each slave key from ServoList to its parameter control. It is filled in Init and
        /// used to bring the selected servo's control to the front.
        /// </summary>
        private Dictionary<ushort,ParameterConfigControl> _dicParam;

        /// <summary>
        /// 当前伺服从站地址
        /// </summary>
        private ushort _currentKey;

        /// <summary>
        /// 是否退出监视线程
        /// </summary>
        private bool _threadFlag;
        
        /// <summary>
        /// Gates the inner polling loop of ReadState. Clearing it pauses ReadServoStatus, as the
        /// read handler does, while _threadFlag still keeps the outer loop alive.
        /// </summary>
        private bool _monitorFlag;
        /// <summary>
        /// Set only by the restore handler just before it calls tsbtnRead_Click. The read then
        /// skips the drive-selection dialog and the success message, and clears the flag at its
        /// end.
        /// </summary>
        private bool isRestore;

        private const Int32 Timeout = 700000;

        #endregion

        /// <summary>
        /// The order matters: _networkManager must be set before Init reads ServoList, and
        /// InitializeComponent must run first because Init fills gbxParameter.
        /// </summary>
        public NetworkConfigForm(NetworkManager networkManager)
        {
            _networkManager = networkManager;
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// 初始化伺服参数界面
        /// </summary>
        private void Init()
        {
            // 创建参数配置界面
            _dicParam=new Dictionary<ushort, ParameterConfigControl>();
            // Every control is docked to fill the group box, so they all overlap and only the one
            // brought to front is visible.
            gbxParameter.Controls.Clear();
            foreach (ushort key in _networkManager.ServoList.Keys)
            {
                ParameterConfigControl param = new ParameterConfigControl(_networkManager.ServoList[key]);
                param.Dock = DockStyle.Fill;
                gbxParameter.Controls.Add(param);
                _dicParam.Add(key,param);
            }
        }

        #region Events

        /// <summary>
        /// 窗体加载事件
        /// </summary>
        private void NetworkConfigForm_Load(object sender, EventArgs e)
        {
            Icon = ServoNetworkDebugComm.GetIcon();

            // Zero means no current slave. The first key becomes current, but if it is 0 the next
            // key replaces it; for keys 0 and 1001, _currentKey ends as 1001.
            foreach (ushort key in _dicParam.Keys)
            {
                if (_currentKey==0)
                {
                    _currentKey = key;
                }
                _dicParam[key].LoadControl();
            }

            // Fills the tree with the slave list. Its nodes carry the ushort keys read in
            // tvwSlaveInfo_AfterSelect.
            _networkManager.InitSlaveList(tvwSlaveInfo);

            // With no servo under _currentKey, the handler returns before the monitor thread and
            // the timer start, so no status polling happens.
            if (!_networkManager.ServoList.ContainsKey(_currentKey))
            {
                return;
            }

            // 初始化参数列表
            gbxParameter.Text = InteractiveInterface.DomesticConversionToOverseas2(_networkManager.ServoList[_currentKey].SlaveName);
            _dicParam[_currentKey].BringToFront();
            _monitorFlag = true;
            _threadFlag = true;
            // ReadState runs on a pool thread, while tmrServoState ticks on the UI thread and only
            // reads the results.
            ThreadPool.QueueUserWorkItem(ReadState);
            tmrServoState.Start();
        }

        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        private void NetworkConfigForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                NotifyManager.RefreshUI = new NotifyEvent();
                // Clearing both flags lets ReadState leave its loops after the current
                // ReadServoStatus call returns. Any exception during shutdown is written to the
                // console, and closing goes on.
                _monitorFlag = false;
                _threadFlag = false;
                tmrServoState.Stop();
                DllFunc.ec_close();
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp);
            }
        }

        /// <summary>
        /// 选择主站或从站
        /// </summary>
        private void tvwSlaveInfo_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The timer hides the group box when the current servo's port is closed. In that
            // state, tree selection changes nothing here.
            if (!gbxParameter.Visible)
            {
                return;
            }
            tvwSlaveInfo.SelectedNode = e.Node;
            if (e.Node.Tag == null)
            {
                return;
            }
            // The tag is unboxed as a ushort. _currentKey changes even when the key is not in
            // ServoList; the timer then returns early on every tick.
            ushort key = (ushort)e.Node.Tag;
            _currentKey = key;
            if (!_networkManager.ServoList.ContainsKey(key))
            {
                return;
            }
            gbxParameter.Text = e.Node.Text;
            _dicParam[key].BringToFront();
        }

        /// <summary>
        /// 试运行
        /// </summary>
        private void tsbtnTrialRun_Click(object sender, EventArgs e)
        {
            TestRunForm trialRun = new TestRunForm(_networkManager.ServoList);
            trialRun.ShowDialog();
        }

        /// <summary>
        /// QuickAdjusting
        /// </summary>
        private void tsbtnQuickAdjust_Click(object sender, EventArgs e)
        {
            QuickAdjustingForm quickAdjusting = new QuickAdjustingForm(_networkManager.ServoList);
            quickAdjusting.ShowDialog();
        }

        /// <summary>
        /// 打开参数文件
        /// </summary>
        private void tsbtnOpen_Click(object sender, EventArgs e)
        {
            string message;
            // A message is shown only when Open fails and returns text. The UI is refreshed in
            // every case.
            if ((!_networkManager.Open(out message,null,null)) && (!string.IsNullOrEmpty(message)))
            {
                Util.ShowInfoMsg(message);
            }
            NotifyManager.RefreshUI.RefreshUI();
        }

        /// <summary>
        /// 保存参数文件
        /// </summary>
        private void tsbrnSave_Click(object sender, EventArgs e)
        {
            _networkManager.Save(false);
        }

        /// <summary>
        /// 读伺服数据
        /// </summary>
        private void tsbtnRead_Click(object sender, EventArgs e)
        {
            // Monitoring and the timer are paused so status polling does not run alongside the
            // parameter read. Both are restarted at the end of this method, or when no drive is
            // chosen.
            tmrServoState.Stop();
            _monitorFlag = false;
            // On a normal read the user picks the drives here. Cancelling or picking none restores
            // monitoring and leaves without reading.
            if (isRestore==false)
            {
                SelectReadDriveForm f = new SelectReadDriveForm(_networkManager);
                if (f.ShowDialog() != DialogResult.OK || f.SelectedSlave.Count == 0)
                {
                    _monitorFlag = true;
                    tmrServoState.Start();
                    return;
                }
                // The chosen slaves reach the read through _networkManager._SelectedSlave, which
                // must be set before ProgressForm is created.
                _networkManager._SelectedSlave = f.SelectedSlave;
            }
            ProgressForm dl = new ProgressForm(_networkManager,ProgressType.ReadData);
            if (dl.ShowDialog() == DialogResult.OK)
            {
                if (isRestore == false)
                {
                    Util.ShowInfoMsg(Lang.Tr("读取成功"));
                }
            }
            // Cleared whatever the dialog result, so the next manual read shows the selection
            // dialog again.
            isRestore = false;
            NotifyManager.RefreshUI.RefreshUI();
            _monitorFlag = true;
            tmrServoState.Start();
        }

        /// <summary>
        /// 写伺服数据
        /// </summary>
        private void tsbtnWrite_Click(object sender, EventArgs e)
        {
            WriteParameterForm writeParameterForm = new WriteParameterForm(_networkManager.ServoList);
            writeParameterForm.ShowDialog();
        }

        /// <summary>
        /// 搜索
        /// </summary>
        private void tstxtSearch_KeyUp(object sender, KeyEventArgs e)
        {
            if (!gbxParameter.Visible)
            {
                return;
            }
            // The search runs only on Enter, with non-empty text and a nonzero _currentKey.
            // Because zero is the sentinel, a servo keyed 0 is never searched.
            if (e.KeyCode != Keys.Return)
            {
                return;
            }
            if (tstxtSearch.Text == "")
            {
                return;
            }
            if (_currentKey==0)
            {
                return;
            }
            _dicParam[_currentKey].Search(tstxtSearch.Text);
            tstxtSearch.Focus();
        }

        /// <summary>
        ///伺服之间参数拷贝
        /// </summary>
        private void tsbtnCopy_Click(object sender, EventArgs e)
        {
            ParameterCopyForm parameterCopyForm = new ParameterCopyForm(_networkManager);
            parameterCopyForm.ShowDialog();
        }

        /// <summary>
        ///伺服固件下载
        /// </summary>
        private void tsbtnDownload_Click(object sender, EventArgs e)
        {
            ProgressForm dl = new ProgressForm(_networkManager,ProgressType.FileDownload);
            dl.ShowDialog();

            NotifyManager.RefreshUI.RefreshUI();
        }
        
        /// <summary>
        ///伺服参数比对
        /// </summary>
        private void tsbtnCompare_Click(object sender, EventArgs e)
        {
            ParameterComparisonForm parameterComparisonForm = new ParameterComparisonForm(_networkManager);
            // Opened with Show rather than ShowDialog, so this form stays usable while the
            // comparison window is open.
            parameterComparisonForm.Show();
        }

        /// <summary>
        /// 恢复出厂设置
        /// </summary>
        private void tsbtnRestore_Click(object sender, EventArgs e)
        {
            RestoreFactoryForm restoreFactoryForm = new RestoreFactoryForm(_networkManager);
            // Stops if the dialog is cancelled or no slave is chosen. Otherwise the selection is
            // stored where the later read expects it.
            if (restoreFactoryForm.ShowDialog() != DialogResult.OK) return;
            List<ushort> selectedSlave = restoreFactoryForm.SelectedSlave;
            if (selectedSlave.Count == 0) return;
            _networkManager._SelectedSlave = selectedSlave;

            // Set before the loop so the read below restores monitoring and skips the selection
            // dialog.
            isRestore = true;
            Dictionary<ushort, ErrorCode> failureSlave = new Dictionary<ushort, ErrorCode>();
            List<ushort> RunState = new List<ushort>();
            foreach (ushort key in selectedSlave)
            {
                Servo servo;
                // A selected key missing from ServoList is skipped, with no error recorded for it.
                if (_networkManager.ServoList.TryGetValue(key, out servo))
                {
                    foreach (byte axis in servo.AxisList)
                    {
                        // An axis in Run state is not restored and is reported instead. A slave
                        // with several running axes appears once per axis in the message; one
                        // with several failed axes appears once, with the last failure.
                        if (servo.ServoState[axis] != ServoStatus.Run)
                        {
                            ErrorCode code = servo.Restore(axis);
                            if (code != ErrorCode.Success)
                            {
                                failureSlave[key] = code;
                            }
                        }
                        else
                        {
                            RunState.Add(key);
                        }
                    }
                }
            }

            // Called with null arguments. Because isRestore is set, it reads back the slaves just
            // restored and shows no read-success message.
            tsbtnRead_Click(null, null);

            // If any servo in the whole list has isCommandError set, no restore result is shown at
            // all.
            foreach (ushort slave in _networkManager.ServoList.Keys)
            {
                if (_networkManager.ServoList[slave].isCommandError)
                {
                    return;
                }
            }

            // The flag is cleared and no result is shown.
            if (_networkManager.IsCancelAndRestore)
            {
                _networkManager.IsCancelAndRestore = false;
                return;
            }

            if (failureSlave.Count == 0 && RunState.Count == 0)
            {
                Util.ShowInfoMsg(Lang.Tr("恢复出厂设置成功！"));
            }
            else
            {
                string text = string.Empty;
                if (failureSlave.Count != 0)
                {
                    foreach (ushort key in failureSlave.Keys)
                    {
                        string name = _networkManager.ServoList[key].SlaveName;
                        ErrorCode code;
                        // This lookup always succeeds, since the keys come from failureSlave
                        // itself. Each line is the slave name followed by the translated error
                        // code.
                        if (failureSlave.TryGetValue(key, out code))
                        {
                            text = text + string.Format("{0}：{1}\r\n", name, MultiLanguage.Tr(code));
                        }
                    }
                }
                if (RunState.Count != 0)
                {
                    foreach (ushort slave in RunState)
                    {
                        string name = _networkManager.ServoList[slave].SlaveName;
                        text = text + string.Format("{0}：{1}\r\n", name, Lang.Tr("请先关闭使能，再恢复出厂设置！"));
                    }
                }
                Util.ShowInfoMsg(string.Format("{0}{1}", Lang.Tr("恢复出厂设置失败！错误信息如下\r\n"), text));
            }
        }
        
        /// <summary>
        /// 读伺服状态
        /// </summary>
        private void tmrServoState_Tick(object sender, EventArgs e)
        {
            // When the current key is not in ServoList, the label and tool states keep their last
            // values.
            if (!_networkManager.ServoList.ContainsKey(_currentKey))
            {
                return;
            }
            // Only ServoState[0] is shown, so the label reflects index 0 of the current servo.
            ServoMessage(_networkManager.ServoList[_currentKey].ServoState[0]);
            SetParamConfigVisible(_networkManager.ServoList[_currentKey].IsSerialPortOpen);
            tsbtnRead.Enabled = _networkManager.ServoList[_currentKey].IsSerialPortOpen;
        }

        /// <summary>
        /// Enables or disables every toolbar item listed here from one flag. Hiding gbxParameter
        /// also makes the tree-selection and search handlers return early.
        /// </summary>
        private void SetParamConfigVisible(bool isVisible)
        {
            tsbtnParamConfig.Enabled = isVisible;
            tsbtnTrialRun.Enabled = isVisible;
            tsbtnQuickAdjust.Enabled = isVisible;
            tsbtnOpen.Enabled = isVisible;
            tsbrnSave.Enabled = isVisible;
            tsbtnRead.Enabled = isVisible;
            tsbtnWrite.Enabled = isVisible;
            tslblSearch.Enabled = isVisible;
            tstxtSearch.Enabled = isVisible;
            tsbtnCopy.Enabled = isVisible;
            tsbtnCompare.Enabled = isVisible;
            tsbtnDownload.Enabled = isVisible;
            gbxParameter.Visible = isVisible;
            tsbtnRestore.Enabled = isVisible;
            tsbtnUpdateEeporm.Enabled = isVisible;
        }

        /// <summary>
        /// Translates a status into label text and colour: Idle and Run are green, and the fault
        /// states are red. Init, and any value not listed, leaves the label as it was.
        /// </summary>
        internal void ServoMessage(ServoStatus servoState)
        {
            switch (servoState)
            {
                case ServoStatus.Rse:
                    tslblServoState.ForeColor = Color.Red;
                    tslblServoState.Text = Lang.Tr("伺服需要重新上电");
                    break;
                case ServoStatus.Idle:
                    tslblServoState.ForeColor = Color.Green;
                    tslblServoState.Text = Lang.Tr("伺服处于bb状态");
                    break;
                case ServoStatus.Run:
                    tslblServoState.ForeColor = Color.Green;
                    tslblServoState.Text = Lang.Tr("伺服处于run状态");
                    break;
                case ServoStatus.PowerOff:
                    tslblServoState.ForeColor = Color.Red;
                    tslblServoState.Text = Lang.Tr("伺服掉电");
                    break;
                case ServoStatus.Error:
                    tslblServoState.ForeColor = Color.Red;
                    tslblServoState.Text = Lang.Tr("伺服处于报警状态");
                    break;
                case ServoStatus.UnComm:
                    tslblServoState.ForeColor = Color.Red;
                    tslblServoState.Text = Lang.Tr("伺服未连接");
                    break;
                case ServoStatus.Pot:
                    tslblServoState.ForeColor = Color.Red;
                    tslblServoState.Text = Lang.Tr("伺服处于P-OT状态");
                    break;
                case ServoStatus.Not:
                    tslblServoState.ForeColor = Color.Red;
                    tslblServoState.Text = Lang.Tr("伺服处于N-OT状态");
                    break;
                case ServoStatus.Init:
                    break;
            }
        }

        /// <summary>
        /// Polling loop that runs until the form closes. While _monitorFlag is set, ReadServoStatus
        /// is called back to back with no delay, and exceptions are ignored so polling goes on.
        /// When the flag is cleared, the loop rechecks the flags every 500 ms.
        /// </summary>
        private void ReadState(object o)
        {
            while (_threadFlag)
            {
                Thread.Sleep(500);
                while (_monitorFlag)
                {
                    try
                    {
                        _networkManager.ReadServoStatus();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        private void tsbtnUpdateEeporm_Click(object sender, EventArgs e)
        {
            // No slave is chosen when nothing is selected or when the selected node's text equals
            // the translated root label.
            if (tvwSlaveInfo.SelectedNode == null
                || tvwSlaveInfo.SelectedNode.Text.ToString() == Lang.Tr("驱动器"))
            {
                Util.ShowInfoMsg(Lang.Tr("未选择驱动器，请先选择驱动器"));
                return;
            }
            UpdateEepromForm updateFrom = new UpdateEepromForm(tvwSlaveInfo.SelectedNode.Text.ToString());
            if (updateFrom.ShowDialog() != DialogResult.OK) return;
            // Stops silently on a cancelled dialog, an empty path or a missing file.
            if (updateFrom.selectfile == "") return;
            if (!System.IO.File.Exists(updateFrom.selectfile)) return;
            byte[] writeBuffer = System.IO.File.ReadAllBytes(updateFrom.selectfile);
            if (writeBuffer == null) return;
            // The limit is 128 * 1024 = 131072 bytes. A file of exactly 131072 bytes is accepted,
            // and 131073 is rejected.
            if (writeBuffer.Length > 128 * 1024)
            {
                Util.ShowInfoMsg(Lang.Tr("bin文件过大,无法进行烧写\n"));
                return;
            }
            // The station number comes from _currentKey, which tvwSlaveInfo_AfterSelect updates,
            // while the name comes from the selected node's text.
            _networkManager.UpdateEepromInfo.Slave = _networkManager.SlaveInfoList[_currentKey].SlaveStationNo;
            _networkManager.UpdateEepromInfo.data = writeBuffer;
            _networkManager.UpdateEepromInfo.SlaveName = tvwSlaveInfo.SelectedNode.Text.ToString();
            // ProgressForm gets the slave, data and name through _networkManager.UpdateEepromInfo,
            // so all three must be set before it is created.
            ProgressForm progressForm = new ProgressForm(_networkManager, ProgressType.UpdateEeprom);
            if (progressForm.ShowDialog() == DialogResult.OK)
            {
                Util.ShowInfoMsg(Lang.Tr("更新EEPROM成功\n"));
            }
            else
            {
                Util.ShowErrMsg(Lang.Tr("更新EEPROM失败\n"));
            }
        }

        private void tvwSlaveInfo_MouseDown(object sender, MouseEventArgs e)
        {
            // A right click selects the node under the mouse and attaches the context menu, whose
            // item calls tsbtnUpdateEeporm_Click. The root label node gets no menu.
            if (e.Button == MouseButtons.Right)
            {
                Point p = new Point(e.X, e.Y);
                TreeNode selectedNode = tvwSlaveInfo.GetNodeAt(p);
                if (selectedNode != null)
                {
                    tvwSlaveInfo.SelectedNode = selectedNode;
                    if (tvwSlaveInfo.SelectedNode == null)
                        return;
                    if (tvwSlaveInfo.SelectedNode.Text.ToString() == Lang.Tr("驱动器"))
                        return;
                    selectedNode.ContextMenuStrip = contextMenuStrip2;
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Stores a drive's identity in a serializable form.
    /// </summary>
    [Serializable]
    public struct DriveInfoStruct
    {
        /// <summary>
        /// 驱动器类型
        /// </summary>
        public string ServoModel;

        public int ServoModelVal;

        /// <summary>
        /// 驱动器系列
        /// </summary>
        public int ServoSerialNum;

        /// <summary>
        /// 驱动器序列号
        /// </summary>
        public int ServoMachineNo;

        /// <summary>
        /// 固件版本
        /// </summary>
        public string FileVersion;

        /// <summary>
        /// Compares only the model value, series and machine number. ServoModel and FileVersion are
        /// ignored, so drives with different firmware still match.
        /// </summary>
        internal bool IsSame(DeviceInfo s)
        {
            return ServoModelVal == s.ServoModelVal
                   && ServoSerialNum == s.Servoseries
                   && ServoMachineNo == s.SerialNo;
        }

        /// <summary>
        /// Copies all five fields into a new DeviceInfo. Servotype and Firmversion take the two
        /// string fields that IsSame ignores.
        /// </summary>
        internal DeviceInfo GetDriveInfo()
        {
            DeviceInfo info = new DeviceInfo();
            info.Firmversion = FileVersion;
            info.Servotype = ServoModel;
            info.Servoseries = ServoSerialNum;
            info.SerialNo = ServoMachineNo;
            info.ServoModelVal = ServoModelVal;
            return info;
        }
    }

    /// <summary>
    /// Identifies a slave by station number and a servo-type flag.
    /// </summary>
    [Serializable]
    public struct SlaveInfoStruct
    {
        public ushort SlaveStationNo;
        public bool IsPeltaRoServo;

        /// <summary>
        /// Two entries match only when both the station number and the flag are equal.
        /// </summary>
        internal bool IsSame(SlaveInfoStruct s)
        {
            if (SlaveStationNo == s.SlaveStationNo
                && IsPeltaRoServo == s.IsPeltaRoServo)
            {
                return true;
            }

            return false;
        }
    }
}
