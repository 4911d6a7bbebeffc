namespace Servo.VersionSwitch
{
    partial class VersionAttribute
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VersionAttribute));
            this.lblDescription = new System.Windows.Forms.Label();
            this.lvParas = new System.Windows.Forms.ListView();
            this.colAxis = new System.Windows.Forms.ColumnHeader();
            this.colSerial = new System.Windows.Forms.ColumnHeader();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // lvParas
            // 
            resources.ApplyResources(this.lvParas, "lvParas");
            this.lvParas.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colAxis,
            this.colSerial});
            this.lvParas.FullRowSelect = true;
            this.lvParas.Name = "lvParas";
            this.lvParas.View = System.Windows.Forms.View.Details;
            // 
            // colAxis
            // 
            resources.ApplyResources(this.colAxis, "colAxis");
            // 
            // colSerial
            // 
            resources.ApplyResources(this.colSerial, "colSerial");
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // VersionAttribute
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lvParas);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VersionAttribute";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.VersionAttribute_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.ListView lvParas;
        private System.Windows.Forms.ColumnHeader colAxis;
        private System.Windows.Forms.ColumnHeader colSerial;
        private System.Windows.Forms.Button btnOK;
    }
}
