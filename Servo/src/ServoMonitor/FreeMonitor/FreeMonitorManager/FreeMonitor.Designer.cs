namespace ServoMonitor.FreeMonitor.FreeMonitorManager
{
    partial class FreeMonitor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FreeMonitor));
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblAxis = new System.Windows.Forms.Label();
            this.cboAxis = new System.Windows.Forms.ComboBox();
            this.lblParams = new System.Windows.Forms.Label();
            this.clbParams = new System.Windows.Forms.CheckedListBox();
            this.dgvMonitor = new ServoMonitor.MonitorGrid();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Controls.Add(this.lblAxis);
            this.pnlTop.Controls.Add(this.cboAxis);
            this.pnlTop.Controls.Add(this.lblParams);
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
            // lblParams
            // 
            resources.ApplyResources(this.lblParams, "lblParams");
            this.lblParams.Name = "lblParams";
            // 
            // clbParams
            // 
            resources.ApplyResources(this.clbParams, "clbParams");
            this.clbParams.CheckOnClick = true;
            this.clbParams.Name = "clbParams";
            this.clbParams.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbParams_ItemCheck);
            // 
            // dgvMonitor
            // 
            resources.ApplyResources(this.dgvMonitor, "dgvMonitor");
            this.dgvMonitor.Name = "dgvMonitor";
            // 
            // FreeMonitor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.dgvMonitor);
            this.Controls.Add(this.clbParams);
            this.Controls.Add(this.pnlTop);
            this.Name = "FreeMonitor";
            this.Load += new System.EventHandler(this.FreeMonitor_Load);
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label lblAxis;
        private System.Windows.Forms.ComboBox cboAxis;
        private System.Windows.Forms.Label lblParams;
        private System.Windows.Forms.CheckedListBox clbParams;
        private ServoMonitor.MonitorGrid dgvMonitor;
    }
}
