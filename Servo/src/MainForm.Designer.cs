namespace Servo
{
    partial class MainForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbtnComm = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnParameter = new System.Windows.Forms.ToolStripButton();
            this.tsddbNetwork = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiScan = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOfflineConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.tsddbWaveform = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiCurve = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRealTime = new System.Windows.Forms.ToolStripMenuItem();
            this.tsddbAdjust = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiQuickAdjust = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiGainAdjust = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbtnMech = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnCompare = new System.Windows.Forms.ToolStripButton();
            this.tsbtnDownLoad = new System.Windows.Forms.ToolStripButton();
            this.tsbtnTestRun = new System.Windows.Forms.ToolStripButton();
            this.tsddbEncoderSet = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiPosClear = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiZeroCalibration = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tsddbMonitor = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFreeMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbtnAlarm = new System.Windows.Forms.ToolStripButton();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tsmiFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNew = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiClose = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTool = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEGearRatio = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCalc = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMotorSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLang = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiChinese = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEnglish = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHelpFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSoftUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlStatus = new System.Windows.Forms.Panel();
            this.statusStrip2 = new System.Windows.Forms.StatusStrip();
            this.tslblComm = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslblServoType = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslblMotortype = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslblFirm = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel6 = new System.Windows.Forms.ToolStripStatusLabel();
            this.DataReadProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.tsslblVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.dockPanel1 = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.statusStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.toolStrip1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.menuStrip1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlStatus, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnComm,
            this.toolStripSeparator1,
            this.tsbtnParameter,
            this.tsddbNetwork,
            this.tsddbWaveform,
            this.tsddbAdjust,
            this.tsbtnMech,
            this.toolStripSeparator6,
            this.tsbtnCompare,
            this.tsbtnDownLoad,
            this.tsbtnTestRun,
            this.tsddbEncoderSet,
            this.toolStripSeparator9,
            this.tsddbMonitor,
            this.tsbtnAlarm});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tsbtnComm
            // 
            resources.ApplyResources(this.tsbtnComm, "tsbtnComm");
            this.tsbtnComm.Name = "tsbtnComm";
            this.tsbtnComm.Click += new System.EventHandler(this.tsbtnComm_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // tsbtnParameter
            // 
            resources.ApplyResources(this.tsbtnParameter, "tsbtnParameter");
            this.tsbtnParameter.Name = "tsbtnParameter";
            this.tsbtnParameter.Click += new System.EventHandler(this.tsbtnParameter_Click);
            // 
            // tsddbNetwork
            // 
            resources.ApplyResources(this.tsddbNetwork, "tsddbNetwork");
            this.tsddbNetwork.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiScan,
            this.tsmiOfflineConfig});
            this.tsddbNetwork.Name = "tsddbNetwork";
            // 
            // tsmiScan
            // 
            resources.ApplyResources(this.tsmiScan, "tsmiScan");
            this.tsmiScan.Name = "tsmiScan";
            this.tsmiScan.Click += new System.EventHandler(this.tsmiScan_Click);
            // 
            // tsmiOfflineConfig
            // 
            resources.ApplyResources(this.tsmiOfflineConfig, "tsmiOfflineConfig");
            this.tsmiOfflineConfig.Name = "tsmiOfflineConfig";
            this.tsmiOfflineConfig.Click += new System.EventHandler(this.tsmiOfflineConfig_Click);
            // 
            // tsddbWaveform
            // 
            resources.ApplyResources(this.tsddbWaveform, "tsddbWaveform");
            this.tsddbWaveform.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCurve,
            this.tsmiRealTime});
            this.tsddbWaveform.Name = "tsddbWaveform";
            this.tsddbWaveform.ShowDropDownArrow = false;
            // 
            // tsmiCurve
            // 
            resources.ApplyResources(this.tsmiCurve, "tsmiCurve");
            this.tsmiCurve.Name = "tsmiCurve";
            this.tsmiCurve.Click += new System.EventHandler(this.tsmiCurve_Click);
            // 
            // tsmiRealTime
            // 
            resources.ApplyResources(this.tsmiRealTime, "tsmiRealTime");
            this.tsmiRealTime.Name = "tsmiRealTime";
            this.tsmiRealTime.Click += new System.EventHandler(this.tsmiRealTime_Click);
            // 
            // tsddbAdjust
            // 
            resources.ApplyResources(this.tsddbAdjust, "tsddbAdjust");
            this.tsddbAdjust.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiQuickAdjust,
            this.tsmiGainAdjust});
            this.tsddbAdjust.Image = global::Servo.Properties.Resources.自整定;
            this.tsddbAdjust.Name = "tsddbAdjust";
            this.tsddbAdjust.ShowDropDownArrow = false;
            // 
            // tsmiQuickAdjust
            // 
            resources.ApplyResources(this.tsmiQuickAdjust, "tsmiQuickAdjust");
            this.tsmiQuickAdjust.Name = "tsmiQuickAdjust";
            this.tsmiQuickAdjust.Click += new System.EventHandler(this.tsmiQuickAdjust_Click);
            // 
            // tsmiGainAdjust
            // 
            resources.ApplyResources(this.tsmiGainAdjust, "tsmiGainAdjust");
            this.tsmiGainAdjust.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsmiGainAdjust.Name = "tsmiGainAdjust";
            this.tsmiGainAdjust.Click += new System.EventHandler(this.tsmiGainAdjust_Click);
            // 
            // tsbtnMech
            // 
            resources.ApplyResources(this.tsbtnMech, "tsbtnMech");
            this.tsbtnMech.Name = "tsbtnMech";
            this.tsbtnMech.Click += new System.EventHandler(this.tsbtnMech_Click);
            // 
            // toolStripSeparator6
            // 
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // tsbtnCompare
            // 
            resources.ApplyResources(this.tsbtnCompare, "tsbtnCompare");
            this.tsbtnCompare.Name = "tsbtnCompare";
            this.tsbtnCompare.Click += new System.EventHandler(this.tsbtnCompare_Click);
            // 
            // tsbtnDownLoad
            // 
            resources.ApplyResources(this.tsbtnDownLoad, "tsbtnDownLoad");
            this.tsbtnDownLoad.Name = "tsbtnDownLoad";
            this.tsbtnDownLoad.Click += new System.EventHandler(this.tsbtnDownLoad_Click);
            // 
            // tsbtnTestRun
            // 
            resources.ApplyResources(this.tsbtnTestRun, "tsbtnTestRun");
            this.tsbtnTestRun.Name = "tsbtnTestRun";
            this.tsbtnTestRun.Click += new System.EventHandler(this.tsbtnTestRun_Click);
            // 
            // tsddbEncoderSet
            // 
            resources.ApplyResources(this.tsddbEncoderSet, "tsddbEncoderSet");
            this.tsddbEncoderSet.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiPosClear,
            this.tsmiZeroCalibration});
            this.tsddbEncoderSet.Name = "tsddbEncoderSet";
            this.tsddbEncoderSet.ShowDropDownArrow = false;
            // 
            // tsmiPosClear
            // 
            resources.ApplyResources(this.tsmiPosClear, "tsmiPosClear");
            this.tsmiPosClear.Name = "tsmiPosClear";
            this.tsmiPosClear.Click += new System.EventHandler(this.tsmiPosClear_Click);
            // 
            // tsmiZeroCalibration
            // 
            resources.ApplyResources(this.tsmiZeroCalibration, "tsmiZeroCalibration");
            this.tsmiZeroCalibration.Name = "tsmiZeroCalibration";
            this.tsmiZeroCalibration.Click += new System.EventHandler(this.tsmiZeroCalibration_Click);
            // 
            // toolStripSeparator9
            // 
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            // 
            // tsddbMonitor
            // 
            resources.ApplyResources(this.tsddbMonitor, "tsddbMonitor");
            this.tsddbMonitor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiMonitor,
            this.tsmiFreeMonitor});
            this.tsddbMonitor.Name = "tsddbMonitor";
            this.tsddbMonitor.ShowDropDownArrow = false;
            // 
            // tsmiMonitor
            // 
            resources.ApplyResources(this.tsmiMonitor, "tsmiMonitor");
            this.tsmiMonitor.Name = "tsmiMonitor";
            this.tsmiMonitor.Click += new System.EventHandler(this.tsbtnMonitor_Click);
            // 
            // tsmiFreeMonitor
            // 
            resources.ApplyResources(this.tsmiFreeMonitor, "tsmiFreeMonitor");
            this.tsmiFreeMonitor.Name = "tsmiFreeMonitor";
            this.tsmiFreeMonitor.Click += new System.EventHandler(this.tsmiFreeMonitor_Click);
            // 
            // tsbtnAlarm
            // 
            resources.ApplyResources(this.tsbtnAlarm, "tsbtnAlarm");
            this.tsbtnAlarm.Name = "tsbtnAlarm";
            this.tsbtnAlarm.Click += new System.EventHandler(this.tsbtnAlarm_Click);
            // 
            // menuStrip1
            // 
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFile,
            this.tsmiTool,
            this.tsmiSet,
            this.tsmiHelp});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // tsmiFile
            // 
            resources.ApplyResources(this.tsmiFile, "tsmiFile");
            this.tsmiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiNew,
            this.tsmiOpen,
            this.tsmiSave,
            this.tsmiClose,
            this.toolStripSeparator11,
            this.tsmiExit});
            this.tsmiFile.Name = "tsmiFile";
            // 
            // tsmiNew
            // 
            resources.ApplyResources(this.tsmiNew, "tsmiNew");
            this.tsmiNew.Name = "tsmiNew";
            this.tsmiNew.Click += new System.EventHandler(this.tsmiNew_Click);
            // 
            // tsmiOpen
            // 
            resources.ApplyResources(this.tsmiOpen, "tsmiOpen");
            this.tsmiOpen.Name = "tsmiOpen";
            this.tsmiOpen.Click += new System.EventHandler(this.tsmiOpen_Click);
            // 
            // tsmiSave
            // 
            resources.ApplyResources(this.tsmiSave, "tsmiSave");
            this.tsmiSave.Name = "tsmiSave";
            this.tsmiSave.Click += new System.EventHandler(this.tsmiSave_Click);
            // 
            // tsmiClose
            // 
            resources.ApplyResources(this.tsmiClose, "tsmiClose");
            this.tsmiClose.Name = "tsmiClose";
            this.tsmiClose.Click += new System.EventHandler(this.tsmiClose_Click);
            // 
            // toolStripSeparator11
            // 
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            // 
            // tsmiExit
            // 
            resources.ApplyResources(this.tsmiExit, "tsmiExit");
            this.tsmiExit.Name = "tsmiExit";
            this.tsmiExit.Click += new System.EventHandler(this.tsmiExit_Click);
            // 
            // tsmiTool
            // 
            resources.ApplyResources(this.tsmiTool, "tsmiTool");
            this.tsmiTool.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiEGearRatio,
            this.tsmiCalc,
            this.tsmiMotorSelected});
            this.tsmiTool.Name = "tsmiTool";
            // 
            // tsmiEGearRatio
            // 
            resources.ApplyResources(this.tsmiEGearRatio, "tsmiEGearRatio");
            this.tsmiEGearRatio.Name = "tsmiEGearRatio";
            this.tsmiEGearRatio.Click += new System.EventHandler(this.tsmiEGearRatio_Click);
            // 
            // tsmiCalc
            // 
            resources.ApplyResources(this.tsmiCalc, "tsmiCalc");
            this.tsmiCalc.Name = "tsmiCalc";
            this.tsmiCalc.Click += new System.EventHandler(this.tsmiCalc_Click);
            // 
            // tsmiMotorSelected
            // 
            resources.ApplyResources(this.tsmiMotorSelected, "tsmiMotorSelected");
            this.tsmiMotorSelected.Name = "tsmiMotorSelected";
            this.tsmiMotorSelected.Click += new System.EventHandler(this.tsmiMotorSelected_Click);
            // 
            // tsmiSet
            // 
            resources.ApplyResources(this.tsmiSet, "tsmiSet");
            this.tsmiSet.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiLang});
            this.tsmiSet.Name = "tsmiSet";
            // 
            // tsmiLang
            // 
            resources.ApplyResources(this.tsmiLang, "tsmiLang");
            this.tsmiLang.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiChinese,
            this.tsmiEnglish});
            this.tsmiLang.Name = "tsmiLang";
            // 
            // tsmiChinese
            // 
            resources.ApplyResources(this.tsmiChinese, "tsmiChinese");
            this.tsmiChinese.Name = "tsmiChinese";
            this.tsmiChinese.Tag = "zh-CHS";
            this.tsmiChinese.Click += new System.EventHandler(this.tsmiLang_Click);
            // 
            // tsmiEnglish
            // 
            resources.ApplyResources(this.tsmiEnglish, "tsmiEnglish");
            this.tsmiEnglish.Name = "tsmiEnglish";
            this.tsmiEnglish.Click += new System.EventHandler(this.tsmiLang_Click);
            // 
            // tsmiHelp
            // 
            resources.ApplyResources(this.tsmiHelp, "tsmiHelp");
            this.tsmiHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiHelpFile,
            this.tsmiVersion,
            this.tsmiSoftUpdate});
            this.tsmiHelp.Name = "tsmiHelp";
            this.tsmiHelp.DropDownOpening += new System.EventHandler(this.tsmiHelp_DropDownOpening);
            // 
            // tsmiHelpFile
            // 
            resources.ApplyResources(this.tsmiHelpFile, "tsmiHelpFile");
            this.tsmiHelpFile.Name = "tsmiHelpFile";
            this.tsmiHelpFile.Click += new System.EventHandler(this.tsmiHelpFile_Click);
            // 
            // tsmiVersion
            // 
            resources.ApplyResources(this.tsmiVersion, "tsmiVersion");
            this.tsmiVersion.Name = "tsmiVersion";
            this.tsmiVersion.Click += new System.EventHandler(this.tsmiVersion_Click);
            // 
            // tsmiSoftUpdate
            // 
            resources.ApplyResources(this.tsmiSoftUpdate, "tsmiSoftUpdate");
            this.tsmiSoftUpdate.Name = "tsmiSoftUpdate";
            this.tsmiSoftUpdate.Click += new System.EventHandler(this.tsmiSoftUpdate_Click);
            // 
            // pnlStatus
            // 
            resources.ApplyResources(this.pnlStatus, "pnlStatus");
            this.pnlStatus.Name = "pnlStatus";
            this.tableLayoutPanel1.SetRowSpan(this.pnlStatus, 2);
            this.pnlStatus.MouseEnter += new System.EventHandler(this.TimeOutScroll);
            this.pnlStatus.MouseLeave += new System.EventHandler(this.RestartScroll);
            // 
            // statusStrip2
            // 
            resources.ApplyResources(this.statusStrip2, "statusStrip2");
            this.statusStrip2.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslblComm,
            this.tsslblServoType,
            this.tsslblMotortype,
            this.tsslblFirm,
            this.toolStripStatusLabel6,
            this.DataReadProgress,
            this.tsslblVersion});
            this.statusStrip2.Name = "statusStrip2";
            // 
            // tslblComm
            // 
            resources.ApplyResources(this.tslblComm, "tslblComm");
            this.tslblComm.DoubleClickEnabled = true;
            this.tslblComm.Margin = new System.Windows.Forms.Padding(20, 3, 20, 2);
            this.tslblComm.Name = "tslblComm";
            this.tslblComm.DoubleClick += new System.EventHandler(this.tslblComm_DoubleClick);
            this.tslblComm.MouseLeave += new System.EventHandler(this.tslblComm_MouseLeave);
            this.tslblComm.MouseHover += new System.EventHandler(this.tslblComm_MouseHover);
            // 
            // tsslblServoType
            // 
            resources.ApplyResources(this.tsslblServoType, "tsslblServoType");
            this.tsslblServoType.Name = "tsslblServoType";
            // 
            // tsslblMotortype
            // 
            resources.ApplyResources(this.tsslblMotortype, "tsslblMotortype");
            this.tsslblMotortype.Name = "tsslblMotortype";
            // 
            // tsslblFirm
            // 
            resources.ApplyResources(this.tsslblFirm, "tsslblFirm");
            this.tsslblFirm.Name = "tsslblFirm";
            // 
            // toolStripStatusLabel6
            // 
            resources.ApplyResources(this.toolStripStatusLabel6, "toolStripStatusLabel6");
            this.toolStripStatusLabel6.Name = "toolStripStatusLabel6";
            this.toolStripStatusLabel6.Spring = true;
            // 
            // DataReadProgress
            // 
            resources.ApplyResources(this.DataReadProgress, "DataReadProgress");
            this.DataReadProgress.Margin = new System.Windows.Forms.Padding(1, 3, 1, 2);
            this.DataReadProgress.Name = "DataReadProgress";
            // 
            // tsslblVersion
            // 
            resources.ApplyResources(this.tsslblVersion, "tsslblVersion");
            this.tsslblVersion.Name = "tsslblVersion";
            // 
            // dockPanel1
            // 
            resources.ApplyResources(this.dockPanel1, "dockPanel1");
            this.dockPanel1.DefaultFloatWindowSize = new System.Drawing.Size(1200, 700);
            this.dockPanel1.DockRightPortion = 0.33D;
            this.dockPanel1.Name = "dockPanel1";
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dockPanel1);
            this.Controls.Add(this.statusStrip2);
            this.Controls.Add(this.tableLayoutPanel1);
            this.IsMdiContainer = true;
            this.Name = "MainForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip2.ResumeLayout(false);
            this.statusStrip2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbtnComm;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbtnParameter;
        private System.Windows.Forms.ToolStripDropDownButton tsddbWaveform;
        private System.Windows.Forms.ToolStripMenuItem tsmiCurve;
        private System.Windows.Forms.ToolStripMenuItem tsmiRealTime;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton tsbtnMech;
        private System.Windows.Forms.ToolStripButton tsbtnCompare;
        private System.Windows.Forms.ToolStripButton tsbtnTestRun;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripDropDownButton tsddbMonitor;
        private System.Windows.Forms.ToolStripButton tsbtnAlarm;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmiFile;
        private System.Windows.Forms.ToolStripMenuItem tsmiNew;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpen;
        private System.Windows.Forms.ToolStripMenuItem tsmiSave;
        private System.Windows.Forms.ToolStripMenuItem tsmiClose;
        private System.Windows.Forms.ToolStripMenuItem tsmiExit;
        private System.Windows.Forms.ToolStripMenuItem tsmiTool;
        private System.Windows.Forms.ToolStripMenuItem tsmiCalc;
        private System.Windows.Forms.ToolStripMenuItem tsmiHelp;
        private System.Windows.Forms.ToolStripMenuItem tsmiHelpFile;
        private System.Windows.Forms.ToolStripMenuItem tsmiVersion;
        private System.Windows.Forms.ToolStripMenuItem tsmiSoftUpdate;
        private System.Windows.Forms.Panel pnlStatus;
        private System.Windows.Forms.ToolStripMenuItem tsmiEGearRatio;
        private System.Windows.Forms.ToolStripDropDownButton tsddbAdjust;
        private System.Windows.Forms.ToolStripMenuItem tsmiQuickAdjust;
        private System.Windows.Forms.ToolStripMenuItem tsmiGainAdjust;
        private System.Windows.Forms.StatusStrip statusStrip2;
        private System.Windows.Forms.ToolStripStatusLabel tslblComm;
        private System.Windows.Forms.ToolStripStatusLabel tsslblServoType;
        private System.Windows.Forms.ToolStripStatusLabel tsslblMotortype;
        private System.Windows.Forms.ToolStripStatusLabel tsslblFirm;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel6;
        internal System.Windows.Forms.ToolStripProgressBar DataReadProgress;
        private System.Windows.Forms.ToolStripStatusLabel tsslblVersion;
        private System.Windows.Forms.ToolStripMenuItem tsmiMotorSelected;
        private System.Windows.Forms.ToolStripMenuItem tsmiSet;
        private System.Windows.Forms.ToolStripMenuItem tsmiLang;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripButton tsbtnDownLoad;
        private System.Windows.Forms.ToolStripMenuItem tsmiPosClear;
        private System.Windows.Forms.ToolStripMenuItem tsmiMonitor;
        private System.Windows.Forms.ToolStripMenuItem tsmiFreeMonitor;
        private System.Windows.Forms.ToolStripDropDownButton tsddbEncoderSet;
        private System.Windows.Forms.ToolStripMenuItem tsmiZeroCalibration;
        private System.Windows.Forms.ToolStripDropDownButton tsddbNetwork;
        private System.Windows.Forms.ToolStripMenuItem tsmiScan;
        private System.Windows.Forms.ToolStripMenuItem tsmiOfflineConfig;

        /// <summary>
        /// 主窗体
        /// 必须使用单例，窗体打开状态下会导致串口通信错误
        /// </summary>
        public static MainForm Instance
        {
            get
            {
                if ((_mInstance == null) || _mInstance.IsDisposed)
                {
                    _mInstance = new MainForm();
                }
                return _mInstance;
            }
        }
        WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel1;
        private System.Windows.Forms.ToolStripMenuItem tsmiChinese;
        private System.Windows.Forms.ToolStripMenuItem tsmiEnglish;
    }
}
