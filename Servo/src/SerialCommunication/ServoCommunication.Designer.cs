namespace Servo.SerialCommunication
{
    partial class ServoCommunication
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServoCommunication));
            this.lblPort = new System.Windows.Forms.Label();
            this.cboPort = new System.Windows.Forms.ComboBox();
            this.lblBaudRate = new System.Windows.Forms.Label();
            this.cboBaudRate = new System.Windows.Forms.ComboBox();
            this.lblParity = new System.Windows.Forms.Label();
            this.cboParity = new System.Windows.Forms.ComboBox();
            this.lblStopBits = new System.Windows.Forms.Label();
            this.cboStopBits = new System.Windows.Forms.ComboBox();
            this.lblAxisCount = new System.Windows.Forms.Label();
            this.cboAxisCount = new System.Windows.Forms.ComboBox();
            this.btnConnect = new System.Windows.Forms.Button();
            this.btnDisconnect = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblPort
            // 
            resources.ApplyResources(this.lblPort, "lblPort");
            this.lblPort.Name = "lblPort";
            // 
            // cboPort
            // 
            resources.ApplyResources(this.cboPort, "cboPort");
            this.cboPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPort.Name = "cboPort";
            // 
            // lblBaudRate
            // 
            resources.ApplyResources(this.lblBaudRate, "lblBaudRate");
            this.lblBaudRate.Name = "lblBaudRate";
            // 
            // cboBaudRate
            // 
            resources.ApplyResources(this.cboBaudRate, "cboBaudRate");
            this.cboBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBaudRate.Items.AddRange(new object[] {
            300, 600, 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200, 192000, 256000, 288000,
            384000, 512000, 576000, 768000, 1000000, 2000000, 3000000, 4000000, 5000000, 6000000});
            this.cboBaudRate.Name = "cboBaudRate";
            // 
            // lblParity
            // 
            resources.ApplyResources(this.lblParity, "lblParity");
            this.lblParity.Name = "lblParity";
            // 
            // cboParity
            // 
            resources.ApplyResources(this.cboParity, "cboParity");
            this.cboParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboParity.Items.AddRange(new object[] {
            resources.GetString("cboParity.Items"),
            resources.GetString("cboParity.Items1"),
            resources.GetString("cboParity.Items2")});
            this.cboParity.Name = "cboParity";
            // 
            // lblStopBits
            // 
            resources.ApplyResources(this.lblStopBits, "lblStopBits");
            this.lblStopBits.Name = "lblStopBits";
            // 
            // cboStopBits
            // 
            resources.ApplyResources(this.cboStopBits, "cboStopBits");
            this.cboStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStopBits.Items.AddRange(new object[] { 1, 2 });
            this.cboStopBits.Name = "cboStopBits";
            // 
            // lblAxisCount
            // 
            resources.ApplyResources(this.lblAxisCount, "lblAxisCount");
            this.lblAxisCount.Name = "lblAxisCount";
            // 
            // cboAxisCount
            // 
            resources.ApplyResources(this.cboAxisCount, "cboAxisCount");
            this.cboAxisCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAxisCount.Items.AddRange(new object[] { 1, 2, 3, 4, 5, 6, 7, 8 });
            this.cboAxisCount.Name = "cboAxisCount";
            // 
            // btnConnect
            // 
            resources.ApplyResources(this.btnConnect, "btnConnect");
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // btnDisconnect
            // 
            resources.ApplyResources(this.btnDisconnect, "btnDisconnect");
            this.btnDisconnect.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ServoCommunication
            // 
            this.AcceptButton = this.btnConnect;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.cboPort);
            this.Controls.Add(this.lblBaudRate);
            this.Controls.Add(this.cboBaudRate);
            this.Controls.Add(this.lblParity);
            this.Controls.Add(this.cboParity);
            this.Controls.Add(this.lblStopBits);
            this.Controls.Add(this.cboStopBits);
            this.Controls.Add(this.lblAxisCount);
            this.Controls.Add(this.cboAxisCount);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.btnDisconnect);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ServoCommunication";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.ComboBox cboPort;
        private System.Windows.Forms.Label lblBaudRate;
        private System.Windows.Forms.ComboBox cboBaudRate;
        private System.Windows.Forms.Label lblParity;
        private System.Windows.Forms.ComboBox cboParity;
        private System.Windows.Forms.Label lblStopBits;
        private System.Windows.Forms.ComboBox cboStopBits;
        private System.Windows.Forms.Label lblAxisCount;
        private System.Windows.Forms.ComboBox cboAxisCount;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Button btnDisconnect;
        private System.Windows.Forms.Button btnCancel;
    }
}
