namespace Servo.Tool.ElectronicGearRatio
{
    partial class ElectronicGearRatio
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElectronicGearRatio));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tvwMechStructure = new System.Windows.Forms.TreeView();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.DG = new Servo.DataGridViewEx.DataGridViewEx();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblSpec = new System.Windows.Forms.Label();
            this.nudSpecification = new System.Windows.Forms.NumericUpDown();
            this.lblSpecUnit = new System.Windows.Forms.Label();
            this.lblReduRatio = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.nudDeceRatDen = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.nudDeceRatMol = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbResolution = new System.Windows.Forms.ComboBox();
            this.nudCommUnit = new System.Windows.Forms.NumericUpDown();
            this.lblCommUnit = new System.Windows.Forms.Label();
            this.btnCalculation = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSpecification)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDeceRatDen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDeceRatMol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCommUnit)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tvwMechStructure, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tvwMechStructure
            // 
            resources.ApplyResources(this.tvwMechStructure, "tvwMechStructure");
            this.tvwMechStructure.Name = "tvwMechStructure";
            this.tvwMechStructure.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwMechStructure_AfterSelect);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.DG, 0, 6);
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.label3, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.lblSpec, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.nudSpecification, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblSpecUnit, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblReduRatio, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.panel1, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this.label7, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.cmbResolution, 2, 3);
            this.tableLayoutPanel2.Controls.Add(this.nudCommUnit, 2, 4);
            this.tableLayoutPanel2.Controls.Add(this.lblCommUnit, 3, 4);
            this.tableLayoutPanel2.Controls.Add(this.btnCalculation, 2, 5);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // DG
            // 
            resources.ApplyResources(this.DG, "DG");
            this.DG.AllowUserToAddRows = false;
            this.DG.AllowUserToResizeColumns = false;
            this.DG.AllowUserToResizeRows = false;
            this.DG.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DG.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column2,
            this.Column3,
            this.Column1,
            this.Column4,
            this.Column5,
            this.Column6});
            this.tableLayoutPanel2.SetColumnSpan(this.DG, 4);
            this.DG.Name = "DG";
            this.DG.RowHeadersVisible = false;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.DG.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.DG.RowTemplate.Height = 23;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column1
            // 
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column4
            // 
            resources.ApplyResources(this.Column4, "Column4");
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column5
            // 
            resources.ApplyResources(this.Column5, "Column5");
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column6
            // 
            resources.ApplyResources(this.Column6, "Column6");
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.tableLayoutPanel2.SetColumnSpan(this.label1, 3);
            this.label1.Name = "label1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.tableLayoutPanel2.SetColumnSpan(this.label3, 2);
            this.label3.Name = "label3";
            // 
            // lblSpec
            // 
            resources.ApplyResources(this.lblSpec, "lblSpec");
            this.lblSpec.Name = "lblSpec";
            // 
            // nudSpecification
            // 
            resources.ApplyResources(this.nudSpecification, "nudSpecification");
            this.nudSpecification.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSpecification.Name = "nudSpecification";
            this.nudSpecification.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.nudSpecification.ValueChanged += new System.EventHandler(this.nud_ValueChanged);
            // 
            // lblSpecUnit
            // 
            resources.ApplyResources(this.lblSpecUnit, "lblSpecUnit");
            this.lblSpecUnit.Name = "lblSpecUnit";
            // 
            // lblReduRatio
            // 
            resources.ApplyResources(this.lblReduRatio, "lblReduRatio");
            this.lblReduRatio.Name = "lblReduRatio";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.tableLayoutPanel2.SetColumnSpan(this.panel1, 2);
            this.panel1.Controls.Add(this.nudDeceRatDen);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.nudDeceRatMol);
            this.panel1.Name = "panel1";
            // 
            // nudDeceRatDen
            // 
            resources.ApplyResources(this.nudDeceRatDen, "nudDeceRatDen");
            this.nudDeceRatDen.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudDeceRatDen.Name = "nudDeceRatDen";
            this.nudDeceRatDen.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudDeceRatDen.ValueChanged += new System.EventHandler(this.nud_ValueChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // nudDeceRatMol
            // 
            resources.ApplyResources(this.nudDeceRatMol, "nudDeceRatMol");
            this.nudDeceRatMol.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudDeceRatMol.Name = "nudDeceRatMol";
            this.nudDeceRatMol.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudDeceRatMol.ValueChanged += new System.EventHandler(this.nud_ValueChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.tableLayoutPanel2.SetColumnSpan(this.label7, 2);
            this.label7.Name = "label7";
            // 
            // cmbResolution
            // 
            resources.ApplyResources(this.cmbResolution, "cmbResolution");
            this.cmbResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbResolution.FormattingEnabled = true;
            this.cmbResolution.Name = "cmbResolution";
            this.cmbResolution.SelectedIndexChanged += new System.EventHandler(this.cmbResolution_SelectedIndexChanged);
            // 
            // nudCommUnit
            // 
            resources.ApplyResources(this.nudCommUnit, "nudCommUnit");
            this.nudCommUnit.DecimalPlaces = 3;
            this.nudCommUnit.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.nudCommUnit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.nudCommUnit.Name = "nudCommUnit";
            this.nudCommUnit.Value = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.nudCommUnit.ValueChanged += new System.EventHandler(this.nud_ValueChanged);
            // 
            // lblCommUnit
            // 
            resources.ApplyResources(this.lblCommUnit, "lblCommUnit");
            this.lblCommUnit.Name = "lblCommUnit";
            // 
            // btnCalculation
            // 
            resources.ApplyResources(this.btnCalculation, "btnCalculation");
            this.tableLayoutPanel2.SetColumnSpan(this.btnCalculation, 2);
            this.btnCalculation.Name = "btnCalculation";
            this.btnCalculation.UseVisualStyleBackColor = true;
            this.btnCalculation.Click += new System.EventHandler(this.btnCalculation_Click);
            // 
            // ElectronicGearRatio
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ElectronicGearRatio";
            this.Load += new System.EventHandler(this.ElectronicGearRatio_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSpecification)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudDeceRatDen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDeceRatMol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCommUnit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TreeView tvwMechStructure;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblSpec;
        private System.Windows.Forms.NumericUpDown nudSpecification;
        private System.Windows.Forms.Label lblSpecUnit;
        private System.Windows.Forms.Label lblReduRatio;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.NumericUpDown nudDeceRatDen;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown nudDeceRatMol;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbResolution;
        private System.Windows.Forms.NumericUpDown nudCommUnit;
        private System.Windows.Forms.Label lblCommUnit;
        private System.Windows.Forms.Button btnCalculation;
        private DataGridViewEx.DataGridViewEx DG;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
    }
}
