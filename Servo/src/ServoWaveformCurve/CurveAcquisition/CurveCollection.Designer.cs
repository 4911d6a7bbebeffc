namespace ServoWaveformCurve.CurveAcquisition
{
    partial class CurveCollection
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CurveCollection));
            this.zgcCurve = new ZedGraph.ZedGraphControl();
            this.pnlSettings = new System.Windows.Forms.Panel();
            this.lblAxis = new System.Windows.Forms.Label();
            this.cboAxis = new System.Windows.Forms.ComboBox();
            this.lblFreq = new System.Windows.Forms.Label();
            this.cboFreq = new System.Windows.Forms.ComboBox();
            this.lblCount = new System.Windows.Forms.Label();
            this.nudCount = new System.Windows.Forms.NumericUpDown();
            this.lblMode = new System.Windows.Forms.Label();
            this.cboMode = new System.Windows.Forms.ComboBox();
            this.lblTrigChannel = new System.Windows.Forms.Label();
            this.cboTrigChannel = new System.Windows.Forms.ComboBox();
            this.lblThreshold = new System.Windows.Forms.Label();
            this.nudThreshold = new System.Windows.Forms.NumericUpDown();
            this.lblCondition = new System.Windows.Forms.Label();
            this.cboCondition = new System.Windows.Forms.ComboBox();
            this.grpChannels = new System.Windows.Forms.GroupBox();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.pnlSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThreshold)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.zgcCurve, "zgcCurve");
            this.zgcCurve.Name = "zgcCurve";
            resources.ApplyResources(this.pnlSettings, "pnlSettings");
            this.pnlSettings.Controls.Add(this.lblAxis);
            this.pnlSettings.Controls.Add(this.cboAxis);
            this.pnlSettings.Controls.Add(this.lblFreq);
            this.pnlSettings.Controls.Add(this.cboFreq);
            this.pnlSettings.Controls.Add(this.lblCount);
            this.pnlSettings.Controls.Add(this.nudCount);
            this.pnlSettings.Controls.Add(this.lblMode);
            this.pnlSettings.Controls.Add(this.cboMode);
            this.pnlSettings.Controls.Add(this.lblTrigChannel);
            this.pnlSettings.Controls.Add(this.cboTrigChannel);
            this.pnlSettings.Controls.Add(this.lblThreshold);
            this.pnlSettings.Controls.Add(this.nudThreshold);
            this.pnlSettings.Controls.Add(this.lblCondition);
            this.pnlSettings.Controls.Add(this.cboCondition);
            this.pnlSettings.Controls.Add(this.grpChannels);
            this.pnlSettings.Controls.Add(this.btnStart);
            this.pnlSettings.Controls.Add(this.btnStop);
            this.pnlSettings.Controls.Add(this.btnSave);
            this.pnlSettings.Name = "pnlSettings";
            resources.ApplyResources(this.lblAxis, "lblAxis");
            this.lblAxis.Name = "lblAxis";
            resources.ApplyResources(this.cboAxis, "cboAxis");
            this.cboAxis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAxis.Name = "cboAxis";
            resources.ApplyResources(this.lblFreq, "lblFreq");
            this.lblFreq.Name = "lblFreq";
            resources.ApplyResources(this.cboFreq, "cboFreq");
            this.cboFreq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFreq.Name = "cboFreq";
            resources.ApplyResources(this.lblCount, "lblCount");
            this.lblCount.Name = "lblCount";
            resources.ApplyResources(this.nudCount, "nudCount");
            this.nudCount.Maximum = new decimal(new int[] { 2000, 0, 0, 0 });
            this.nudCount.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.nudCount.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nudCount.Name = "nudCount";
            resources.ApplyResources(this.lblMode, "lblMode");
            this.lblMode.Name = "lblMode";
            resources.ApplyResources(this.cboMode, "cboMode");
            this.cboMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMode.Items.AddRange(new object[] {
            resources.GetString("cboMode.Items"),
            resources.GetString("cboMode.Items1")});
            this.cboMode.Name = "cboMode";
            resources.ApplyResources(this.lblTrigChannel, "lblTrigChannel");
            this.lblTrigChannel.Name = "lblTrigChannel";
            resources.ApplyResources(this.cboTrigChannel, "cboTrigChannel");
            this.cboTrigChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTrigChannel.Items.AddRange(new object[] { "CH1", "CH2", "CH3", "CH4" });
            this.cboTrigChannel.Name = "cboTrigChannel";
            resources.ApplyResources(this.lblThreshold, "lblThreshold");
            this.lblThreshold.Name = "lblThreshold";
            resources.ApplyResources(this.nudThreshold, "nudThreshold");
            this.nudThreshold.Maximum = new decimal(new int[] { 32767, 0, 0, 0 });
            this.nudThreshold.Minimum = new decimal(new int[] { 32768, 0, 0, -2147483648 });
            this.nudThreshold.Name = "nudThreshold";
            resources.ApplyResources(this.lblCondition, "lblCondition");
            this.lblCondition.Name = "lblCondition";
            resources.ApplyResources(this.cboCondition, "cboCondition");
            this.cboCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCondition.Items.AddRange(new object[] {
            resources.GetString("cboCondition.Items"),
            resources.GetString("cboCondition.Items1")});
            this.cboCondition.Name = "cboCondition";
            resources.ApplyResources(this.grpChannels, "grpChannels");
            this.grpChannels.Name = "grpChannels";
            this.grpChannels.TabStop = false;
            resources.ApplyResources(this.btnStart, "btnStart");
            this.btnStart.Name = "btnStart";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            resources.ApplyResources(this.btnStop, "btnStop");
            this.btnStop.Name = "btnStop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.zgcCurve);
            this.Controls.Add(this.pnlSettings);
            this.Name = "CurveCollection";
            this.Load += new System.EventHandler(this.CurveCollection_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CurveCollection_FormClosed);
            this.pnlSettings.ResumeLayout(false);
            this.pnlSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThreshold)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ZedGraph.ZedGraphControl zgcCurve;
        private System.Windows.Forms.Panel pnlSettings;
        private System.Windows.Forms.Label lblAxis;
        private System.Windows.Forms.ComboBox cboAxis;
        private System.Windows.Forms.Label lblFreq;
        private System.Windows.Forms.ComboBox cboFreq;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.NumericUpDown nudCount;
        private System.Windows.Forms.Label lblMode;
        private System.Windows.Forms.ComboBox cboMode;
        private System.Windows.Forms.Label lblTrigChannel;
        private System.Windows.Forms.ComboBox cboTrigChannel;
        private System.Windows.Forms.Label lblThreshold;
        private System.Windows.Forms.NumericUpDown nudThreshold;
        private System.Windows.Forms.Label lblCondition;
        private System.Windows.Forms.ComboBox cboCondition;
        private System.Windows.Forms.GroupBox grpChannels;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnSave;
    }
}
