namespace ServoGainAdjustment.AutomaticTuning
{
    partial class OldAutotuneForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OldAutotuneForm));
            this.SuspendLayout();
            // 
            // OldAutotuneForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "OldAutotuneForm";
            this.Load += new System.EventHandler(this.OldAutotuneForm_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
