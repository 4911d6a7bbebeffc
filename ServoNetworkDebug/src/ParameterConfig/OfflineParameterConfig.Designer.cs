namespace ServoNetworkDebug.ParameterConfig
{
    partial class OfflineParameterConfig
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OfflineParameterConfig));
            this.tspParameter = new System.Windows.Forms.ToolStrip();
            this.tsbtnOpen = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSave = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSaveAs = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tslblSearch = new System.Windows.Forms.ToolStripLabel();
            this.tstxtSearch = new SearchTextBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tvwSlaveInfo = new System.Windows.Forms.TreeView();
            this.gbxParameter = new System.Windows.Forms.GroupBox();
            this.tspParameter.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tspParameter
            // 
            this.tspParameter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnOpen,
            this.tsbtnSave,
            this.tsbtnSaveAs,
            this.toolStripSeparator1,
            this.tslblSearch,
            this.tstxtSearch});
            this.tspParameter.Name = "tspParameter";
            // 
            // tsbtnOpen
            // 
            this.tsbtnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnOpen.Name = "tsbtnOpen";
            resources.ApplyResources(this.tsbtnOpen, "tsbtnOpen");
            this.tsbtnOpen.Click += new System.EventHandler(this.tsbtnOpen_Click);
            // 
            // tsbtnSave
            // 
            this.tsbtnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnSave.Name = "tsbtnSave";
            resources.ApplyResources(this.tsbtnSave, "tsbtnSave");
            this.tsbtnSave.Click += new System.EventHandler(this.tsbtnSave_Click);
            // 
            // tsbtnSaveAs
            // 
            this.tsbtnSaveAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnSaveAs.Name = "tsbtnSaveAs";
            resources.ApplyResources(this.tsbtnSaveAs, "tsbtnSaveAs");
            this.tsbtnSaveAs.Click += new System.EventHandler(this.tsbtnSaveAs_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // tslblSearch
            // 
            this.tslblSearch.Name = "tslblSearch";
            resources.ApplyResources(this.tslblSearch, "tslblSearch");
            // 
            // tstxtSearch
            // 
            this.tstxtSearch.Name = "tstxtSearch";
            this.tstxtSearch.Size = new System.Drawing.Size(120, 25);
            this.tstxtSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tstxtSearch_KeyUp);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.tvwSlaveInfo);
            this.splitContainer1.Panel2.Controls.Add(this.gbxParameter);
            this.splitContainer1.Size = new System.Drawing.Size(1000, 615);
            this.splitContainer1.SplitterDistance = 300;
            // 
            // tvwSlaveInfo
            // 
            this.tvwSlaveInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvwSlaveInfo.HideSelection = false;
            this.tvwSlaveInfo.Name = "tvwSlaveInfo";
            this.tvwSlaveInfo.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwSlaveInfo_AfterSelect);
            // 
            // gbxParameter
            // 
            this.gbxParameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxParameter.Name = "gbxParameter";
            this.gbxParameter.TabStop = false;
            // 
            // OfflineParameterConfig
            // 
            this.ClientSize = new System.Drawing.Size(1000, 640);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.tspParameter);
            this.Name = "OfflineParameterConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.OfflineParameterConfig_Load);
            this.tspParameter.ResumeLayout(false);
            this.tspParameter.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip tspParameter;
        private System.Windows.Forms.ToolStripButton tsbtnOpen;
        private System.Windows.Forms.ToolStripButton tsbtnSave;
        private System.Windows.Forms.ToolStripButton tsbtnSaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel tslblSearch;
        private SearchTextBox tstxtSearch;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView tvwSlaveInfo;
        private System.Windows.Forms.GroupBox gbxParameter;
    }
}
