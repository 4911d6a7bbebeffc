namespace Servo.ParametersConfiguration.PDOConfig
{
    partial class CANOpenConfigForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CANOpenConfigForm));
            this.lblPdo = new System.Windows.Forms.Label();
            this.cmbPdo = new System.Windows.Forms.ComboBox();
            this.lblMap = new System.Windows.Forms.Label();
            this.lstMap = new System.Windows.Forms.ListBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.lblCount = new System.Windows.Forms.Label();
            this.nudCount = new System.Windows.Forms.NumericUpDown();
            this.lblTransType = new System.Windows.Forms.Label();
            this.nudTransType = new System.Windows.Forms.NumericUpDown();
            this.lblInhibit = new System.Windows.Forms.Label();
            this.nudInhibit = new System.Windows.Forms.NumericUpDown();
            this.lblEvent = new System.Windows.Forms.Label();
            this.nudEvent = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblPdo
            // 
            resources.ApplyResources(this.lblPdo, "lblPdo");
            this.lblPdo.Name = "lblPdo";
            // 
            // cmbPdo
            // 
            resources.ApplyResources(this.cmbPdo, "cmbPdo");
            this.cmbPdo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPdo.SelectedIndexChanged += new System.EventHandler(this.cmbPdo_SelectedIndexChanged);
            this.cmbPdo.Name = "cmbPdo";
            // 
            // lblMap
            // 
            resources.ApplyResources(this.lblMap, "lblMap");
            this.lblMap.Name = "lblMap";
            // 
            // lstMap
            // 
            resources.ApplyResources(this.lstMap, "lstMap");
            this.lstMap.SelectedIndexChanged += new System.EventHandler(this.lstMap_SelectedIndexChanged);
            this.lstMap.Name = "lstMap";
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.UseVisualStyleBackColor = true;
            // 
            // btnDel
            // 
            resources.ApplyResources(this.btnDel, "btnDel");
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            this.btnDel.Name = "btnDel";
            this.btnDel.UseVisualStyleBackColor = true;
            // 
            // btnUp
            // 
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.Click += new System.EventHandler(this.btnMove_Click);
            this.btnUp.Name = "btnUp";
            this.btnUp.UseVisualStyleBackColor = true;
            // 
            // btnDown
            // 
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.Click += new System.EventHandler(this.btnMove_Click);
            this.btnDown.Name = "btnDown";
            this.btnDown.UseVisualStyleBackColor = true;
            // 
            // lblCount
            // 
            resources.ApplyResources(this.lblCount, "lblCount");
            this.lblCount.Name = "lblCount";
            // 
            // nudCount
            // 
            resources.ApplyResources(this.nudCount, "nudCount");
            this.nudCount.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
            this.nudCount.ValueChanged += new System.EventHandler(this.nud_ValueChanged);
            this.nudCount.Name = "nudCount";
            // 
            // lblTransType
            // 
            resources.ApplyResources(this.lblTransType, "lblTransType");
            this.lblTransType.Name = "lblTransType";
            // 
            // nudTransType
            // 
            resources.ApplyResources(this.nudTransType, "nudTransType");
            this.nudTransType.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudTransType.ValueChanged += new System.EventHandler(this.nud_ValueChanged);
            this.nudTransType.Name = "nudTransType";
            // 
            // lblInhibit
            // 
            resources.ApplyResources(this.lblInhibit, "lblInhibit");
            this.lblInhibit.Name = "lblInhibit";
            // 
            // nudInhibit
            // 
            resources.ApplyResources(this.nudInhibit, "nudInhibit");
            this.nudInhibit.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.nudInhibit.ValueChanged += new System.EventHandler(this.nud_ValueChanged);
            this.nudInhibit.Name = "nudInhibit";
            // 
            // lblEvent
            // 
            resources.ApplyResources(this.lblEvent, "lblEvent");
            this.lblEvent.Name = "lblEvent";
            // 
            // nudEvent
            // 
            resources.ApplyResources(this.nudEvent, "nudEvent");
            this.nudEvent.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.nudEvent.ValueChanged += new System.EventHandler(this.nud_ValueChanged);
            this.nudEvent.Name = "nudEvent";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // CANOpenConfigForm
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.lblPdo);
            this.Controls.Add(this.cmbPdo);
            this.Controls.Add(this.lblMap);
            this.Controls.Add(this.lstMap);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.nudCount);
            this.Controls.Add(this.lblTransType);
            this.Controls.Add(this.nudTransType);
            this.Controls.Add(this.lblInhibit);
            this.Controls.Add(this.nudInhibit);
            this.Controls.Add(this.lblEvent);
            this.Controls.Add(this.nudEvent);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CANOpenConfigForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblPdo;
        private System.Windows.Forms.ComboBox cmbPdo;
        private System.Windows.Forms.Label lblMap;
        private System.Windows.Forms.ListBox lstMap;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.NumericUpDown nudCount;
        private System.Windows.Forms.Label lblTransType;
        private System.Windows.Forms.NumericUpDown nudTransType;
        private System.Windows.Forms.Label lblInhibit;
        private System.Windows.Forms.NumericUpDown nudInhibit;
        private System.Windows.Forms.Label lblEvent;
        private System.Windows.Forms.NumericUpDown nudEvent;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
