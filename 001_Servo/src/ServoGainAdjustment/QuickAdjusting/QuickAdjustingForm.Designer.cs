namespace ServoGainAdjustment.QuickAdjusting
{
    partial class QuickAdjustingForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuickAdjustingForm));
            this.SuspendLayout();
            // 
            // QuickAdjustingForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "QuickAdjustingForm";
            this.Load += new System.EventHandler(this.QuickAdjustingForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.QuickAdjustingForm_FormClosed);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
