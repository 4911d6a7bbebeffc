namespace ServoMonitor.Monitor
{
    partial class ServoMonitorForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServoMonitorForm));
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblAxis = new System.Windows.Forms.Label();
            this.cboAxis = new System.Windows.Forms.ComboBox();
            this.lblGroup = new System.Windows.Forms.Label();
            this.cboGroup = new System.Windows.Forms.ComboBox();
            this.dgvMonitor = new ServoMonitor.MonitorGrid();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Controls.Add(this.lblAxis);
            this.pnlTop.Controls.Add(this.cboAxis);
            this.pnlTop.Controls.Add(this.lblGroup);
            this.pnlTop.Controls.Add(this.cboGroup);
            this.pnlTop.Name = "pnlTop";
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
            this.cboAxis.SelectedIndexChanged += new System.EventHandler(this.cboAxis_SelectedIndexChanged);
            // 
            // lblGroup
            // 
            resources.ApplyResources(this.lblGroup, "lblGroup");
            this.lblGroup.Name = "lblGroup";
            // 
            // cboGroup
            // 
            resources.ApplyResources(this.cboGroup, "cboGroup");
            this.cboGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGroup.Name = "cboGroup";
            this.cboGroup.SelectedIndexChanged += new System.EventHandler(this.cboGroup_SelectedIndexChanged);
            // 
            // dgvMonitor
            // 
            resources.ApplyResources(this.dgvMonitor, "dgvMonitor");
            this.dgvMonitor.Name = "dgvMonitor";
            // 
            // ServoMonitorForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.dgvMonitor);
            this.Controls.Add(this.pnlTop);
            this.Name = "ServoMonitorForm";
            this.Load += new System.EventHandler(this.ServoMonitorForm_Load);
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label lblAxis;
        private System.Windows.Forms.ComboBox cboAxis;
        private System.Windows.Forms.Label lblGroup;
        private System.Windows.Forms.ComboBox cboGroup;
        private ServoMonitor.MonitorGrid dgvMonitor;
    }
}
