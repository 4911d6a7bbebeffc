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
            this.SuspendLayout();
            // 
            // CurveCollection
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "CurveCollection";
            this.Load += new System.EventHandler(this.CurveCollection_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
