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
            this.SuspendLayout();
            // 
            // FreeMonitor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "FreeMonitor";
            this.Load += new System.EventHandler(this.FreeMonitor_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
