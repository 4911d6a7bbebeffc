namespace ServoGainAdjustment.AutomaticTuning
{
    partial class AutotuneForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutotuneForm));
            this.lblAxis = new System.Windows.Forms.Label();
            this.cboAxis = new System.Windows.Forms.ComboBox();
            this.lblRigidity = new System.Windows.Forms.Label();
            this.nudRigidity = new System.Windows.Forms.NumericUpDown();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblState = new System.Windows.Forms.Label();
            this.lvParams = new System.Windows.Forms.ListView();
            this.colSerial = new System.Windows.Forms.ColumnHeader();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colValue = new System.Windows.Forms.ColumnHeader();
            this.colUnit = new System.Windows.Forms.ColumnHeader();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.nudRigidity)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.lblAxis, "lblAxis");
            this.lblAxis.Name = "lblAxis";
            this.cboAxis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAxis.FormattingEnabled = true;
            resources.ApplyResources(this.cboAxis, "cboAxis");
            this.cboAxis.Name = "cboAxis";
            this.cboAxis.SelectedIndexChanged += new System.EventHandler(this.cboAxis_SelectedIndexChanged);
            resources.ApplyResources(this.lblRigidity, "lblRigidity");
            this.lblRigidity.Name = "lblRigidity";
            resources.ApplyResources(this.nudRigidity, "nudRigidity");
            this.nudRigidity.Name = "nudRigidity";
            resources.ApplyResources(this.btnStart, "btnStart");
            this.btnStart.Name = "btnStart";
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            resources.ApplyResources(this.btnStop, "btnStop");
            this.btnStop.Name = "btnStop";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            resources.ApplyResources(this.lblState, "lblState");
            this.lblState.Name = "lblState";
            this.lvParams.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSerial,
            this.colName,
            this.colValue,
            this.colUnit});
            this.lvParams.FullRowSelect = true;
            this.lvParams.GridLines = true;
            resources.ApplyResources(this.lvParams, "lvParams");
            this.lvParams.Name = "lvParams";
            this.lvParams.View = System.Windows.Forms.View.Details;
            resources.ApplyResources(this.colSerial, "colSerial");
            resources.ApplyResources(this.colName, "colName");
            resources.ApplyResources(this.colValue, "colValue");
            resources.ApplyResources(this.colUnit, "colUnit");
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lvParams);
            this.Controls.Add(this.lblState);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.nudRigidity);
            this.Controls.Add(this.lblRigidity);
            this.Controls.Add(this.cboAxis);
            this.Controls.Add(this.lblAxis);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutotuneForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AutotuneForm_FormClosing);
            this.Load += new System.EventHandler(this.AutotuneForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudRigidity)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblAxis;
        private System.Windows.Forms.ComboBox cboAxis;
        private System.Windows.Forms.Label lblRigidity;
        private System.Windows.Forms.NumericUpDown nudRigidity;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.ListView lvParams;
        private System.Windows.Forms.ColumnHeader colSerial;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colValue;
        private System.Windows.Forms.ColumnHeader colUnit;
        private System.Windows.Forms.Timer timer1;
    }
}
