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
            this.SuspendLayout();
            // 
            // ServoMonitorForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "ServoMonitorForm";
            this.Load += new System.EventHandler(this.ServoMonitorForm_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
