namespace ServoNetworkDebug.Other
{
    partial class WriteParameterForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WriteParameterForm));
            this.dgvChanges = new System.Windows.Forms.DataGridView();
            this.colDrive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAxis = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSerial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOld = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNew = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnWrite = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvChanges)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvChanges
            // 
            this.dgvChanges.AllowUserToAddRows = false;
            this.dgvChanges.AllowUserToDeleteRows = false;
            this.dgvChanges.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvChanges.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDrive,
            this.colAxis,
            this.colSerial,
            this.colName,
            this.colOld,
            this.colNew});
            this.dgvChanges.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvChanges.Name = "dgvChanges";
            this.dgvChanges.ReadOnly = true;
            this.dgvChanges.RowHeadersVisible = false;
            // 
            // colDrive
            // 
            this.colDrive.FillWeight = 150F;
            this.colDrive.Name = "colDrive";
            resources.ApplyResources(this.colDrive, "colDrive");
            // 
            // colAxis
            // 
            this.colAxis.FillWeight = 40F;
            this.colAxis.Name = "colAxis";
            resources.ApplyResources(this.colAxis, "colAxis");
            // 
            // colSerial
            // 
            this.colSerial.FillWeight = 70F;
            this.colSerial.Name = "colSerial";
            resources.ApplyResources(this.colSerial, "colSerial");
            // 
            // colName
            // 
            this.colName.FillWeight = 150F;
            this.colName.Name = "colName";
            resources.ApplyResources(this.colName, "colName");
            // 
            // colOld
            // 
            this.colOld.FillWeight = 70F;
            this.colOld.Name = "colOld";
            resources.ApplyResources(this.colOld, "colOld");
            // 
            // colNew
            // 
            this.colNew.FillWeight = 70F;
            this.colNew.Name = "colNew";
            resources.ApplyResources(this.colNew, "colNew");
            // 
            // pnlButtons
            // 
            this.pnlButtons.AutoSize = true;
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Controls.Add(this.btnWrite);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pnlButtons.Name = "pnlButtons";
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Name = "btnClose";
            resources.ApplyResources(this.btnClose, "btnClose");
            // 
            // btnWrite
            // 
            this.btnWrite.Name = "btnWrite";
            resources.ApplyResources(this.btnWrite, "btnWrite");
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // WriteParameterForm
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(640, 400);
            this.Controls.Add(this.dgvChanges);
            this.Controls.Add(this.pnlButtons);
            this.MinimizeBox = false;
            this.Name = "WriteParameterForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.dgvChanges)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DataGridView dgvChanges;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDrive;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAxis;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSerial;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOld;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNew;
        private System.Windows.Forms.FlowLayoutPanel pnlButtons;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnWrite;
    }
}
