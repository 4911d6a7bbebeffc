namespace ServoNetworkDebug
{
    partial class NetworkConfigForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NetworkConfigForm));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tspNetwork = new System.Windows.Forms.ToolStrip();
            this.tsbtnParamConfig = new System.Windows.Forms.ToolStripButton();
            this.tsbtnTrialRun = new System.Windows.Forms.ToolStripButton();
            this.tsbtnQuickAdjust = new System.Windows.Forms.ToolStripButton();
            this.tsbtnUpdateEeporm = new System.Windows.Forms.ToolStripButton();
            this.tspParameter = new System.Windows.Forms.ToolStrip();
            this.tsbtnOpen = new System.Windows.Forms.ToolStripButton();
            this.tsbrnSave = new System.Windows.Forms.ToolStripButton();
            this.tsbtnRead = new System.Windows.Forms.ToolStripButton();
            this.tsbtnWrite = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tslblSearch = new System.Windows.Forms.ToolStripLabel();
            this.tstxtSearch = new ParameterConfig.SearchTextBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnCopy = new System.Windows.Forms.ToolStripButton();
            this.tsbtnCompare = new System.Windows.Forms.ToolStripButton();
            this.tsbtnDownload = new System.Windows.Forms.ToolStripButton();
            this.tslblServoState = new System.Windows.Forms.ToolStripLabel();
            this.tsbtnRestore = new System.Windows.Forms.ToolStripButton();
            this.gbxParameter = new System.Windows.Forms.GroupBox();
            this.tvwSlaveInfo = new System.Windows.Forms.TreeView();
            this.tmrServoState = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsbtnUpdateEeprom2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel1.SuspendLayout();
            this.tspNetwork.SuspendLayout();
            this.tspParameter.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tspNetwork, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tspParameter, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.gbxParameter, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.tvwSlaveInfo, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tspNetwork
            // 
            this.tspNetwork.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tspNetwork.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnParamConfig,
            this.tsbtnTrialRun,
            this.tsbtnQuickAdjust,
            this.tsbtnUpdateEeporm});
            resources.ApplyResources(this.tspNetwork, "tspNetwork");
            this.tspNetwork.Name = "tspNetwork";
            // 
            // tsbtnParamConfig
            // 
            this.tsbtnParamConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbtnParamConfig, "tsbtnParamConfig");
            this.tsbtnParamConfig.Name = "tsbtnParamConfig";
            // 
            // tsbtnTrialRun
            // 
            this.tsbtnTrialRun.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbtnTrialRun, "tsbtnTrialRun");
            this.tsbtnTrialRun.Name = "tsbtnTrialRun";
            this.tsbtnTrialRun.Click += new System.EventHandler(this.tsbtnTrialRun_Click);
            // 
            // tsbtnQuickAdjust
            // 
            this.tsbtnQuickAdjust.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbtnQuickAdjust, "tsbtnQuickAdjust");
            this.tsbtnQuickAdjust.Name = "tsbtnQuickAdjust";
            this.tsbtnQuickAdjust.Click += new System.EventHandler(this.tsbtnQuickAdjust_Click);
            // 
            // tsbtnUpdateEeporm
            // 
            this.tsbtnUpdateEeporm.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbtnUpdateEeporm, "tsbtnUpdateEeporm");
            this.tsbtnUpdateEeporm.Name = "tsbtnUpdateEeporm";
            this.tsbtnUpdateEeporm.Click += new System.EventHandler(this.tsbtnUpdateEeporm_Click);
            // 
            // tspParameter
            // 
            this.tspParameter.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tspParameter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnOpen,
            this.tsbrnSave,
            this.tsbtnRead,
            this.tsbtnWrite,
            this.toolStripSeparator2,
            this.tslblSearch,
            this.tstxtSearch,
            this.toolStripSeparator1,
            this.tsbtnCopy,
            this.tsbtnCompare,
            this.tsbtnDownload,
            this.tslblServoState,
            this.tsbtnRestore});
            resources.ApplyResources(this.tspParameter, "tspParameter");
            this.tspParameter.Name = "tspParameter";
            // 
            // tsbtnOpen
            // 
            this.tsbtnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbtnOpen, "tsbtnOpen");
            this.tsbtnOpen.Name = "tsbtnOpen";
            this.tsbtnOpen.Click += new System.EventHandler(this.tsbtnOpen_Click);
            // 
            // tsbrnSave
            // 
            this.tsbrnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbrnSave, "tsbrnSave");
            this.tsbrnSave.Name = "tsbrnSave";
            this.tsbrnSave.Click += new System.EventHandler(this.tsbrnSave_Click);
            // 
            // tsbtnRead
            // 
            this.tsbtnRead.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbtnRead, "tsbtnRead");
            this.tsbtnRead.Name = "tsbtnRead";
            this.tsbtnRead.Click += new System.EventHandler(this.tsbtnRead_Click);
            // 
            // tsbtnWrite
            // 
            this.tsbtnWrite.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbtnWrite, "tsbtnWrite");
            this.tsbtnWrite.Name = "tsbtnWrite";
            this.tsbtnWrite.Click += new System.EventHandler(this.tsbtnWrite_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tslblSearch
            // 
            this.tslblSearch.Name = "tslblSearch";
            resources.ApplyResources(this.tslblSearch, "tslblSearch");
            // 
            // tstxtSearch
            // 
            this.tstxtSearch.Name = "tstxtSearch";
            resources.ApplyResources(this.tstxtSearch, "tstxtSearch");
            this.tstxtSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tstxtSearch_KeyUp);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsbtnCopy
            // 
            this.tsbtnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbtnCopy, "tsbtnCopy");
            this.tsbtnCopy.Name = "tsbtnCopy";
            this.tsbtnCopy.Click += new System.EventHandler(this.tsbtnCopy_Click);
            // 
            // tsbtnCompare
            // 
            this.tsbtnCompare.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbtnCompare, "tsbtnCompare");
            this.tsbtnCompare.Name = "tsbtnCompare";
            this.tsbtnCompare.Click += new System.EventHandler(this.tsbtnCompare_Click);
            // 
            // tsbtnDownload
            // 
            this.tsbtnDownload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbtnDownload, "tsbtnDownload");
            this.tsbtnDownload.Name = "tsbtnDownload";
            this.tsbtnDownload.Click += new System.EventHandler(this.tsbtnDownload_Click);
            // 
            // tslblServoState
            // 
            this.tslblServoState.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tslblServoState.Name = "tslblServoState";
            resources.ApplyResources(this.tslblServoState, "tslblServoState");
            // 
            // tsbtnRestore
            // 
            this.tsbtnRestore.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbtnRestore, "tsbtnRestore");
            this.tsbtnRestore.Name = "tsbtnRestore";
            this.tsbtnRestore.Click += new System.EventHandler(this.tsbtnRestore_Click);
            // 
            // gbxParameter
            // 
            resources.ApplyResources(this.gbxParameter, "gbxParameter");
            this.gbxParameter.Name = "gbxParameter";
            this.gbxParameter.TabStop = false;
            // 
            // tvwSlaveInfo
            // 
            resources.ApplyResources(this.tvwSlaveInfo, "tvwSlaveInfo");
            this.tvwSlaveInfo.HideSelection = false;
            this.tvwSlaveInfo.ItemHeight = 16;
            this.tvwSlaveInfo.Name = "tvwSlaveInfo";
            this.tableLayoutPanel1.SetRowSpan(this.tvwSlaveInfo, 3);
            this.tvwSlaveInfo.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwSlaveInfo_AfterSelect);
            this.tvwSlaveInfo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvwSlaveInfo_MouseDown);
            // 
            // tmrServoState
            // 
            this.tmrServoState.Interval = 500;
            this.tmrServoState.Tick += new System.EventHandler(this.tmrServoState_Tick);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnUpdateEeprom2});
            this.contextMenuStrip2.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip2, "contextMenuStrip2");
            // 
            // tsbtnUpdateEeprom2
            // 
            this.tsbtnUpdateEeprom2.Name = "tsbtnUpdateEeprom2";
            resources.ApplyResources(this.tsbtnUpdateEeprom2, "tsbtnUpdateEeprom2");
            this.tsbtnUpdateEeprom2.Click += new System.EventHandler(this.tsbtnUpdateEeporm_Click);
            // 
            // NetworkConfigForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Name = "NetworkConfigForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NetworkConfigForm_FormClosing);
            this.Load += new System.EventHandler(this.NetworkConfigForm_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tspNetwork.ResumeLayout(false);
            this.tspNetwork.PerformLayout();
            this.tspParameter.ResumeLayout(false);
            this.tspParameter.PerformLayout();
            this.contextMenuStrip2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ToolStrip tspNetwork;
        private System.Windows.Forms.ToolStripButton tsbtnParamConfig;
        private System.Windows.Forms.ToolStripButton tsbtnTrialRun;
        private System.Windows.Forms.ToolStripButton tsbtnQuickAdjust;
        private System.Windows.Forms.ToolStrip tspParameter;
        private System.Windows.Forms.ToolStripButton tsbtnOpen;
        private System.Windows.Forms.ToolStripButton tsbrnSave;
        private System.Windows.Forms.ToolStripButton tsbtnRead;
        private System.Windows.Forms.ToolStripButton tsbtnWrite;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel tslblSearch;
        private ParameterConfig.SearchTextBox tstxtSearch;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbtnCopy;
        private System.Windows.Forms.ToolStripButton tsbtnCompare;
        private System.Windows.Forms.ToolStripButton tsbtnDownload;
        private System.Windows.Forms.GroupBox gbxParameter;
        private System.Windows.Forms.TreeView tvwSlaveInfo;
        private System.Windows.Forms.Timer tmrServoState;
        private System.Windows.Forms.ToolStripLabel tslblServoState;
        private System.Windows.Forms.ToolStripButton tsbtnRestore;
        private System.Windows.Forms.ToolStripButton tsbtnUpdateEeporm;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem tsbtnUpdateEeprom2;
    }
}
