namespace ServoMechanicalProperties
{
    partial class MechanicalPropertyForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MechanicalPropertyForm));
            this.zgcMech = new ZedGraph.ZedGraphControl();
            this.pnlSettings = new System.Windows.Forms.Panel();
            this.lblAxis = new System.Windows.Forms.Label();
            this.cboAxis = new System.Windows.Forms.ComboBox();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.nudSpeed = new System.Windows.Forms.NumericUpDown();
            this.lblStartFreq = new System.Windows.Forms.Label();
            this.nudStartFreq = new System.Windows.Forms.NumericUpDown();
            this.lblEndFreq = new System.Windows.Forms.Label();
            this.nudEndFreq = new System.Windows.Forms.NumericUpDown();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.pnlSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStartFreq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEndFreq)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.zgcMech, "zgcMech");
            this.zgcMech.Name = "zgcMech";
            resources.ApplyResources(this.pnlSettings, "pnlSettings");
            this.pnlSettings.Controls.Add(this.lblAxis);
            this.pnlSettings.Controls.Add(this.cboAxis);
            this.pnlSettings.Controls.Add(this.lblSpeed);
            this.pnlSettings.Controls.Add(this.nudSpeed);
            this.pnlSettings.Controls.Add(this.lblStartFreq);
            this.pnlSettings.Controls.Add(this.nudStartFreq);
            this.pnlSettings.Controls.Add(this.lblEndFreq);
            this.pnlSettings.Controls.Add(this.nudEndFreq);
            this.pnlSettings.Controls.Add(this.btnStart);
            this.pnlSettings.Controls.Add(this.btnStop);
            this.pnlSettings.Controls.Add(this.btnSave);
            this.pnlSettings.Controls.Add(this.btnOpen);
            this.pnlSettings.Name = "pnlSettings";
            resources.ApplyResources(this.lblAxis, "lblAxis");
            this.lblAxis.Name = "lblAxis";
            resources.ApplyResources(this.cboAxis, "cboAxis");
            this.cboAxis.Name = "cboAxis";
            this.cboAxis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAxis.SelectedIndexChanged += new System.EventHandler(this.cboAxis_SelectedIndexChanged);
            resources.ApplyResources(this.lblSpeed, "lblSpeed");
            this.lblSpeed.Name = "lblSpeed";
            resources.ApplyResources(this.nudSpeed, "nudSpeed");
            this.nudSpeed.Name = "nudSpeed";
            this.nudSpeed.Maximum = new decimal(new int[] { 6000, 0, 0, 0 });
            this.nudSpeed.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudSpeed.Value = new decimal(new int[] { 100, 0, 0, 0 });
            resources.ApplyResources(this.lblStartFreq, "lblStartFreq");
            this.lblStartFreq.Name = "lblStartFreq";
            resources.ApplyResources(this.nudStartFreq, "nudStartFreq");
            this.nudStartFreq.Name = "nudStartFreq";
            this.nudStartFreq.Maximum = new decimal(new int[] { 4000, 0, 0, 0 });
            this.nudStartFreq.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudStartFreq.Value = new decimal(new int[] { 10, 0, 0, 0 });
            resources.ApplyResources(this.lblEndFreq, "lblEndFreq");
            this.lblEndFreq.Name = "lblEndFreq";
            resources.ApplyResources(this.nudEndFreq, "nudEndFreq");
            this.nudEndFreq.Name = "nudEndFreq";
            this.nudEndFreq.Maximum = new decimal(new int[] { 4000, 0, 0, 0 });
            this.nudEndFreq.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudEndFreq.Value = new decimal(new int[] { 2000, 0, 0, 0 });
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
            resources.ApplyResources(this.btnOpen, "btnOpen");
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.zgcMech);
            this.Controls.Add(this.pnlSettings);
            this.Name = "MechanicalPropertyForm";
            this.Load += new System.EventHandler(this.MechanicalPropertyForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MechanicalPropertyForm_FormClosed);
            this.pnlSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStartFreq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEndFreq)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ZedGraph.ZedGraphControl zgcMech;
        private System.Windows.Forms.Panel pnlSettings;
        private System.Windows.Forms.Label lblAxis;
        private System.Windows.Forms.ComboBox cboAxis;
        private System.Windows.Forms.Label lblSpeed;
        private System.Windows.Forms.NumericUpDown nudSpeed;
        private System.Windows.Forms.Label lblStartFreq;
        private System.Windows.Forms.NumericUpDown nudStartFreq;
        private System.Windows.Forms.Label lblEndFreq;
        private System.Windows.Forms.NumericUpDown nudEndFreq;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnOpen;
    }
}
