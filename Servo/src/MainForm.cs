/*
 * Main window of the servo tool: it hosts docked child forms, connects to drives over the serial
 * port, opens and saves project files and polls drive status. MainForm_Load starts ReadServoStatus
 * on the thread pool; every 500 ms, while ReadFlag is set and the port is open, it checks the
 * drive IDs and statuses and publishes them under _locker. timer1_Tick reads those results and
 * paints the status panel, enable labels and alarm button; on a read error, ID change or power-off
 * it goes offline through ChangeControlState. Connecting and opening svo or spro files can both
 * replace the static ServoProject.BackgroundProject.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using MotorSelection;
using MotorSelection.Definition.Enum;
using Servo.Communication;
using Servo.ParametersConfiguration;
using Servo.ParametersComparison;
using Servo.SerialCommunication;
using Servo.ServoAndMotorInfo;
using Servo.ServoPara;
using Servo.Tool.ElectronicGearRatio;
using Servo.VersionSwitch;
using ServoAlarm;
using ServoGainAdjustment;
using ServoGainAdjustment.AutomaticTuning;
using ServoGainAdjustment.QuickAdjusting;
using ServoMechanicalProperties;
using ServoMonitor;
using ServoMonitor.Monitor;
using ServoMonitor.FreeMonitor.FreeMonitorManager;
using ServoWaveformCurve;
using ServoWaveformCurve.CurveAcquisition;
using ServoWaveformCurve.RealtimeMonitor;

using System.Diagnostics;
using System.ComponentModel;
using System.IO;
using ServoNetworkDebug;
using ServoNetworkDebug.ParameterConfig;
using System.Linq;
using ServoTestRun;
using Utility.ServoDataStructure;
using Microsoft.Win32;
using Util = Utility.Util;
using XMLFile = Utility.XMLFile;


namespace Servo
{
    /// <summary>
    /// 主窗体
    /// </summary>
    public partial class MainForm : Form
    {

        /// <summary>
        /// Project file to open at startup. MainForm_Load opens it when it is set and exists; a set
        /// path that does not exist only produces the message about spaces.
        /// </summary>
        public static string StartFilePath;
        /// <summary>
        /// Counts clicks on the communication button. Together with _openTimes it decides whether a
        /// failed first connect resets BackgroundProject to an empty Project; tsmiClose_Click sets
        /// both counters back to 0.
        /// </summary>
        private static int _conTimes;
        /// <summary>
        /// Counts svo and spro opens. A failure on the very first open, with no connect before it,
        /// resets BackgroundProject to an empty Project.
        /// </summary>
        private static int _openTimes;
        /// <summary>
        /// Backing field of the Instance property, which builds a new MainForm whenever this is
        /// null or the old one has been disposed.
        /// </summary>
        private static MainForm _mInstance;
        /// <summary>
        /// Loaded in the constructor from picture/icon.ico under the startup folder and assigned to
        /// the form in MainForm_Load.
        /// </summary>
        public static Icon _icon;
        /// <summary>
        /// Draws the per-axis status into pnlStatus. It is initialised for the axis list in
        /// MainForm_Load and again after each connect in InitControlsAndFlags; the panel's mouse
        /// events toggle its IsTimeOut flag.
        /// </summary>
        private readonly ServoStatusManagement _servoStatusInfo = new ServoStatusManagement();//伺服状态
        /// <summary>
        /// Resolved from the parent of the startup folder, so a program started from X\bin looks
        /// for X\Update\Update.exe.
        /// </summary>
        private static readonly string SoftUpdate = $"{Path.GetDirectoryName(Application.StartupPath)}\\Update\\Update.exe";//软件升级
        /// <summary>
        /// One enable label per axis, rebuilt by InitEnableLabel. timer1_Tick and
        /// tslblEnable_DoubleClick both use a label's position in this list as the slave address of
        /// its axis.
        /// </summary>
        private List<ToolStripStatusLabel> _enableLabels;
        /// <summary>
        /// True only while ChangeLanguage is exiting for a restart; MainForm_FormClosing reads it
        /// to skip the close prompt and then clears it.
        /// </summary>
        private bool _isLangReStart;
        /// <summary>
        /// Keeps the ReadServoStatus loop alive. Set in MainForm_Load before the worker is queued
        /// and cleared in MainForm_FormClosing; the worker notices at its next wake, up to 500 ms
        /// later.
        /// </summary>
        private bool _threadFlag;
        /// <summary>
        /// Gate shared by the polling worker and timer1_Tick. The worker skips a pass while it is
        /// false, so code that talks to the drive itself clears it first and sets it again
        /// afterwards; it is only checked at the start of each pass.
        /// </summary>
        internal bool ReadFlag;
        /// <summary>
        /// Held while the worker publishes _statuses, _readStatusErr, _isIdChange and _isPowerOff,
        /// so the four are written together.
        /// </summary>
        private readonly object _locker = new object();
        /// <summary>
        /// Status per slave address from the latest poll. The worker assigns a new dictionary each
        /// pass; a connect fills it with Idle for every axis and a disconnect empties it. A slave
        /// missing from it is shown as Idle.
        /// </summary>
        private Dictionary<byte, ServoAndMotorInfo.ServoStatus> _statuses;
        /// <summary>
        /// Set by the worker when CheckServoId reports a changed drive; timer1_Tick then goes
        /// offline and asks the user to reconnect.
        /// </summary>
        private bool _isIdChange;
        /// <summary>
        /// Set by the worker when any axis reports PowerOff; timer1_Tick then goes offline without
        /// a message.
        /// </summary>
        private bool _isPowerOff;
        /// <summary>
        /// Error code of the latest poll. Anything but Success makes timer1_Tick show the
        /// translated error and go offline.
        /// </summary>
        private SerialComm.ErrorCode _readStatusErr;
        /// <summary>
        /// InitializeComponent must run before any control is touched. The NotifyManager
        /// subscriptions let other forms open a parameter file, reset the title, and stop or start
        /// status polling through this window.
        /// </summary>
        public MainForm()
        {
            _icon = new Icon(string.Format(@"{0}/picture/icon.ico", Application.StartupPath));
            InitializeComponent();
            Text = ServoConfig.ReadString(Lang.Nation, "SoftMainForm", "", ServoProject.SoftOemIniPath);
            // The help item is hidden when the configured help file does not exist, including when
            // no HelpFile entry is set and the path is just the startup folder.
            tsmiHelpFile.Visible = File.Exists(GetHelpFile());
            dockPanel1.Theme = new WeifenLuo.WinFormsUI.Docking.VS2012LightTheme();
            SystemSleepManagement.PreventSleep(true);
            NotifyManager.ChangeControlState.MouseClick += OpenParamFile;
            NotifyManager.ChangeControlState.BlankeLabel += BlankingFilepath;
            NotifyManager.ChangeControlState.CloseTimer += CloseTimer;
            NotifyManager.ChangeControlState.OpenTimer += OpenTimer;
            NotifyManager.ChangeControlState.ShowFilePath += ShowFilePath;
            _enableLabels = new List<ToolStripStatusLabel>();
            tsmiChinese.Visible = false;
        }

        /// <summary>
        /// Only forwards to base.Text; being sealed, no subclass can change what the constructor's
        /// assignment to Text does.
        /// </summary>
        public sealed override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        /// <summary>
        /// Sets up the offline state, opens StartFilePath if given, launches the updater without
        /// arguments, and only then queues the polling worker. ReadFlag is false at that point, so
        /// the worker idles until a connect sets it.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            Icon = _icon;
            Text = ServoConfig.ReadString(Lang.Nation, "SoftDescription", "", ServoProject.SoftOemIniPath);
            UpdateFileTypeRegInfo();
            _isLangReStart = false;
            tsddbNetwork.Visible = NetworkManager.IsSupportNetwork();
            

            tslblComm.Text = Lang.Tr("通信状态：离线");
            tslblComm.ForeColor = Color.Red;
            tsslblVersion.Text = $"{ServoProject.SoftCurrentVer}  {ServoProject.SoftCurrentDate}";
            // Each language item carries its culture name in Tag; tsmiLang_Click compares that Tag
            // with Lang.Nation.
            tsmiChinese.Checked = Lang.Nation == "zh-CHS";
            tsmiEnglish.Checked = Lang.Nation == "en";
            tsmiChinese.Tag = "zh-CHS";
            tsmiEnglish.Tag = "en";
            

            // Status panel is sized for the axis list before any drive is connected.
            _servoStatusInfo.Init(pnlStatus, ServoProject.GetAxisCount());

            ServoInformation.InitMotorParas();
            
            if (!string.IsNullOrEmpty(StartFilePath))
            {
                if (File.Exists(StartFilePath))
                {
                    OpenFile(StartFilePath);
                }
                else
                {
                    Util.ShowInfoMsg(Lang.Tr("需要打开的保存工程的工程名包含空格，无法打开。\r\n请重命名保存功能。"));
                }
            }
            StartUpgradeTool(string.Empty);
            _threadFlag = true;
            ReadFlag = false;
            // Worker runs on a pool thread until _threadFlag is cleared at closing.
            ThreadPool.QueueUserWorkItem(new WaitCallback(ReadServoStatus));
        }

        /// <summary>
        /// Closing is refused while any trial-run enable is on. Otherwise, after the optional
        /// prompt, polling is stopped, the parameter library archive is disposed and the serial log
        /// stream is closed.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (ServoProject.ServoEnable.ContainsValue(true))
            {
                Util.ShowInfoMsg(Lang.Tr("请先关闭试运行使能"));
                e.Cancel = true;
                return;
            }

            // The prompt is skipped for a language restart.
            if (!_isLangReStart && Util.ShowAskMsg(Lang.Tr("确定关闭软件？")) != DialogResult.OK)
            {
                e.Cancel = true;
                return;
            }

            ReadFlag = false;
            _threadFlag = false;
            _isLangReStart = false;
            ServoProject.ParaLibZip.Dispose();
            Rs232Log.CloseStream();
        }


        /// <summary>
        /// Runs every 500 ms. While online, the toolbar's test-run and download buttons are
        /// re-enabled, and if polling is active the last poll decides whether to stay online. It
        /// then copies the polled statuses into ServoProject.ServoState and ServoAlarm, which the
        /// test-run and tuning checks read.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (ServoProject.SerialPortState)
            {
                tsbtnTestRun.Enabled = true;
                tsbtnDownLoad.Enabled = true;

                if (ReadFlag)
                {
                    // Stays online only if the last poll succeeded, the drive ID did not change
                    // and no axis reported PowerOff. A power-off drops offline with no message of
                    // its own.
                    ReadFlag = _readStatusErr == SerialComm.ErrorCode.Success && !_isIdChange && !_isPowerOff;
                    if (!ReadFlag)
                    {
                        if (_readStatusErr != SerialComm.ErrorCode.Success)
                        {
                            Util.ShowErrMsg(SerialComm.Tr(_readStatusErr));
                        }
                        else if (_isIdChange)
                        {
                            Util.ShowInfoMsg(Lang.Nation == "zh-CHS" ? "当前所连伺服出现变化，请重新连接" : "The currently connected servo has changed, please reconnect");
                        }
                        ChangeControlState();
                        if (ServoInformation.SerMotInfo.Servotype != "")
                        {
                            // Same series test as the WrongSerial check in JudgeEnterAutoTuneForm,
                            // negated: the two tuning forms are disposed when the series is at
                            // least DS5 or SerialNo is not 49.
                            if (ServoInformation.SerMotInfo.Servoseries >= (int)MachineProtocol.DS5 || ServoInformation.SerMotInfo.SerialNo != 49)
                            {
                                AutotuneForm.Instance.Dispose();
                                OldAutotuneForm.Instance.Dispose();
                            }
                        }
                        // Timer stops here and restarts only through OpenTimer after a new
                        // connect.
                        timer1.Stop();
                        return;
                    }
                }
            }

            var serverList = ServoProject.GetAxisCount();
            // The worker swaps in a whole new dictionary rather than editing the old one, so this
            // pass reads the one snapshot taken here.
            var statuses = _statuses;
            serverList.ForEach(slaveAdd =>
            {
                // Slave with no polled entry counts as Idle, e.g. after a failed ID check the
                // worker publishes an empty dictionary and every axis shows Idle.
                var status = statuses.ContainsKey(slaveAdd) ? statuses[slaveAdd] : ServoAndMotorInfo.ServoStatus.Idle;
                _servoStatusInfo.ServoMessage(slaveAdd, status);
                ServoProject.ServoState[slaveAdd] = status == ServoAndMotorInfo.ServoStatus.Run;
                ServoProject.ServoAlarm[slaveAdd] = status == ServoAndMotorInfo.ServoStatus.Error;
            });
            _servoStatusInfo.RefreshStatus(serverList, pnlStatus.Width);

            // Labels are indexed by slave address, so an axis shows green while its polled status
            // is Run.
            foreach (var t in ServoProject.ServoState.Keys)
            {
                _enableLabels[t].BackColor = ServoProject.ServoState[t] ? Color.Green : SystemColors.Control;
            }
            // While any axis is in alarm the button switches between yellow and the normal colour
            // on each tick, so it blinks with a one-second cycle; with no alarm it stays normal.
            tsbtnAlarm.BackColor = ServoProject.ServoAlarm.ContainsValue(true) ? (tsbtnAlarm.BackColor == Color.Yellow ? SystemColors.Control : Color.Yellow) : SystemColors.Control;
        }
        
        #region "系统菜单"
        /// <summary>
        /// Creates a project from the series chosen in ServoSeriesForm, which leaves it in
        /// ServoProject.TempProject. Type, series, serial number and firmware of the connected
        /// drive are compared with it, falling back to BackgroundProject values where the drive
        /// info is null.
        /// </summary>
        private void tsmiNew_Click(object sender, EventArgs e)
        {
            var serieSettingForm = new ServoSeriesForm();
            if (serieSettingForm.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            ServoSeriesForm_ServoSerialOk();
            var servoType = ServoInformation.SerMotInfo.Servotype ?? ServoProject.BackgroundProject.SData.SevroSerial;
            var servoSerial = ServoInformation.SerMotInfo.Servoseries;
            var servoNo = ServoInformation.SerMotInfo.SerialNo;
            var fwVersion = ServoInformation.SerMotInfo.Firmversion ?? ServoProject.BackgroundProject.SData.FileVersion;
            Dictionary<int, List<ServoParaVal>> backDefaultDate = new Dictionary<int, List<ServoParaVal>>();
            // Any difference while online ends the connection, lists each mismatch in one message,
            // and rebuilds BackgroundProject.UgroupInfo per axis from TempProject's U parameters
            // at their default values.
            if (servoType != ServoProject.TempProject.SData.SevroSerial ||
                servoSerial != ServoProject.TempProject.SData.ServoSerialNum ||
                servoNo != ServoProject.TempProject.SData.ServoSerialNo ||
                ServoProject.TempProject.SData.FileVersion != fwVersion)
            {
                if (ServoProject.SerialPortState)
                {
                    ChangeControlState();
                    string msg = String.Empty;
                    if (servoType != ServoProject.TempProject.SData.SevroSerial ||
                        servoSerial != ServoProject.TempProject.SData.ServoSerialNum ||
                        servoNo != ServoProject.TempProject.SData.ServoSerialNo)
                    {
                        msg += string.Format("{0}{1}"
                            , Lang.Tr("本次新建工程的驱动器型号与此时连接的型号不同！"), '\n');
                    }
                    if (ServoProject.TempProject.SData.FileVersion != fwVersion)
                    {
                        msg += string.Format("{0}{1}"
                            , Lang.Tr("当前文件的固件版本与驱动器的固件版本不一致"), '\n');
                    }
                    if (msg != String.Empty)
                    {
                        Util.ShowInfoMsg(msg);
                    }
                    ServoProject.BackgroundProject.UgroupInfo.Clear();
                    var serverList = ServoProject.GetAxisCount();
                    serverList.ForEach(slaveAdd => ServoProject.BackgroundProject.UgroupInfo.Add(slaveAdd,
                    ServoProject.TempProject.AllParas.GetServoParaVal(0, 1, "U").ConvertAll(item =>
                    new ServoParaVal(item.SerialNumber, ServoProject.TempProject.AllParas.FindParam(item.SerialNumber).DefaultValue))));
                }
            }
            else if (ServoProject.SerialPortState)
            {
                // Same drive and online: the modified list is the difference between the new
                // project and the drive, and the drive's default data is kept to be put back after
                // InitCurrentAndDefault below.
                ServoProject.TempProject.ModifiedParas = ServoInformation.FindFileDifData(ServoProject.TempProject.PgroupInfo, ServoProject.TempProject.CanOpenConfigInfo, false);
                backDefaultDate = ServoProject.BackgroundProject.DefaultParmsData;
            }

            // New project replaces the current one; each axis with default data then gets its
            // P1/P3 motor parameters from it.
            ServoProject.BackgroundProject = ServoProject.TempProject;
            ServoProject.BackgroundProject.InitCurrentAndDefault();
            ServoProject.GetAxisCount().ForEach(slaveAdd =>
            {
                if (ServoProject.BackgroundProject.DefaultParmsData.ContainsKey(slaveAdd))
                {
                    ServoInformation.MotorParas_P1_P3(slaveAdd, ServoProject.BackgroundProject.AllParas, ServoProject.BackgroundProject.DefaultParmsData[slaveAdd]);
                }
            });
            // Non-empty only in the matching online case, where the defaults captured from the
            // drive replace those InitCurrentAndDefault produced.
            if (backDefaultDate.Count != 0)
                ServoProject.BackgroundProject.DefaultParmsData = backDefaultDate;
            tsslblServoType.Text = $"{Lang.Tr("驱动器型号：")}{ServoSeriesForm.DomesticConversionToOverseas(((DeviceInfo.ServoModel)ServoProject.BackgroundProject.SData.ServoSerialNum).ToString(), ServoProject.BackgroundProject.SData.SevroSerial)} ";
            tsslblFirm.Text = $"{Lang.Tr("版本：")}{ServoProject.BackgroundProject.AllParas.FileVersion}";
            // Closing before Show makes the parameter view come up again for the new project.
            ParameterForm.Instance.Close();
            ParameterForm.Instance.Show(dockPanel1, WeifenLuo.WinFormsUI.Docking.DockState.Document);
            Text = ServoConfig.ReadString(Lang.Nation, "SoftDescription", "", ServoProject.SoftOemIniPath);
            tsslblMotortype.Text = "";
        }

        /// <summary>
        /// OpenParamFile passes the string "svo" as sender, which limits the dialog to svo files;
        /// from the menu, sender is the menu item and the full filter list is offered.
        /// </summary>
        private void tsmiOpen_Click(object sender, EventArgs e)
        {
            var openFileDialog = new OpenFileDialog
            {
                Filter =  sender.ToString() == "svo"? "SVO|*.svo" : "SPRO|*.spro|SVO|*.svo|SVP|*.svp|SVM|*.svm|RSVM|*.rsvm"
            };
                
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            OpenFile(openFileDialog.FileName);
        }

        /// <summary>
        /// Saves the current project as spro through ServoDatas.SaveFile; nothing is saved while no
        /// P group is loaded. The suggested name is model_fileversion_softwareversion_timestamp.
        /// </summary>
        private void tsmiSave_Click(object sender, EventArgs e)
        {
            if (ServoProject.BackgroundProject.PgroupInfo.Count == 0)
            {
                Util.ShowInfoMsg(Lang.Tr("暂无可保存文件"));
                return;
            }
            var savefiledialog = new SaveFileDialog { Filter = "SPRO|*.spro" };
            // HH is the 24-hour clock, so 13:05:09 on a given day is stamped with 130509.
            var time = DateTime.Now.ToString("yyyyMMddHHmmss");
            savefiledialog.FileName = $"{ ServoSeriesForm.DomesticConversionToOverseas(((DeviceInfo.ServoModel)ServoProject.BackgroundProject.SData.ServoSerialNum).ToString(), ServoProject.BackgroundProject.SData.SevroSerial)}_{ServoProject.BackgroundProject.SData.FileVersion}_{ServoProject.SoftCurrentVer}_{ time}";
            if (savefiledialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Every space is removed from the file name, so "My Proj.spro" is saved as
            // "MyProj.spro"; a folder name with a space is refused below.
            string filepath = savefiledialog.FileName.Trim();
            filepath = Path.Combine(Path.GetDirectoryName(filepath), Path.GetFileName(filepath).Replace(" ", ""));
            if (filepath.Contains(" ") || filepath.Contains("    "))
            {
                Util.ShowInfoMsg(Lang.Tr("文件名或保存路径中包含空格，无法保存工程！！！"));
                return;
            }
            // An existing file at the chosen path is deleted before SaveFile writes the new one.
            if (File.Exists(filepath))
            {
                File.Delete(filepath);
            }
            // Group values are copied into SData and the axis type stored in Ver before
            // UpdateChangedPara marks the modified parameters in both the group and the CANopen
            // lists.
            ServoProject.BackgroundProject.SData.SetGroupVals(ServoProject.BackgroundProject.PgroupInfo, ServoProject.BackgroundProject.UgroupInfo, ServoProject.BackgroundProject.CanOpenConfigInfo);
            ServoProject.BackgroundProject.SData.Ver = (int)ServoProject.ServoAxisType;
            ServoInformation.UpdateChangedPara(ServoProject.BackgroundProject.ModifiedParas, ServoProject.BackgroundProject.SData.Group);
            ServoInformation.UpdateChangedPara(ServoProject.BackgroundProject.ModifiedParas, ServoProject.BackgroundProject.SData.CanOpenConfig);
            ServoProject.ServoDatas.SaveFile(filepath);
        }

        /// <summary>
        /// 保存当前工程数据
        /// </summary>
        private static void SaveCurrentPgroupdata()
        {
            // Writes an svo file with XMLFile.Write, unlike tsmiSave_Click, which writes spro
            // through ServoDatas. It is only reached from ServoSeriesForm_ServoSerialOk when there
            // are modified parameters.
            var savefiledialog = new SaveFileDialog { Filter = "SVO|*.svo" };
            var time = DateTime.Now.ToString("yyyyMMddHHmmss");
            savefiledialog.FileName = $"{ 
                ServoSeriesForm.DomesticConversionToOverseas(((DeviceInfo.ServoModel)ServoProject.BackgroundProject.SData.ServoSerialNum).ToString(), ServoProject.BackgroundProject.SData.SevroSerial)}_{
                ServoProject.BackgroundProject.SData.FileVersion}_{ServoProject.SoftCurrentVer}_{time}";
            if (savefiledialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            var filepath = savefiledialog.FileName;

            ServoProject.BackgroundProject.SData.SetGroupVals(ServoProject.BackgroundProject.PgroupInfo, ServoProject.BackgroundProject.UgroupInfo, ServoProject.BackgroundProject.CanOpenConfigInfo);
            ServoProject.BackgroundProject.SData.Ver = ServoProject.BackgroundProject.PgroupInfo.Count - 1; // one P set per axis: New/Open may have switched ServoAxisType already
            ServoInformation.UpdateChangedPara(ServoProject.BackgroundProject.ModifiedParas, ServoProject.BackgroundProject.SData.Group);
            ServoInformation.UpdateChangedPara(ServoProject.BackgroundProject.ModifiedParas, ServoProject.BackgroundProject.SData.CanOpenConfig);

            XMLFile.Write(ServoProject.BackgroundProject.SData, filepath);
        }

        /// <summary>
        /// IsOpenFile is cleared before the checks, so it is false even when the close is refused.
        /// A project with no AllParaFileName is treated as nothing loaded.
        /// </summary>
        private void tsmiClose_Click(object sender, EventArgs e)
        {
            ServoProject.IsOpenFile = false;
            if (ServoProject.ServoEnable.ContainsValue(true))
            {
                Util.ShowInfoMsg(Lang.Tr("请先关闭试运行使能"));
                return;
            }
            if (ServoProject.BackgroundProject.AllParaFileName == null)
            {
                return;
            }
            // Closing a project also ends the connection: after the save prompt ChangeControlState
            // runs, then the curve form and project data are reset and the drive labels cleared.
            ServoSeriesForm_ServoSerialOk();
            ChangeControlState();
            CurveCollection.Instance.Dispose();
            ServoProject.BackgroundProject = new Project();
            Compare.ProPara = new SaveSevroPgroupData();
            Text = ServoConfig.ReadString(Lang.Nation, "SoftDescription", "", ServoProject.SoftOemIniPath);
            tsslblServoType.Text = "";
            tsslblMotortype.Text = "";
            tsslblFirm.Text = "";

            _openTimes = 0;
            _conTimes = 0;
        }

        private void tsmiExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void tsmiEGearRatio_Click(object sender, EventArgs e)
        {
            var egearRatio = new ElectronicGearRatio();
            egearRatio.ShowDialog();
        }

        private void tsmiCalc_Click(object sender, EventArgs e)
        {
            Process.Start("calc.exe");
        }

        private void tsmiMotorSelected_Click(object sender, EventArgs e)
        {
            MotorSelectionForm.GetInstance(MotorSelectionToolType.WithoutSaveButton).Show();
        }

        private void tsmiHelp_DropDownOpening(object sender, EventArgs e)
        {

        }

        private void tsmiHelpFile_Click(object sender, EventArgs e)
        {
           Process.Start(GetHelpFile());
        }

        private void tsmiVersion_Click(object sender, EventArgs e)
        {
            using (var version = new AboutInfoFrom())
            {
                version.ShowDialog();
            }
        }

        private void tsmiSoftUpdate_Click(object sender, EventArgs e)
        {
            // Updater is started with "--ui" here, whereas MainForm_Load starts it with no
            // argument.
            StartUpgradeTool("--ui");
        }

        private void tsmiLang_Click(object sender, EventArgs e)
        {
            // Tag holds the culture name set in MainForm_Load; picking the current language does
            // nothing.
            var lang = (string)((ToolStripMenuItem)sender).Tag;
            if (Lang.Nation == lang)
            {
                return;
            }
            ChangeLanguage(lang);
        }

        /// <summary>
        /// Cancel writes nothing. Any other answer writes the language to the setup ini; only Yes
        /// also restarts now. _isLangReStart is set before Application.Exit so the closing prompt
        /// is skipped, then a new process of this assembly is started.
        /// </summary>
        private void ChangeLanguage(string lang)
        {
            var result = Util.ShowPromptCancelMsg(Lang.Tr("设置成功，下次启动时生效。是否马上重启软件？"));
            if (result == DialogResult.Cancel)
            {
                return;
            }
            ServoConfig.WriteString("General", "language", lang, ServoProject.SoftSetupIniPath);
            if (result != DialogResult.Yes)
            {
                return;
            }
            _isLangReStart = true;
            Application.Exit();
            Process.Start(System.Reflection.Assembly.GetExecutingAssembly().Location);
        }
        #endregion
        #region "Toolstrip"

        /// <summary>
        /// Connects to the drive and reads a full project from it. A null sender, used by
        /// tslblComm_DoubleClick, skips the settings dialog and proceeds as if OK. Polling is
        /// stopped first so the reads here do not overlap the worker.
        /// </summary>
        private void tsbtnComm_Click(object sender, EventArgs e)
        {
            _conTimes++;
            var backProject = new Project();
            // With no P group loaded, the new empty project is installed at once, so later code
            // never sees an older empty project.
            if (ServoProject.BackgroundProject.PgroupInfo.Count == 0)
            {
                ServoProject.BackgroundProject = backProject;
            }
            var serialConfigForm = new ServoCommunication(ServoProject.SpConfig);
            // Remembered so that cancelling an already open connection restarts the polling that
            // was stopped below.
            var timerWasEnabled = timer1.Enabled;
            ServoProject.TmpAxisType = ServoProject.ServoAxisType;
            ReadFlag = false;
            NotifyManager.ChangeControlState.Close_Timer(null, null);
            DialogResult dialogResult = sender == null ? DialogResult.OK : serialConfigForm.ShowDialog();

            if (dialogResult == DialogResult.OK)
            {
                ServoProject.TmpAxisType = ServoProject.ServoAxisType;
                ServoProject.ServoDatas = new ServoDatas();
                // Retry count for the long read that follows; ChangeControlState sets the same
                // value.
                SerialComm.RetryNum = 3;
                try
                {
                    ServoProject.InitServoId();
                    ServoSeriesForm_ServoSerialOk();
                    ServoProject.InitServoState();
                    ServoProject.BackgroundProject = backProject;
                    Cursor = Cursors.WaitCursor;

                    var serieNum = ServoInformation.SerMotInfo.Servoseries;
                    var ver = ServoInformation.SerMotInfo.Firmversion;
                    // For the listed series the last firmware character is replaced by 0, so
                    // "3761" is read as "3760"; a version already ending in 0 is left alone.
                    if (ver != ver.Substring(0, 3) + "0")
                    {
                        if (DeviceInfo.IsDS5C2ofTheSameKind(serieNum) || serieNum == 61)
                        {
                            ServoInformation.SerMotInfo.Firmversion = ver.Substring(0, 3) + "0";
                        }
                    }
                    backProject.InitServoParameter(ServoInformation.SerMotInfo.Servoseries, ServoInformation.SerMotInfo.SerialNo, ServoInformation.SerMotInfo.Servotype, ServoInformation.SerMotInfo.Firmversion);

                    // Extra tuning data is read when a model is named, the series is at least DS5
                    // or SerialNo is above 49, and the firmware is not after 365C.
                    var jumpVersion = ServoInformation.SerMotInfo.Servotype != "" && (ServoInformation.SerMotInfo.Servoseries >= (int)MachineProtocol.DS5 || ServoInformation.SerMotInfo.SerialNo > 49) && !ServoInformation.VersionAfter365C();
                    var serverList = ServoProject.GetAxisCount();
                    DataReadProgress.Value = 0;
                    // Progress maximum is one step per parameter per axis plus 61 per axis when
                    // tuning data is read; for example 500 parameters on 2 axes with tuning gives
                    // (500 + 61) * 2 = 1122.
                    DataReadProgress.Maximum = (ServoProject.BackgroundProject.AllParas.ParamCount + (jumpVersion ? 61 : 0)) * serverList.Count;
                    DataReadProgress.Visible = true;
                    // P group, U group, tuning data and PDO configuration are read in that order,
                    // each reporting progress through ProgressBarNotify; every axis is then told
                    // to stop its enable.
                    backProject.PgroupInfo = ServoInformation.GroupData(serverList, "P", new Action<int>(ProgressBarNotify));
                    backProject.UgroupInfo = ServoInformation.GroupData(serverList, "U", new Action<int>(ProgressBarNotify));
                    if (jumpVersion)
                    {
                        TurningData.ReadParaTune(serverList, new Action<int>(ProgressBarNotify));
                    }
                    backProject.CanOpenConfigInfo = ServoInformation.GetPdoConfig(serverList, new Action<int>(ProgressBarNotify));
                    serverList.ForEach(ServoInformation.StopEnable);
                    backProject.SData.Init(ServoInformation.SerMotInfo);
                    backProject.SData.Ver = (int)ServoProject.ServoAxisType;
                    ServoProject.IsOpenFile = false;

                    // InitControlsAndFlags marks the port online and closes every other open form
                    // before the parameter view is shown again.
                    InitControlsAndFlags();
                    ServoInformation.ServoDataProcessing(ServoProject.BackgroundProject);
                    ParameterForm.Instance.Show(dockPanel1, WeifenLuo.WinFormsUI.Docking.DockState.Document);
                    DataReadProgress.Value = DataReadProgress.Maximum;
                    DataReadProgress.Visible = false;
                    _readStatusErr = SerialComm.ErrorCode.Success;
                    _isIdChange = false;
                    _isPowerOff = false;

                    // Every axis starts as Idle so the first ticks before a poll finishes show
                    // Idle rather than nothing.
                    _statuses = new Dictionary<byte, ServoStatus>();
                    serverList.ForEach(slaveAdd => _statuses.Add(slaveAdd, ServoStatus.Idle));

                    // Polling and the timer are started only after all reads have finished.
                    ReadFlag = true;
                    NotifyManager.ChangeControlState.Open_Timer(null, null);
                }
                catch (Exception ex)
                {
                    Cursor = Cursors.Arrow;
                    DataReadProgress.Value = 100;
                    DataReadProgress.Visible = false;
                    // Missing configuration is recognised by its translated message text and only
                    // reported. Any other error is rethrown after resetting the project when this
                    // is the first connect and no file was opened before.
                    if (ex.Message == Lang.Tr("没有找到该机型的配置文件！"))
                    {
                        Util.ShowErrMsg(Lang.Tr("没有找到该机型的配置文件！"));
                    }
                    else
                    {
                        DataReadProgress.Visible = false;
                        if (_conTimes == 1 && _openTimes < 1)
                        {
                            ServoProject.BackgroundProject = new Project();
                        }
                        throw;
                    }
                }
            }
            else
            {
                // Cancel while offline, or No, restores the axis type, runs ChangeControlState and
                // leaves polling stopped.
                if (dialogResult == DialogResult.Cancel && !ServoProject.SerialPortState)
                {
                    ServoProject.ServoAxisType = ServoProject.TmpAxisType;
                    ChangeControlState();
                    return;
                }
                else if (dialogResult == DialogResult.No)
                {
                    ServoProject.ServoAxisType = ServoProject.TmpAxisType;
                    ChangeControlState();
                    return;
                }
                // Any other non-OK answer, such as Cancel while online, keeps the connection and
                // restarts polling if it ran before the dialog.
                if (timerWasEnabled)
                {
                    ReadFlag = true;
                    NotifyManager.ChangeControlState.Open_Timer(null, null);
                }
                ServoProject.ServoAxisType = ServoProject.TmpAxisType;
            }
        }

        /// <summary>
        /// 读取按钮
        /// </summary>
        private void tsbtnParameter_Click(object sender, EventArgs e)
        {
            // While quick adjusting is open the parameter view is shown disabled.
            if (QuickAdjustingForm.Instance.Created)
            {
                ParameterForm.Instance.Enabled = false;
            }
            ParameterForm.Instance.Show(dockPanel1, WeifenLuo.WinFormsUI.Docking.DockState.Document);
        }

        private void tsmiCurve_Click(object sender, EventArgs e)
        {
            try
            {
                if (QuickAdjustingForm.Instance.Created)
                {
                    Util.ShowInfoMsg(Lang.Tr("请先关闭快速调整！"));
                    return;
                }
                CurveCollection.Instance.Show(dockPanel1, WeifenLuo.WinFormsUI.Docking.DockState.Document);
                CurveCollection.Instance.RefreshForm();
            }
            catch (Exception ex)
            {
                Util.ShowErrMsg(ex.Message);
            }
        }
        /// <summary>
        /// Real-time monitoring is refused while quick adjusting, the monitor or the free monitor
        /// is open. If the baud check fails the curve form is re-enabled and nothing opens.
        /// </summary>
        private void tsmiRealTime_Click(object sender, EventArgs e)
        {
            if (QuickAdjustingForm.Instance.Created)
            {
                Util.ShowInfoMsg(Lang.Tr("请先关闭快速调整！"));
                return;
            }
            if (ServoMonitorForm.Instance.Created)
            {
                Util.ShowInfoMsg(Lang.Tr("监视器打开时，实时监控数据失真。") + "\r\n" + Lang.Tr("请关闭监视器。"));
                return;
            }
            if (FreeMonitor.Instance.Created)
            {
                Util.ShowInfoMsg(Lang.Tr("自由监控打开时，实时监控数据失真") + "\r\n" + Lang.Tr("请关闭自由监控监视。"));
                return;
            }

            if (!RtMonitor.CheckBaudRate())
            {
                CurveCollection.Instance.Enabled = true;
                return;
            }

            string msg;
            Dictionary<int, List<ServoParaVal>> speedPara = new Dictionary<int, List<ServoParaVal>>();
            // On an online multi-axis drive the current baud settings are read, the monitor's
            // settings are written with polling paused, and once Show returns the values read
            // before are written back.
            if (ServoProject.SerialPortState && ServoInformation.SerMotInfo.IsMultiAxisModel())
            {
                speedPara = ServoInformation.GetBaudRateConfig();
                ReadFlag = false;
                ServoInformation.WriteData(ServoInformation.SetBaudRateConfig(), out msg);
                ReadFlag = true;
            }
            CurveCollection.Instance.Enabled = false;
            RealTimeMonitor.Instance.Show(dockPanel1, WeifenLuo.WinFormsUI.Docking.DockState.Document);
            if (ServoProject.SerialPortState && speedPara.Count != 0)
            {
                ReadFlag = false;
                ServoInformation.WriteData(speedPara, out msg);
                ReadFlag = true;
            }
            CurveCollection.Instance.Enabled = true;
        }

        /// <summary>
        /// Chooses the tuning form by firmware band: before 360A the old form, from 360A on the new
        /// one. Offline, JudgeEnterAutoTuneForm returns Success361BAfter, so the new form opens
        /// without any check.
        /// </summary>
        private void tsmiGainAdjust_Click(object sender, EventArgs e)
        {
            switch (JudgeEnterAutoTuneForm())
            {
                case ReturnCode.WrongSerial:
                    Util.ShowInfoMsg(Lang.Tr("该系列机型不支持自整定功能！"));
                    break;
                case ReturnCode.SvoOn:
                    Util.ShowInfoMsg(Lang.Tr("请先关闭使能！"));
                    break;
                case ReturnCode.Alarm:
                    Util.ShowInfoMsg(Lang.Tr("请先清除报警！"));
                    break;
                case ReturnCode.OpenQuickAdjust:
                    Util.ShowInfoMsg(Lang.Tr("请先关闭快速调整！"));
                    break;
                case ReturnCode.Success360ABefore:
                    Cursor = Cursors.WaitCursor;
                    OldAutotuneForm.Instance.ShowDialog();
                    Cursor = Cursors.Arrow;
                    break;
                case ReturnCode.Success360AAfter:
                case ReturnCode.Success361BAfter:
                    Cursor = Cursors.WaitCursor;
                    AutotuneForm.Instance.ShowDialog();
                    Cursor = Cursors.Arrow;
                    break;
            }
        }

        /// <summary>
        /// Quick adjusting is refused while either monitor is open. P2-01.0 is read on every axis
        /// when online; if any axis reads 1, the user must agree to write 0 to all axes or the
        /// function is left.
        /// </summary>
        private void tsmiQuickAdjust_Click(object sender, EventArgs e)
        {
            if (FreeMonitor.Instance.Created)
            {
                Util.ShowInfoMsg(Lang.Tr("请关闭自由监控监视"));
                return;
            }
            if (ServoMonitorForm.Instance.Created)
            {
                Util.ShowInfoMsg(Lang.Tr("请关闭监视器。"));
                return;
            }
            var servoPara = new List<ServoParaVal>();
            ServoProject.GetAxisCount().ForEach(slaveAdd =>
            {
                // This return only skips the current axis, so offline the list stays empty and no
                // prompt appears.
                if (!ServoProject.SerialPortState)
                {
                    return;
                }
                servoPara.Add(ServoPara.ServoComm.Read(slaveAdd, new ServoParaVal(@"P2-01.0", 0)));
            });
            if (servoPara.Exists(o => o.Value == 1))
            {
                if (Util.ShowAskMsg(Lang.Tr("当前为自适应模式，点击确认将自动") + "\r\n" + Lang.Tr("修改为自整定模式（驱动器需要重新") + "\r\n" + Lang.Tr("上电），点击取消将退出该功能。")) != DialogResult.OK)
                    return;
                ServoProject.GetAxisCount().ForEach(slaveAdd =>
                {
                    if (!ServoProject.SerialPortState)
                    {
                        return;
                    }
                    ServoPara.ServoComm.Write(slaveAdd, new ServoParaVal(@"P2-01.0", 0));
                });
            }
            // Parameter, curve and mechanical forms are disabled while the quick-adjust window is
            // shown.
            ParameterForm.Instance.Enabled = false;
            CurveCollection.Instance.Enabled = false;
            MechanicalPropertyForm.Instance.Enabled = false;
            QuickAdjustingForm.Instance.Show();
        }
        /// <summary>
        /// Only Success361BAfter opens the mechanical form, so firmware below 361B gets the version
        /// message; offline the check returns Success361BAfter and the form opens.
        /// </summary>
        private void tsbtnMech_Click(object sender, EventArgs e)
        {
            switch (JudgeEnterAutoTuneForm())
            {
                case ReturnCode.WrongSerial:
                    Util.ShowInfoMsg(Lang.Tr("该系列机型不支持机械特性功能！"));
                    break;
                case ReturnCode.SvoOn:
                    Util.ShowInfoMsg(Lang.Tr("请先关闭使能！"));
                    break;
                case ReturnCode.Alarm:
                    Util.ShowInfoMsg(Lang.Tr("请先清除报警！"));
                    break;
                case ReturnCode.OpenQuickAdjust:
                    Util.ShowInfoMsg(Lang.Tr("请先关闭快速调整！"));
                    break;
                case ReturnCode.Success361BAfter:
                    MechanicalPropertyForm.Instance.Show(dockPanel1, WeifenLuo.WinFormsUI.Docking.DockState.Document);
                    break;
                default:
                    Util.ShowInfoMsg(Lang.Tr("机械特性功能只支持固件版本361B及之后的版本！"));
                    break;
            }
        }

        private void tsbtnCompare_Click(object sender, EventArgs e)
        {

            // Setting TopMost on and off again brings the comparison window to the front without
            // leaving it above other windows.
            ParaComparison.Instance.Show();
            ParaComparison.Instance.TopMost = true;
            ParaComparison.Instance.TopMost = false;
        }

        private void tsbtnDownLoad_Click(object sender, EventArgs e)
        {
            var openFileDialog = new OpenFileDialog { Filter = "SVO|*.svo" };
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Silent mode checks the svo file against the drive and then writes it to the drive
            // with a progress window instead of opening it for editing.
            OpenFileSvo(openFileDialog.FileName, true);
        }

        private void tsbtnTestRun_Click(object sender, EventArgs e)
        {
            // ServoState and ServoAlarm come from the last status poll in timer1_Tick.
            if (ServoProject.ServoState.ContainsValue(true))
            {
                Util.ShowInfoMsg(Lang.Tr("请先关闭外部使能"));
                return;
            }
            if (ServoProject.ServoAlarm.ContainsValue(true))
            {
                Util.ShowInfoMsg(Lang.Tr("请先清除报警"));
                return;
            }
            if (QuickAdjustingForm.Instance.Created)
            {
                Util.ShowInfoMsg(Lang.Tr("请先关闭快速调整！"));
                return;
            }
            TestRunForm.Instance.ShowDialog();
        }

        private void tsbtnMonitor_Click(object sender, EventArgs e)
        {
            // Monitor and free monitor exclude each other; each is docked on the right.
            if (FreeMonitor.Instance.Created)
            {
                Util.ShowInfoMsg(Lang.Tr("请关闭自由监控监视"));
                return;
            }
            ServoMonitorForm.Instance.Show(dockPanel1, WeifenLuo.WinFormsUI.Docking.DockState.DockRight);
        }

        private void tsmiFreeMonitor_Click(object sender, EventArgs e)
        {
            if (ServoMonitorForm.Instance.Created)
            {
                Util.ShowInfoMsg(Lang.Tr("请关闭监视器。"));
                return;
            }
            FreeMonitor.Instance.Show(dockPanel1, WeifenLuo.WinFormsUI.Docking.DockState.DockRight);
        }

        private void tsbtnAlarm_Click(object sender, EventArgs e)
        {
            AlarmForm.Instance.Show(dockPanel1, WeifenLuo.WinFormsUI.Docking.DockState.DockRight);
        }

        #endregion
        #region "StatusStrip"

        /// <summary>
        /// Double-click toggles the connection. Online, it refuses while any trial-run enable is
        /// on, otherwise stops polling and goes offline.
        /// </summary>
        private void tslblComm_DoubleClick(object sender, EventArgs e)
        {
            if (ServoProject.SerialPortState)
            {
                if (ServoProject.ServoEnable.ContainsValue(true))
                {
                    Util.ShowInfoMsg(Lang.Tr("请先关闭试运行使能"));
                    return;
                }
                ReadFlag = false;
                timer1.Stop();
                ChangeControlState();
            }
            else
            {

                try
                {
                    // Offline, the port is reopened from the saved settings, device info is read
                    // from the first axis and motor info from all, and tsbtnComm_Click runs
                    // without its dialog. Any exception, including one rethrown from that connect,
                    // is discarded and the label stays offline.
                    ServoProject.SpConfig.InitSerialPort(ServoProject.SerialPort, 200);
                    SerialComm.Init(ServoProject.SerialPort);
                    ServoProject.SpConfig.WriteXml();

                    ServoInformation.ReadDeviceInfo(ServoProject.GetAxisCount()[0]);
                    ServoInformation.ReadMotorInfo(ServoProject.GetAxisCount(),
                        (short)ServoInformation.SerMotInfo.Servoseries,
                        (short)ServoInformation.SerMotInfo.SerialNo);
                    tsbtnComm_Click(null, null);
                }
                catch
                {
                }
            }
        }

        private void tslblComm_MouseHover(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void tslblComm_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Arrow;
        }


        /// <summary>
        /// Toggles the enable of one axis, whose slave address is the label's index in
        /// _enableLabels. Nothing happens offline, during a trial-run enable, or unless P0-03 on
        /// that axis reads 2.
        /// </summary>
        private void tslblEnable_DoubleClick(object sender, EventArgs e)
        {
            var tslbl = (ToolStripStatusLabel)sender;
            var index = _enableLabels.IndexOf(tslbl);
            if (index == -1)
            {
                return;
            }
            if (ServoProject.ServoEnable.ContainsValue(true))
            {
                Util.ShowInfoMsg(Lang.Tr("请先关闭试运行使能"));
                return;
            }
            if (!ServoProject.SerialPortState)
            {
                return;
            }
            if (ServoPara.ServoComm.Read((byte)index, new ServoParaVal(@"P0-03", 0)).Value != 2)
            {
                return;
            }
            // Word 8453 is read; 1 means enabled, so 0 is written and the label returns to normal,
            // while any other value writes 1 and turns the label green.
            var read = new short[1];
            SerialComm.ReadWords((byte)index, 8453, read, null);
            var enable = read[0] == 1;
            SerialComm.WriteWords((byte)index, 8453, enable ? new short[] { 0 } : new short[] { 1 });
            tslbl.BackColor = enable ? SystemColors.Control : Color.Green;
        }

        private void tslblEnable_MouseHover(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void tslblEnable_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Arrow;
        }

        #endregion

        /// <summary>
        /// 其他伺服机型切换前保存当前工程文件
        /// </summary>
        private void ServoSeriesForm_ServoSerialOk()
        {
            // Offers to save only when the project has modified parameters. The parameter view is
            // then closed and pending window messages processed before returning, since callers
            // reopen it afterwards.
            if (ServoProject.BackgroundProject.ModifiedParas.Count != 0 && Util.ShowAskMsg(Lang.Tr("是否保存当前参数？")) == DialogResult.OK)
            {
                SaveCurrentPgroupdata();
            }
            ParameterForm.Instance.Close();
            Application.DoEvents();
        }

        #region "Other Function"

        /// <summary>
        /// 关闭伺服状态读取定时器计数器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimeOutScroll(object sender, EventArgs e)
        {
            // Set while the pointer is over pnlStatus; RestartScroll clears it when the pointer
            // leaves.
            _servoStatusInfo.IsTimeOut = true;
        }

        /// <summary>
        /// 启动伺服状态读取定时器计数器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RestartScroll(object sender, EventArgs e)
        {
            _servoStatusInfo.IsTimeOut = false;
        }

        /// <summary>
        /// File type is the text after the last dot, compared case-sensitively, so "A.SPRO" matches
        /// no case and only the title and IsOpenFile change.
        /// </summary>
        private void OpenFile(string filepath)
        {
            var filetype = filepath.Substring(filepath.LastIndexOf(".", StringComparison.Ordinal) + 1);
            ServoProject.IsOpenFile = true;
            ShowFilePath(filepath);
            Cursor = Cursors.WaitCursor;
            switch (filetype)
            {
                case "svp":
                    OpenFileSvp(filepath);
                    break;
                case "svo":
                    OpenFileSvo(filepath, false);
                    break;
                case "svm":
                    OpenFileSvm(filepath);
                    break;
                case "rsvm":
                    OpenFileRsvm(filepath);
                    break;
                case "spro":
                    OpenFilePro(filepath, false);
                    break;
            }
            Cursor = Cursors.Arrow;
        }
        /// <summary>
        /// Any non-null sender is replaced by "svo" so tsmiOpen_Click offers svo files only.
        /// </summary>
        private void OpenParamFile(object sender, EventArgs e)
        {
            if (sender == null)
                return;
            sender = "svo";
            tsmiOpen_Click(sender, e);
        }

        /// <summary>
        /// Mechanical sample data is loaded into ServoDatas and the mechanical form disposed and
        /// shown again; when MechUtility.OpenFile fails nothing else changes.
        /// </summary>
        public void OpenFileSvp(string filepath)
        {
            ServoProject.IsOpenFile = true;
            MechSampData mechData;
            int dotVer;
            if (MechUtility.OpenFile(filepath, out mechData, out dotVer))
            {
                ServoProject.ServoDatas.MechanicalSampData = mechData;
                MechanicalPropertyForm.Instance.Dispose();
                MechanicalPropertyForm.Instance.Show(dockPanel1, WeifenLuo.WinFormsUI.Docking.DockState.Document);
            }
        }
        /// <summary>
        /// 打开文件svo并进行比较
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="isSilent"></param>
        private void OpenFileSvo(string filepath, bool isSilent)
        {
            // Builds a project from a zipped svo file. If no P group is loaded, the new empty
            // project is installed first.
            ServoProject.IsOpenFile = true;
            _openTimes++;
            var altedProject = new Project();
            if (ServoProject.BackgroundProject.PgroupInfo.Count == 0)
            {
                ServoProject.BackgroundProject = altedProject;
            }
            object pgroupDate = new SaveSevroPgroupData();
            // A file that does not deserialize as SaveSevroPgroupData leaves savedData null and is
            // refused.
            XMLFile.ReadZip(ref pgroupDate, filepath);
            var savedData = pgroupDate as SaveSevroPgroupData;
            if (savedData == null)
            {
                Util.ShowInfoMsg(Lang.Tr("当前软件伺服类型无法打开该文件"));
                ClearFilePath();
                return;
            }
            altedProject.SData = savedData;
            altedProject.PgroupInfo = altedProject.SData.GetGroupVals();
            altedProject.UgroupInfo = altedProject.SData.GetUGroupVals();
            altedProject.CanOpenConfigInfo = altedProject.SData.GetCanOpenValues();
            try
            {
                // When the check passes, the axis type stored in the file's Ver is applied and the
                // parameter view reopened. Errors are shown, not rethrown, and reset the project
                // only on a first open with no connect before it.
                if (CheckOpenServoFile(altedProject, filepath, isSilent))
                {
                    ServoProject.ServoAxisType = (AxisType)altedProject.SData.Ver;
                    ParameterForm.Instance.Close();
                    ParameterForm.Instance.Show(dockPanel1, WeifenLuo.WinFormsUI.Docking.DockState.Document);
                }
            }
            catch (Exception ex)
            {
                Util.ShowErrMsg(ex.Message);
                if (_openTimes == 1 && _conTimes < 1)
                {
                    ServoProject.BackgroundProject = new Project();
                }
            }
            finally
            {
                // Progress window is only shown in silent mode, so it is only closed then.
                if (isSilent)
                {
                    ProgressBarForm.Instance.Close();
                }
            }

        }

        /// <summary>
        /// Loads waveform sampling data from a plain XML svm file; a file that does not read as
        /// SampConfigAndData is ignored without a message.
        /// </summary>
        public void OpenFileSvm(string filepath)
        {
            ServoProject.IsOpenFile = true;
            object fileData = new SampConfigAndData();
            XMLFile.Read(ref fileData, filepath);
            var sampData = fileData as SampConfigAndData;
            if (sampData == null)
            {
                return;
            }
            // Files without station numbers get four lists with a 0 for every channel entry, e.g.
            // ChannelConfig[0] with 3 entries gives StationNo[0] = {0, 0, 0}. At least four
            // ChannelConfig lists are needed here.
            if (sampData.StationNo == null || sampData.StationNo.Count == 0)
            {
                sampData.StationNo = new List<List<short>>();

                for (int i = 0; i < 4; i++)
                {
                    sampData.StationNo.Add(new List<short>());
                    for (var j = 0; j < sampData.ChannelConfig[i].Count; j++)
                    {
                        sampData.StationNo[i].Add(0);
                    }
                }
            }

            // Curve form is closed, disposed and shown again so it starts from the loaded data.
            ServoProject.ServoDatas.SampData = sampData;
            CurveCollection.Instance.Close();
            CurveCollection.Instance.Dispose();
            CurveCollection.Instance.Show(dockPanel1, WeifenLuo.WinFormsUI.Docking.DockState.Document);
            CurveCollection.Instance.RefreshForm();
        }

        /// <summary>
        /// Only the first saved sample set of the rsvm file is shown. The monitor opens only when
        /// the baud check passes, and any error reading the file is shown with an open-error
        /// prefix.
        /// </summary>
        public void OpenFileRsvm(string filepath)
        {
            ServoProject.IsOpenFile = true;
            var realTimeData = new RealTimeDataSave();
            try
            {
                realTimeData.ReadSampleData(filepath);
                if (RtMonitor.CheckBaudRate())
                {
                    CurveCollection.Instance.Enabled = false;
                    RealTimeMonitor.Instance.IsOpenFile = true;
                    RealTimeMonitor.Instance.Datas = realTimeData.saveSampData[0];
                    RealTimeMonitor.Instance.FilePath = filepath;
                    RealTimeMonitor.Instance.Show(dockPanel1, WeifenLuo.WinFormsUI.Docking.DockState.Document);
                }
                CurveCollection.Instance.Enabled = true;
            }
            catch (Exception ex)
            {
                Util.ShowErrMsg(Lang.Tr("打开文件出错：") + ex.Message);
            }
        }

        /// <summary>
        /// Like OpenFileSvo but for spro files, which also hold mechanical and curve data. The axis
        /// type and ServoDatas are taken from the file before the check runs.
        /// </summary>
        private void OpenFilePro(string filepath, bool isSilent)
        {
            ServoProject.IsOpenFile = true;
            _openTimes++;
            var altedProject = new Project();
            if (ServoProject.BackgroundProject.PgroupInfo.Count == 0)
            {
                ServoProject.BackgroundProject = altedProject;
            }
            var servoData = new ServoDatas();

            if (!servoData.OpenFile(filepath))
            {
                Util.ShowErrMsg(Lang.Tr("文件被损坏，无法打开。"));
                ClearFilePath();
                return;
            }
            ServoProject.ServoAxisType = (AxisType)servoData.Ver;
            ServoProject.ServoDatas = servoData;
            altedProject.SData = servoData.PgroupData;

            altedProject.PgroupInfo = servoData.PgroupData.GetGroupVals();
            altedProject.UgroupInfo = servoData.PgroupData.GetUGroupVals();
            altedProject.CanOpenConfigInfo = servoData.PgroupData.GetCanOpenValues();
            try
            {
                if (CheckOpenServoFile(altedProject, filepath, isSilent))
                {
                    ParameterForm.Instance.Close();
                    MechanicalPropertyForm.Instance.Close();
                    CurveCollection.Instance.Close();
                    ParameterForm.Instance.Show(dockPanel1, WeifenLuo.WinFormsUI.Docking.DockState.Document);
                    // Mechanical form reopens only when there is data and every entry has at least
                    // one sample channel; the curve form only when sample data exists.
                    if (ServoProject.ServoDatas.MechanicalSampData.MechDatas != null && ServoProject.ServoDatas.MechanicalSampData.MechDatas.Count > 0)
                    {
                        if (ServoProject.ServoDatas.MechanicalSampData.MechDatas.TrueForAll(o => o.SampleChannel.Count != 0))
                        {
                            MechanicalPropertyForm.Instance.Show(dockPanel1, WeifenLuo.WinFormsUI.Docking.DockState.Document);
                        }
                    }
                    if (ServoProject.ServoDatas.SampData.SampData.Count != 0)
                    {
                        CurveCollection.Instance.Show(dockPanel1, WeifenLuo.WinFormsUI.Docking.DockState.Document);
                        CurveCollection.Instance.RefreshForm();
                    }
                }
            }
            catch (Exception)
            {
                // Unlike OpenFileSvo, errors are rethrown after resetting the project on a first
                // open with no connect before it.
                if (_openTimes == 1 && _conTimes < 1)
                {
                    ServoProject.BackgroundProject = new Project();
                }
                throw;
            }
            finally
            {
                if (isSilent)
                {
                    ProgressBarForm.Instance.Close();
                }
            }
        }
        /// <summary>
        /// 检查打开的文件
        /// </summary>
        /// <param name="project"></param>
        /// <param name="filepath"></param>
        /// <param name="isSilent"></param>
        /// <returns></returns>
        private bool CheckOpenServoFile(Project project, string filepath, bool isSilent)
        {
            if (isSilent)
            {
                ProgressBarForm.Instance.Show();
            }
            Application.DoEvents();
            var checkPassed = CheckOpenServoFile(project, filepath, isSilent, new Utility.Action<string, int>((des, val) =>
            {
                ProgressBarForm.Instance.SetDexAndProgressBar(des, val);
                Application.DoEvents();
            }));
            if (isSilent && checkPassed)
            {
                ProgressBarForm.Instance.SetDexAndProgressBar(Lang.Tr("参数文件下载中"), 80);
                WritePrompt.Instance.InitForm();
                WritePrompt.Instance.WriteData();
                ProgressBarForm.Instance.SetDexAndProgressBar(Lang.Tr("参数文件下载完成"), 100);
            }
            return checkPassed;
        }
        /// <summary>
        /// 打开文件
        /// </summary>
        /// <param name="project">临时工程，用来保存当前正在打开的工程信息</param>
        /// <param name="filepath">文件路径</param>
        /// <param name="isSilent">false:打开文件；true:直接下载文件</param>
        /// <param name="action">显示下载进度信息</param>
        private bool CheckOpenServoFile(Project project, string filepath, bool isSilent, Utility.Action<string, int> action)
        {
            if (isSilent && action != null)
            {
                action.Invoke(Lang.Tr("初始化下载所需信息"), 10);
            }
            if (project.SData.SevroSerial == "DS5K-411P0-PTA")
            {
                project.SData.SevroSerial = "DS5K1-411P0-PTA";
            }
            if (project.SData.SevroSerial == "DS5K-415P0-PTA")
            {
                project.SData.SevroSerial = "DS5K1-415P0-PTA";
            }
            project.InitServoParameter(project.SData.ServoSerialNum, project.SData.ServoSerialNo, project.SData.SevroSerial, project.SData.FileVersion);
            // Only an interactive open offers to save the current parameters and closes the
            // parameter view.
            if (!isSilent)
            {
                ServoSeriesForm_ServoSerialOk();
            }
            if (isSilent && action != null)
            {
                action.Invoke(Lang.Tr("机型检查中"), 20);
            }
            string lastVersion;
            bool isFilter;
            // Only a silent model mismatch fails here; an interactive mismatch goes offline and
            // continues.
            if (!CheckSerialAndMotor(project, isSilent, out lastVersion, out isFilter))
                return false;
            if (isSilent && action != null)
            {
                action.Invoke(Lang.Tr("参数转化与准备中"), 40);
            }
            Dictionary<int, List<ServoParaVal>> backDefaultPara;
            VersionConvert(ref project, filepath, isSilent, lastVersion, isFilter, out backDefaultPara);
            if (isSilent && action != null)
            {
                action.Invoke(Lang.Tr("开始构建下载内容"), 60);
            }
            tsslblServoType.Text = $"{Lang.Tr("驱动器型号：")}{ServoSeriesForm.DomesticConversionToOverseas(((DeviceInfo.ServoModel)project.SData.ServoSerialNum).ToString(), project.SData.SevroSerial)} ";
            var motorTypes = " ";
            try
            {
                // Motor names are split on the full-width semicolon and each mapped to its
                // overseas name; any exception leaves a blank.
                var motorNames = project.SData.MotorType.Split('；');
                if (motorNames.Length != 0)
                {
                    var overseasNames = new List<string>();
                    foreach (var t in motorNames)
                    {
                        overseasNames.Add(ServoProject.OverseasMotorInfo.GetOverseasMotorName(t.Trim()));
                    }
                    motorTypes = string.Join("；", overseasNames.ToArray());
                }
            }
            catch
            {
                motorTypes = " ";
            }
            tsslblMotortype.Text = $"{Lang.Tr("电机型号：")}{motorTypes} ";
            tsslblFirm.Text = $"{Lang.Tr("版本：")}{project.SData.FileVersion}";
            // Project is installed, its axis type applied and each axis's P1/P3 motor parameters
            // set from its defaults.
            ServoProject.BackgroundProject = project;
            ServoProject.ServoAxisType = (AxisType)project.SData.Ver;
            ServoProject.BackgroundProject.InitCurrentAndDefault();
            ServoProject.GetAxisCount().ForEach(slaveAdd =>
            {
                if (ServoProject.BackgroundProject.DefaultParmsData.ContainsKey(slaveAdd))
                {
                    ServoInformation.MotorParas_P1_P3(slaveAdd, ServoProject.BackgroundProject.AllParas, ServoProject.BackgroundProject.DefaultParmsData[slaveAdd]);
                }
            });
            // Non-empty only when online, where the defaults taken from the previous project
            // replace those just built.
            if (backDefaultPara.Count != 0)
                ServoProject.BackgroundProject.DefaultParmsData = backDefaultPara;
            return true;
        }
        /// <summary>
        /// 从文件中获取PGROUP映射
        /// </summary>
        /// <param name="project"></param>
        /// <param name="isSilent"></param>
        /// <param name="lastVersion"></param>
        /// <param name="isFilter"></param>
        /// <returns></returns>
        private bool CheckSerialAndMotor(Project project, bool isSilent, out string lastVersion, out bool isFilter)
        {
            string lastSerialType;
            int lastSerialNum;
            int lastSerialNo;
            string lastMotorCode;
            GetServoInfo(out lastVersion, out lastSerialType, out lastSerialNum, out lastSerialNo, out lastMotorCode);
            isFilter = false;
            if (ServoProject.SerialPortState)
            {
                var msg = string.Empty;
                var sameSerialType = ServoInformation.IsSameSerialType(lastSerialType, project.SData.SevroSerial);
                var sameSerialNum = ServoInformation.IsSameSerialNum(project.SData.ServoSerialNum, lastSerialNum);
                if (sameSerialType && sameSerialNum)
                {
                    if (lastSerialNo == project.SData.ServoSerialNo || project.SData.ServoSerialNo == 0)
                    {
                        CheckMotor(project, isSilent, ref isFilter, lastMotorCode);
                        return true;
                    }
                }
                // Every other online case reports a mismatch; interactive opens go offline and
                // still return true, silent downloads return false.
                msg += $"{Lang.Tr("本次打开工程的驱动器型号与此时连接的型号不同")}{'\n'}";
                if (!string.IsNullOrEmpty(msg))
                {
                    Util.ShowInfoMsg(msg);
                    if (!isSilent)
                    {
                        ChangeControlState();
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// When the file names a motor code it is compared with the drive's codes; otherwise P0-33
        /// is compared as four hex digits between the file and the current project, e.g. 418 gives
        /// "01A2". A mismatch in a silent download counts as OK.
        /// </summary>
        private void CheckMotor(Project project, bool isSilent, ref bool isFilter, string lastMotorCode)
        {
            var indexNew = project.SData.Group.FindIndex(item => item.SerialNumber.Contains("P0-33"));
            var indexOld = ServoProject.BackgroundProject.SData.Group.FindIndex(item => item.SerialNumber.Contains("P0-33"));
            if ((!string.IsNullOrEmpty(project.SData.MotorCode)
                ? lastMotorCode != project.SData.MotorCode
                : indexNew != -1 && indexOld != -1 && project.SData.Group[indexNew].Value.ToString("X4") != ServoProject.BackgroundProject.SData.Group[indexOld].Value.ToString("X4")
            ))
            {
                var result = DialogResult.OK;
                if (!isSilent)
                {
                    result = Util.ShowAskMsg(Lang.Tr("当前文件的电机代码与驱动器的电机代码不一致") + "\r\n" + Lang.Tr("请确认是否保持在线状态。"));
                }
                // OK keeps the connection and sets isFilter, which is passed to FindFileDifData;
                // any other answer goes offline.
                isFilter = result == DialogResult.OK;
                if (result != DialogResult.OK)
                {
                    ChangeControlState();
                }
            }
        }
        /// <summary>
        /// Get the name of serial, model and motor code
        /// </summary>
        /// <param name="lastVersion"></param>
        /// <param name="lastSerialType"></param>
        /// <param name="lastSerialNum"></param>
        /// <param name="lastSerialNo"></param>
        /// <param name="lastMotorCode"></param>
        private static void GetServoInfo(out string lastVersion, out string lastSerialType, out int lastSerialNum, out int lastSerialNo, out string lastMotorCode)
        {
            lastSerialType = ServoInformation.SerMotInfo.Servotype ?? ServoProject.BackgroundProject.SData.SevroSerial;
            lastSerialNum = ServoInformation.SerMotInfo.Servoseries != 0 ? ServoInformation.SerMotInfo.Servoseries : ServoProject.BackgroundProject.SData.ServoSerialNum;
            lastSerialNo = ServoInformation.SerMotInfo.Servoseries != 0 ? ServoInformation.SerMotInfo.SerialNo : ServoProject.BackgroundProject.SData.ServoSerialNo;
            lastVersion = ServoInformation.SerMotInfo.Firmversion ?? ServoProject.BackgroundProject.SData.FileVersion;
            var motorCodes = "";
            if (ServoInformation.SerMotInfo.MotorBaiscInfos != null)
            {
                var codes = new List<string>();
                foreach (var t in ServoInformation.SerMotInfo.MotorBaiscInfos.Values)
                {
                    codes.Add(t.Motorcode);
                }
                motorCodes = string.Join("；", codes.ToArray());
            }
            lastMotorCode = !string.IsNullOrEmpty(motorCodes) ? motorCodes : ServoProject.BackgroundProject.SData.MotorCode;
        }
        /// <summary>
        /// 版本不一致时进行转化
        /// </summary>
        /// <param name="project"></param>
        /// <param name="filepath"></param>
        /// <param name="isSilent"></param>
        /// <param name="lastVersion"></param>
        /// <param name="isFilter"></param>
        /// <param name="bkDefaultPara"></param>
        private void VersionConvert(ref Project project, string filepath, bool isSilent, string lastVersion, bool isFilter, out Dictionary<int, List<ServoParaVal>> bkDefaultPara)
        {
            bkDefaultPara = new Dictionary<int, List<ServoParaVal>>();
            // Reset first so the probe reminder is added only for the current file.
            WritePrompt.Instance.ShowInfo = null;
            if (ServoProject.SerialPortState)
            {
                if (ServoInformation.IsDs5CToDs5C1(project.SData, ServoInformation.SerMotInfo))
                {
                    WritePrompt.Instance.ShowInfo += () => { Util.ShowInfoMsg(Lang.Tr("若使用探针功能，请重新设置P5-62和P5-63")); };
                }
                if (lastVersion == project.SData.FileVersion)
                {
                    project.ModifiedParas = ServoInformation.FindFileDifData(project.PgroupInfo, project.CanOpenConfigInfo, isFilter);
                }
                else if (!VersionConversion.VersionChange(isSilent, ref project, ref filepath))
                {
                    ChangeControlState();
                }
                else
                {
                    project.ModifiedParas = ServoInformation.FindFileDifData(project.PgroupInfo, project.CanOpenConfigInfo, isFilter);
                }
                // Taken from the previous project before CheckOpenServoFile replaces it, so the
                // defaults read from the drive carry over.
                bkDefaultPara = ServoProject.BackgroundProject.DefaultParmsData;
            }

        }

        private void ShowFilePath(string filepath)
        {
            // Path is appended directly after the configured description text.
            string softOemInfo = ServoConfig.ReadString(Lang.Nation, "SoftDescription", "", ServoProject.SoftOemIniPath);
            Text = $"{softOemInfo}{filepath}";
        }

        private void ClearFilePath()
        {
            Text = Utility.ServoDataStructure.Lang.Tr(ServoConfig.ReadString(Lang.Nation, "SoftDescription", "", ServoProject.SoftOemIniPath));
        }
        /// <summary>
        /// 在未打开文件并且读取进度条加载完成之否清除主窗体文件路径信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BlankingFilepath(object sender, EventArgs e)
        {
            ServoProject.IsOpenFile = false;
            ClearFilePath();
            tsslblServoType.Text = $"{Lang.Tr("驱动器型号：")}{ServoSeriesForm.DomesticConversionToOverseas(((DeviceInfo.ServoModel)ServoInformation.SerMotInfo.Servoseries).ToString(), ServoInformation.SerMotInfo.Servotype)} ";
            var motorTypes = "";
            if (ServoInformation.SerMotInfo.MotorBaiscInfos != null)
            {
                var names = new List<string>();
                names.AddRange(from t in ServoInformation.SerMotInfo.MotorBaiscInfos.Values select ServoProject.OverseasMotorInfo.GetOverseasMotorName2(t.Motorcode, t.Motormodel));
                motorTypes = string.Join("；", names.ToArray());
            }
            tsslblMotortype.Text = $"{Lang.Tr("电机型号：")}{motorTypes} ";
            tsslblFirm.Text = $"{Lang.Tr("版本：")}{ServoInformation.SerMotInfo.Firmversion} ";
            ServoProject.BackgroundProject.SData.Ver = (int)ServoProject.ServoAxisType;
            ServoProject.BackgroundProject.SData.Init(ServoInformation.SerMotInfo);
        }
        /// <summary>
        /// Points the open command of the SPRO file type at this executable followed by " %1".
        /// Missing keys at any level end the method quietly.
        /// </summary>
        public static void UpdateFileTypeRegInfo()
        {
            try
            {
                using (RegistryKey fileTypeReg = Registry.ClassesRoot.OpenSubKey(@"SPRO_FileType", true))
                {
                    if (fileTypeReg == null)
                    {
                        return;
                    }
                    RegistryKey shell = fileTypeReg.OpenSubKey("Shell");
                    if (shell == null)
                    {
                        return;
                    }
                    RegistryKey open = shell.OpenSubKey("Open");
                    if (open == null)
                    {
                        return;
                    }
                    RegistryKey command = open.OpenSubKey("Command", true);
                    command?.SetValue("", Application.ExecutablePath + " %1");
                }
            }
            catch (System.Security.SecurityException)
            {
                //在UAC特权等级下会抛出此异常
            }
        }

        /// <summary>
        /// Invoke runs the stop on the UI thread and waits for it, since the event can be raised
        /// from other threads.
        /// </summary>
        private void CloseTimer(object sender, EventArgs e)
        {
            Invoke(new MethodInvoker(() =>
            {
                ReadFlag = false;
                timer1.Stop();
            }));
            Rs232Log.RS232_Log("close  mainform timer");
        }

        private void OpenTimer(object sender, EventArgs e)
        {
            Rs232Log.RS232_Log("open  mainform timer");
            Invoke(new MethodInvoker(() =>
            {
                ReadFlag = true;
                timer1.Start();
            }));
        }

        /// <summary>
        /// Puts the window into the online state after a successful read. Quick adjust is enabled
        /// only for firmware after 3710.
        /// </summary>
        private void InitControlsAndFlags()
        {
            ServoWaveformCurve.CurveAcquisition.CurveCollection.Instance.Config.InitSampConfig = true;
            tsbtnDownLoad.Enabled = true;
            tsbtnMech.Enabled = true;
            tsddbWaveform.Enabled = true;
            tsbtnParameter.Enabled = true;
            tsbtnAlarm.Enabled = true;
            tsddbMonitor.Enabled = true;
            tsddbAdjust.Enabled = true;
            tsmiQuickAdjust.Enabled = ServoInformation.VersionAfter3710();
            tsbtnMech.Enabled = true;
            tsddbEncoderSet.Enabled = true;

            _servoStatusInfo.Init(pnlStatus, ServoProject.GetAxisCount());
            InitEnableLabel();

            // Tuning tools show when the series is 50 or more or SerialNo is above 49.
            var showTuningTools = ServoInformation.SerMotInfo.Servoseries >= 50 || ServoInformation.SerMotInfo.SerialNo > 49;
            toolStripSeparator6.Visible = showTuningTools;
            tsbtnMech.Visible = showTuningTools;
            tsddbAdjust.Visible = showTuningTools;
            tsmiRealTime.Visible = showTuningTools;
            // This is where the port is marked online for the timer and other checks.
            ServoProject.SerialPortState = true;

            NotifyManager.ChangeControlState.Change_RTControlsState(null, new Utility.ServoDataStructure.ControlEnableState(true));
            tslblComm.Text = Lang.Tr("通信状态：在线");
            tslblComm.ForeColor = Color.Green;

            Text = ServoConfig.ReadString(Lang.Nation, "SoftDescription", "", ServoProject.SoftOemIniPath);
            tsslblServoType.Text = $"{Lang.Tr("驱动器型号：")}{ServoSeriesForm.DomesticConversionToOverseas(((DeviceInfo.ServoModel)ServoInformation.SerMotInfo.Servoseries).ToString(), ServoInformation.SerMotInfo.Servotype)} ";
            var motorTypes = "";
            if (ServoInformation.SerMotInfo.MotorBaiscInfos != null)
            {
                var names = new List<string>();
                names.AddRange(from t in ServoInformation.SerMotInfo.MotorBaiscInfos.Values select ServoProject.OverseasMotorInfo.GetOverseasMotorName2(t.Motorcode, t.Motormodel));
                motorTypes = string.Join("；", names.ToArray());
            }
            tsslblMotortype.Text = $"{Lang.Tr("电机型号：")}{motorTypes} ";
            tsslblFirm.Text = $"{Lang.Tr("版本：")}{ServoInformation.SerMotInfo.Firmversion}";
            var openForms = Application.OpenForms;
            // Counting down keeps the indices valid while Close removes forms from OpenForms;
            // every form except this one is closed.
            for (var i = openForms.Count; i-- > 0;)
            {
                if (openForms[i].Name != Name)
                {
                    openForms[i].Close();
                }
            }
            Cursor = Cursors.Arrow;
            Application.DoEvents();
        }

        /// <summary>
        /// 在主机断开时改变窗体上控件状态
        /// </summary>
        internal void ChangeControlState()
        {
            SerialComm.RetryNum = 3;
            ServoInformation.SerMotInfo = new DeviceInfo();

            tsbtnDownLoad.Enabled = false;
            tsbtnTestRun.Enabled = false;
            tsbtnAlarm.Enabled = false;
            tsddbMonitor.Enabled = false;
            tsddbAdjust.Enabled = false;
            tsbtnParameter.Enabled = false;
            tsddbEncoderSet.Enabled = false;

            Compare.ProPara = new SaveSevroPgroupData();
            tslblComm.Text = Lang.Tr("通信状态：离线");
            tslblComm.ForeColor = Color.Red;
            _servoStatusInfo.InitLabel();
            _enableLabels.ForEach(item =>
            {
                item.BackColor = SystemColors.Control;
            });
            tsbtnAlarm.BackColor = SystemColors.Control;
            foreach (var t in ServoProject.GetAxisCount())
            {
                ServoProject.ServoAlarm[t] = false;
            }
            foreach (var t in ServoProject.GetAxisCount())
            {
                ServoProject.ServoEnable[t] = false;
            }

            TestRunForm.Instance.Dispose();
            AlarmForm.Instance.Close();

            ServoMonitorForm.Instance.Dispose();
            MechanicalPropertyForm.Instance.Dispose();
            ParaComparison.Instance.Dispose();
            RtMonitor.MonitorFlag = false;
            RtMonitor.ThreadFlag = false;

            QuickAdjustingForm.Instance.Dispose();

            _readStatusErr = SerialComm.ErrorCode.Success;
            _isIdChange = false;
            _isPowerOff = false;
            _statuses = new Dictionary<byte, ServoStatus>();
            ReadFlag = false;
            NotifyManager.ChangeControlState.Close_Timer(null, null);
            try
            {
                //防止异常来源，计算机配置上串口信息之后，拔掉串口，程序会报错。需要判断串口状态，判断串口状态的过程会抛出异常，异常被抓取
                var cdHolding = ServoProject.SerialPort.CDHolding;
                ServoProject.SerialPort.Close();
                ServoProject.SerialPort.Dispose();
            }
            catch
            {
            }
            ServoProject.SerialPort = new SerialPort();
            foreach (var t in ServoProject.GetAxisCount())
            {
                ServoProject.ServoState[t] = false;
            }
            ServoProject.SerialPortState = false;
            NotifyManager.ChangeControlState.Change_RTControlsState(null, new Utility.ServoDataStructure.ControlEnableState(false));
            Application.DoEvents();
        }

        /// <summary>
        /// Old labels are removed and new ones inserted right after tslblComm in axis order, e.g.
        /// with 2 axes at tslblComm's index plus 1 and plus 2. Single-axis text has no placeholder,
        /// so it reads the same for every label.
        /// </summary>
        private void InitEnableLabel()
        {
            if (_enableLabels == null)
                _enableLabels = new List<ToolStripStatusLabel>();
            _enableLabels.ForEach(item => statusStrip2.Items.Remove(item));
            _enableLabels.Clear();
            var index = statusStrip2.Items.IndexOf(tslblComm);
            var count = ServoProject.GetAxisCount().Count;
            for (var i = 0; i < count; i++)
            {
                var tsLabel = new ToolStripStatusLabel
                {
                    Text = ServoProject.ServoAxisType == AxisType.Single ?
                    string.Format(Lang.Nation == "zh-CHS" ? "使能" : "Enable", i + 1) :
                    String.Format(Lang.Nation == "zh-CHS" ? "轴{0}使能" : "Axis{0}-Enable", i + 1),
                    DoubleClickEnabled = true
                };
                tsLabel.DoubleClick += tslblEnable_DoubleClick;
                tsLabel.MouseLeave += tslblEnable_MouseLeave;
                tsLabel.MouseHover += tslblEnable_MouseHover;
                _enableLabels.Add(tsLabel);
                statusStrip2.Items.Insert(++index, tsLabel);
            }
        }

        /// <summary>
        /// Runs on the UI thread and clamps at the maximum, e.g. value 1100 of 1122 plus 30 gives
        /// 1122.
        /// </summary>
        internal void ProgressBarNotify(int value)
        {
            Util.SyncInvoke(this, () =>
            {
                if (DataReadProgress.Value + value < DataReadProgress.Maximum)
                {
                    DataReadProgress.Value += value;
                }
                else
                {
                    DataReadProgress.Value = DataReadProgress.Maximum;
                }
            });
        }

        /// <summary>
        /// 创建试转枚举类型实例并赋值
        /// </summary>
        private enum ReturnCode
        {
            /// <summary>
            /// 伺服机型小于该值
            /// </summary>
            WrongSerial = 1,
            SvoOn = 2,
            Alarm = 3,
            OpenQuickAdjust = 4,
            /// <summary>
            /// Success codes choose the tuning form by firmware band: before 360A, 360A up to 361B,
            /// and 361B on.
            /// </summary>
            Success360ABefore = 5,
            Success360AAfter = 6,
            Success361BAfter = 7,
        }

        /// <summary>
        /// Checks run in order: offline, wrong series, enable on, alarm, quick adjust open, then
        /// firmware. Firmware is read as hex, so "3605" (13829) is below "360A" (13834) and "3610"
        /// (13840) lies between 360A and "361B" (13851).
        /// </summary>
        private static ReturnCode JudgeEnterAutoTuneForm()
        {
            if (!ServoProject.SerialPortState)
            {
                return ReturnCode.Success361BAfter;
            }
            if (ServoInformation.SerMotInfo.Servoseries < (int)MachineProtocol.DS5 && ServoInformation.SerMotInfo.SerialNo == 49)
            {
                return ReturnCode.WrongSerial;
            }
            if (ServoProject.ServoState.ContainsValue(true))
            {
                return ReturnCode.SvoOn;
            }
            if (ServoProject.ServoAlarm.ContainsValue(true))
            {
                return ReturnCode.Alarm;
            }
            if (QuickAdjustingForm.Instance.Created)
            {
                return ReturnCode.OpenQuickAdjust;
            }
            if (Convert.ToInt16(ServoInformation.SerMotInfo.Firmversion, 16) < Convert.ToInt16("360A", 16))
            {
                return ReturnCode.Success360ABefore;
            }
            return Convert.ToInt16(ServoInformation.SerMotInfo.Firmversion, 16) >= Convert.ToInt16("361B", 16) ?
                ReturnCode.Success361BAfter : ReturnCode.Success360AAfter;
        }
        /// <summary>
        /// Does nothing when the updater is missing or already running; a failure to start it is
        /// ignored.
        /// </summary>
        private void StartUpgradeTool(string command)
        {
            if (!File.Exists(SoftUpdate))
                return;
            if (Util.PrevInstance(SoftUpdate))
                return;
            try
            {
                Process.Start(SoftUpdate, command);
            }
            catch (Win32Exception)
            {
                //不需要做任何操作
            }
        }

        /// <summary>
        /// Sleeps first, then skips the pass while the port is closed or ReadFlag is false.
        /// Statuses are read only when the ID check succeeds, so a failed check publishes an empty
        /// dictionary. Exceptions leave the previous results in place.
        /// </summary>
        private void ReadServoStatus(object o)
        {
            while (_threadFlag)
            {
                Thread.Sleep(500);
                if (!Utility.InteractiveInterface.IsSerialPortOpen.Invoke() || !ReadFlag)
                {
                    continue;
                }
                try
                {
                    var statuses = new Dictionary<byte, ServoStatus>();
                    var isIdChange = false;
                    var isPowerOff = false;
                    var errorCode = ServoProject.CheckServoId(out isIdChange);
                    if (errorCode == SerialComm.ErrorCode.Success)
                    {
                        errorCode = GetServoStatus(out statuses, out isPowerOff);
                    }
                    lock (_locker)
                    {
                        _statuses = statuses;
                        _readStatusErr = errorCode;
                        _isIdChange = isIdChange;
                        _isPowerOff = isPowerOff;
                    }
                }
                catch (Exception)
                {
                    //defaultStatus默认为Idel空闲
                }
            }
        }

        /// <summary>
        /// Reads each axis in order and returns the first error with the statuses gathered so far.
        /// With no axes the loop never runs and UnKnow is returned.
        /// </summary>
        private SerialComm.ErrorCode GetServoStatus(out Dictionary<byte, ServoStatus> statuses, out bool isPowerOff)
        {
            statuses = new Dictionary<byte, ServoStatus>();
            isPowerOff = false;
            var serverList = ServoProject.GetAxisCount();
            var err = SerialComm.ErrorCode.UnKnow;
            foreach (var t in serverList)
            {
                ServoStatus status;
                err = ServoInformation.AchServoCurrentStatus(t, out status);
                if (err != SerialComm.ErrorCode.Success)
                {
                    return err;
                }
                if (!statuses.ContainsKey(t))
                {
                    statuses.Add(t, status);
                }
                statuses[t] = status;
                if (status == ServoStatus.PowerOff)
                {
                    isPowerOff = true;
                }
            }
            return err;
        }

        /// <summary>
        /// Refused while any axis is enabled. With more than one axis the user picks the slaves; 1
        /// is written to word 8454 on each. A failure part-way shows the failure message after the
        /// earlier writes have been made.
        /// </summary>
        private void tsmiPosClear_Click(object sender, EventArgs e)
        {
            var serverList = ServoProject.GetAxisCount();
            if (serverList.Exists(s => Utility.InteractiveInterface.IsEnable.Invoke(s)))
            {
                Util.ShowInfoMsg(Lang.Tr("请先关闭使能！"));
                return;
            }
            if (Util.ShowPromptMsg(Lang.Tr("是否确定清除？")) != DialogResult.Yes)
            {
                return;
            }
            if (serverList.Count != 1)
            {
                var axisCheckForm = new AxisCheckForm(serverList) { StartPosition = FormStartPosition.CenterScreen };
                axisCheckForm.SetDescription(Lang.Tr("请选择清除多圈圈数的站号："));
                if (axisCheckForm.ShowDialog() != DialogResult.OK)
                    return;
                serverList = axisCheckForm.SelectedSlave;
            }
            try
            {
                serverList.ForEach(s => SerialComm.WriteWords(s, 8454, new[] { (short)1 }));
                Util.ShowInfoMsg(Lang.Tr("清除多圈圈数成功。"));
            }
            catch (Exception)
            {
                Util.ShowInfoMsg(Lang.Tr("清除多圈圈数失败。"));
            }
        }

        /// <summary>
        /// Same flow as tsmiPosClear_Click with a firmware check for 3760 or later, writing 3 to
        /// word 8454 instead.
        /// </summary>
        private void tsmiZeroCalibration_Click(object sender, EventArgs e)
        {
            var serverList = ServoProject.GetAxisCount();
            if (serverList.Exists(s => Utility.InteractiveInterface.IsEnable.Invoke(s)))
            {
                Util.ShowInfoMsg(Lang.Tr("请先关闭使能！"));
                return;
            }
            if (!ServoInformation.VersionAfter3760())
            {
                Util.ShowInfoMsg(Lang.Tr("固件版本较低，请使用3760及其3760之后的固件版本。"));
                return;
            }
            if (Util.ShowPromptMsg(Lang.Tr("是否确认当前位置为零点？")) != DialogResult.Yes)
            {
                return;
            }
            if (serverList.Count != 1)
            {
                var axisCheckForm = new AxisCheckForm(serverList) { StartPosition = FormStartPosition.CenterScreen };
                axisCheckForm.SetDescription(Lang.Tr("请选择零点标定的站号："));
                if (axisCheckForm.ShowDialog() != DialogResult.OK)
                    return;
                serverList = axisCheckForm.SelectedSlave;
            }
            try
            {
                serverList.ForEach(s => SerialComm.WriteWords(s, 8454, new[] { (short)3 }));
                Util.ShowInfoMsg(Lang.Tr("零点标定成功。"));
            }
            catch (Exception)
            {
                Util.ShowInfoMsg(Lang.Tr("零点标定失败。"));
            }
        }

        /// <summary>
        /// Path comes from the HelpFile key of the OEM ini relative to the startup folder; an empty
        /// key yields the folder itself.
        /// </summary>
        private string GetHelpFile()
        {
            var path = ServoConfig.ReadString(Lang.Nation, "HelpFile", "", ServoProject.SoftOemIniPath);
            return $"{Application.StartupPath}\\{path}";
        }

        private void tsmiOfflineConfig_Click(object sender, EventArgs e)
        {
            var offlineConfigForm = new OfflineParameterConfig();
            offlineConfigForm.ShowDialog();
        }

        /// <summary>
        /// Network configuration form opens only when the scan returns true.
        /// </summary>
        private void tsmiScan_Click(object sender, EventArgs e)
        {
            ServoNetworkDebug.NetworkManager network = new ServoNetworkDebug.NetworkManager();
            if (network.Scan())
            {
                //网络配置窗口
                ServoNetworkDebug.NetworkConfigForm networkConfigForm = new ServoNetworkDebug.NetworkConfigForm(network);
                networkConfigForm.ShowDialog();
            }
        }
        #endregion
    }
}
