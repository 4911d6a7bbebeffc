namespace ServoTestRun
{
    partial class TestRunForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestRunForm));
            this.lblAxis = new System.Windows.Forms.Label();
            this.cboAxis = new System.Windows.Forms.ComboBox();
            this.chkServoOn = new System.Windows.Forms.CheckBox();
            this.lblJogSpeed = new System.Windows.Forms.Label();
            this.nudJogSpeed = new System.Windows.Forms.NumericUpDown();
            this.lblJogUnit = new System.Windows.Forms.Label();
            this.btnReverse = new System.Windows.Forms.Button();
            this.btnForward = new System.Windows.Forms.Button();
            this.lblStateCaption = new System.Windows.Forms.Label();
            this.lblState = new System.Windows.Forms.Label();
            this.lblSpeedCaption = new System.Windows.Forms.Label();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.nudJogSpeed)).BeginInit();
            this.SuspendLayout();
            // 
            // lblAxis
            // 
            resources.ApplyResources(this.lblAxis, "lblAxis");
            this.lblAxis.Name = "lblAxis";
            // 
            // cboAxis
            // 
            this.cboAxis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAxis.FormattingEnabled = true;
            resources.ApplyResources(this.cboAxis, "cboAxis");
            this.cboAxis.Name = "cboAxis";
            this.cboAxis.SelectedIndexChanged += new System.EventHandler(this.cboAxis_SelectedIndexChanged);
            // 
            // chkServoOn
            // 
            this.chkServoOn.Appearance = System.Windows.Forms.Appearance.Button;
            resources.ApplyResources(this.chkServoOn, "chkServoOn");
            this.chkServoOn.Name = "chkServoOn";
            this.chkServoOn.CheckedChanged += new System.EventHandler(this.chkServoOn_CheckedChanged);
            // 
            // lblJogSpeed
            // 
            resources.ApplyResources(this.lblJogSpeed, "lblJogSpeed");
            this.lblJogSpeed.Name = "lblJogSpeed";
            // 
            // nudJogSpeed
            // 
            resources.ApplyResources(this.nudJogSpeed, "nudJogSpeed");
            this.nudJogSpeed.Name = "nudJogSpeed";
            // 
            // lblJogUnit
            // 
            resources.ApplyResources(this.lblJogUnit, "lblJogUnit");
            this.lblJogUnit.Name = "lblJogUnit";
            // 
            // btnReverse
            // 
            resources.ApplyResources(this.btnReverse, "btnReverse");
            this.btnReverse.Name = "btnReverse";
            this.btnReverse.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnJog_MouseDown);
            this.btnReverse.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnJog_MouseUp);
            // 
            // btnForward
            // 
            resources.ApplyResources(this.btnForward, "btnForward");
            this.btnForward.Name = "btnForward";
            this.btnForward.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnJog_MouseDown);
            this.btnForward.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnJog_MouseUp);
            // 
            // lblStateCaption
            // 
            resources.ApplyResources(this.lblStateCaption, "lblStateCaption");
            this.lblStateCaption.Name = "lblStateCaption";
            // 
            // lblState
            // 
            resources.ApplyResources(this.lblState, "lblState");
            this.lblState.Name = "lblState";
            // 
            // lblSpeedCaption
            // 
            resources.ApplyResources(this.lblSpeedCaption, "lblSpeedCaption");
            this.lblSpeedCaption.Name = "lblSpeedCaption";
            // 
            // lblSpeed
            // 
            resources.ApplyResources(this.lblSpeed, "lblSpeed");
            this.lblSpeed.Name = "lblSpeed";
            // 
            // timer1
            // 
            this.timer1.Interval = 300;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // TestRunForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblAxis);
            this.Controls.Add(this.cboAxis);
            this.Controls.Add(this.chkServoOn);
            this.Controls.Add(this.lblJogSpeed);
            this.Controls.Add(this.nudJogSpeed);
            this.Controls.Add(this.lblJogUnit);
            this.Controls.Add(this.btnReverse);
            this.Controls.Add(this.btnForward);
            this.Controls.Add(this.lblStateCaption);
            this.Controls.Add(this.lblState);
            this.Controls.Add(this.lblSpeedCaption);
            this.Controls.Add(this.lblSpeed);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TestRunForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TestRunForm_FormClosing);
            this.Load += new System.EventHandler(this.TestRunForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudJogSpeed)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblAxis;
        private System.Windows.Forms.ComboBox cboAxis;
        private System.Windows.Forms.CheckBox chkServoOn;
        private System.Windows.Forms.Label lblJogSpeed;
        private System.Windows.Forms.NumericUpDown nudJogSpeed;
        private System.Windows.Forms.Label lblJogUnit;
        private System.Windows.Forms.Button btnReverse;
        private System.Windows.Forms.Button btnForward;
        private System.Windows.Forms.Label lblStateCaption;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.Label lblSpeedCaption;
        private System.Windows.Forms.Label lblSpeed;
        private System.Windows.Forms.Timer timer1;
    }
}
