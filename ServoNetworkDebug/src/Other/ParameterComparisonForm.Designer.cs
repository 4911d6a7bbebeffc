namespace ServoNetworkDebug.Other
{
    partial class ParameterComparisonForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterComparisonForm));
            this.pnlDrives = new System.Windows.Forms.FlowLayoutPanel();
            this.cmbFirst = new System.Windows.Forms.ComboBox();
            this.cmbSecond = new System.Windows.Forms.ComboBox();
            this.dgvDiff = new System.Windows.Forms.DataGridView();
            this.colAxis = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSerial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFirst = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSecond = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlDrives.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDiff)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlDrives
            // 
            this.pnlDrives.AutoSize = true;
            this.pnlDrives.Controls.Add(this.cmbFirst);
            this.pnlDrives.Controls.Add(this.cmbSecond);
            this.pnlDrives.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDrives.Name = "pnlDrives";
            // 
            // cmbFirst
            // 
            this.cmbFirst.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFirst.Name = "cmbFirst";
            this.cmbFirst.Size = new System.Drawing.Size(300, 23);
            this.cmbFirst.SelectedIndexChanged += new System.EventHandler(this.cmbDrive_SelectedIndexChanged);
            // 
            // cmbSecond
            // 
            this.cmbSecond.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSecond.Name = "cmbSecond";
            this.cmbSecond.Size = new System.Drawing.Size(300, 23);
            this.cmbSecond.SelectedIndexChanged += new System.EventHandler(this.cmbDrive_SelectedIndexChanged);
            // 
            // dgvDiff
            // 
            this.dgvDiff.AllowUserToAddRows = false;
            this.dgvDiff.AllowUserToDeleteRows = false;
            this.dgvDiff.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvDiff.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colAxis,
            this.colSerial,
            this.colName,
            this.colFirst,
            this.colSecond});
            this.dgvDiff.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDiff.Name = "dgvDiff";
            this.dgvDiff.ReadOnly = true;
            this.dgvDiff.RowHeadersVisible = false;
            // 
            // colAxis
            // 
            this.colAxis.FillWeight = 30F;
            this.colAxis.Name = "colAxis";
            resources.ApplyResources(this.colAxis, "colAxis");
            // 
            // colSerial
            // 
            this.colSerial.FillWeight = 60F;
            this.colSerial.Name = "colSerial";
            resources.ApplyResources(this.colSerial, "colSerial");
            // 
            // colName
            // 
            this.colName.FillWeight = 150F;
            this.colName.Name = "colName";
            resources.ApplyResources(this.colName, "colName");
            // 
            // colFirst
            // 
            this.colFirst.FillWeight = 70F;
            this.colFirst.Name = "colFirst";
            resources.ApplyResources(this.colFirst, "colFirst");
            // 
            // colSecond
            // 
            this.colSecond.FillWeight = 70F;
            this.colSecond.Name = "colSecond";
            resources.ApplyResources(this.colSecond, "colSecond");
            // 
            // ParameterComparisonForm
            // 
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.dgvDiff);
            this.Controls.Add(this.pnlDrives);
            this.Name = "ParameterComparisonForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            this.pnlDrives.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDiff)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel pnlDrives;
        private System.Windows.Forms.ComboBox cmbFirst;
        private System.Windows.Forms.ComboBox cmbSecond;
        private System.Windows.Forms.DataGridView dgvDiff;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAxis;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSerial;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFirst;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSecond;
    }
}
