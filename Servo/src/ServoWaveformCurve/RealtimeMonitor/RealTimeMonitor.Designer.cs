namespace ServoWaveformCurve.RealtimeMonitor
{
    partial class RealTimeMonitor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RealTimeMonitor));
            this.zgcCurve = new ZedGraph.ZedGraphControl();
            this.pnlSettings = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.lblAxis = new System.Windows.Forms.Label();
            this.cboAxis = new System.Windows.Forms.ComboBox();
            this.lblInterval = new System.Windows.Forms.Label();
            this.nudInterval = new System.Windows.Forms.NumericUpDown();
            this.lblRange = new System.Windows.Forms.Label();
            this.lblParams = new System.Windows.Forms.Label();
            this.clbParams = new System.Windows.Forms.CheckedListBox();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.tmrDraw = new System.Windows.Forms.Timer(this.components);
            this.pnlSettings.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudInterval)).BeginInit();
            this.SuspendLayout();
            // 
            // zgcCurve
            // 
            resources.ApplyResources(this.zgcCurve, "zgcCurve");
            this.zgcCurve.Name = "zgcCurve";
            // 
            // pnlSettings
            // 
            resources.ApplyResources(this.pnlSettings, "pnlSettings");
            this.pnlSettings.Controls.Add(this.clbParams);
            this.pnlSettings.Controls.Add(this.pnlButtons);
            this.pnlSettings.Controls.Add(this.pnlTop);
            this.pnlSettings.Name = "pnlSettings";
            // 
            // pnlTop
            // 
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Controls.Add(this.lblAxis);
            this.pnlTop.Controls.Add(this.cboAxis);
            this.pnlTop.Controls.Add(this.lblInterval);
            this.pnlTop.Controls.Add(this.nudInterval);
            this.pnlTop.Controls.Add(this.lblRange);
            this.pnlTop.Controls.Add(this.lblParams);
            this.pnlTop.Name = "pnlTop";
            // 
            // pnlButtons
            // 
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Controls.Add(this.btnStart);
            this.pnlButtons.Controls.Add(this.btnStop);
            this.pnlButtons.Controls.Add(this.btnSave);
            this.pnlButtons.Name = "pnlButtons";
            // 
            // lblAxis
            // 
            resources.ApplyResources(this.lblAxis, "lblAxis");
            this.lblAxis.Name = "lblAxis";
            // 
            // cboAxis
            // 
            resources.ApplyResources(this.cboAxis, "cboAxis");
            this.cboAxis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAxis.Name = "cboAxis";
            // 
            // lblInterval
            // 
            resources.ApplyResources(this.lblInterval, "lblInterval");
            this.lblInterval.Name = "lblInterval";
            // 
            // nudInterval
            // 
            resources.ApplyResources(this.nudInterval, "nudInterval");
            this.nudInterval.Maximum = new decimal(new int[] { 60000, 0, 0, 0 });
            this.nudInterval.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudInterval.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.nudInterval.Name = "nudInterval";
            // 
            // lblRange
            // 
            resources.ApplyResources(this.lblRange, "lblRange");
            this.lblRange.Name = "lblRange";
            // 
            // lblParams
            // 
            resources.ApplyResources(this.lblParams, "lblParams");
            this.lblParams.Name = "lblParams";
            // 
            // clbParams
            // 
            resources.ApplyResources(this.clbParams, "clbParams");
            this.clbParams.CheckOnClick = true;
            this.clbParams.IntegralHeight = false;
            this.clbParams.Name = "clbParams";
            this.clbParams.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbParams_ItemCheck);
            // 
            // btnStart
            // 
            resources.ApplyResources(this.btnStart, "btnStart");
            this.btnStart.Name = "btnStart";
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnStop
            // 
            resources.ApplyResources(this.btnStop, "btnStop");
            this.btnStop.Name = "btnStop";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // tmrDraw
            // 
            this.tmrDraw.Interval = 200;
            this.tmrDraw.Tick += new System.EventHandler(this.tmrDraw_Tick);
            // 
            // RealTimeMonitor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.zgcCurve);
            this.Controls.Add(this.pnlSettings);
            this.Name = "RealTimeMonitor";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.RealTimeMonitor_FormClosed);
            this.Load += new System.EventHandler(this.RealTimeMonitor_Load);
            this.pnlSettings.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudInterval)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ZedGraph.ZedGraphControl zgcCurve;
        private System.Windows.Forms.Panel pnlSettings;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Label lblAxis;
        private System.Windows.Forms.ComboBox cboAxis;
        private System.Windows.Forms.Label lblInterval;
        private System.Windows.Forms.NumericUpDown nudInterval;
        private System.Windows.Forms.Label lblRange;
        private System.Windows.Forms.Label lblParams;
        private System.Windows.Forms.CheckedListBox clbParams;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Timer tmrDraw;
    }
}
