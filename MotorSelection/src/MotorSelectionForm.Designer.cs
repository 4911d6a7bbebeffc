namespace MotorSelection
{
    partial class MotorSelectionForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MotorSelectionForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpMechanism = new System.Windows.Forms.TabPage();
            this.tlpMechanism = new System.Windows.Forms.TableLayoutPanel();
            this.gbParts = new System.Windows.Forms.GroupBox();
            this.lbParts = new System.Windows.Forms.ListBox();
            this.gbMechanism = new System.Windows.Forms.GroupBox();
            this.lbMechanism = new System.Windows.Forms.ListBox();
            this.gbValues = new System.Windows.Forms.GroupBox();
            this.dgvPartValues = new System.Windows.Forms.DataGridView();
            this.colParamName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colParamValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colParamUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.tpMotionModel = new System.Windows.Forms.TabPage();
            this.motionModelControl1 = new MotorSelection.MotionModel.MotionModelControl();
            this.tpSelection = new System.Windows.Forms.TabPage();
            this.tlpSelection = new System.Windows.Forms.TableLayoutPanel();
            this.gbLevelSet = new System.Windows.Forms.GroupBox();
            this.dgvLevelSet = new System.Windows.Forms.DataGridView();
            this.colLevelName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLevelValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sdMotorSelectControl1 = new MotorSelection.MotorSelect.StepDriver.SdMotorSelectControl();
            this.tabControl1.SuspendLayout();
            this.tpMechanism.SuspendLayout();
            this.tlpMechanism.SuspendLayout();
            this.gbParts.SuspendLayout();
            this.gbMechanism.SuspendLayout();
            this.gbValues.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPartValues)).BeginInit();
            this.tpMotionModel.SuspendLayout();
            this.tpSelection.SuspendLayout();
            this.tlpSelection.SuspendLayout();
            this.gbLevelSet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLevelSet)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpMechanism);
            this.tabControl1.Controls.Add(this.tpMotionModel);
            this.tabControl1.Controls.Add(this.tpSelection);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tpMechanism
            // 
            this.tpMechanism.Controls.Add(this.tlpMechanism);
            resources.ApplyResources(this.tpMechanism, "tpMechanism");
            this.tpMechanism.Name = "tpMechanism";
            this.tpMechanism.UseVisualStyleBackColor = true;
            // 
            // tlpMechanism
            // 
            resources.ApplyResources(this.tlpMechanism, "tlpMechanism");
            this.tlpMechanism.Controls.Add(this.gbParts, 0, 0);
            this.tlpMechanism.Controls.Add(this.gbMechanism, 1, 0);
            this.tlpMechanism.Controls.Add(this.gbValues, 2, 0);
            this.tlpMechanism.Controls.Add(this.btnAdd, 0, 1);
            this.tlpMechanism.Controls.Add(this.btnRemove, 1, 1);
            this.tlpMechanism.SetRowSpan(this.gbValues, 2);
            this.tlpMechanism.Name = "tlpMechanism";
            // 
            // gbParts
            // 
            this.gbParts.Controls.Add(this.lbParts);
            resources.ApplyResources(this.gbParts, "gbParts");
            this.gbParts.Name = "gbParts";
            this.gbParts.TabStop = false;
            // 
            // lbParts
            // 
            resources.ApplyResources(this.lbParts, "lbParts");
            this.lbParts.FormattingEnabled = true;
            this.lbParts.Name = "lbParts";
            // 
            // gbMechanism
            // 
            this.gbMechanism.Controls.Add(this.lbMechanism);
            resources.ApplyResources(this.gbMechanism, "gbMechanism");
            this.gbMechanism.Name = "gbMechanism";
            this.gbMechanism.TabStop = false;
            // 
            // lbMechanism
            // 
            resources.ApplyResources(this.lbMechanism, "lbMechanism");
            this.lbMechanism.FormattingEnabled = true;
            this.lbMechanism.Name = "lbMechanism";
            this.lbMechanism.SelectedIndexChanged += new System.EventHandler(this.lbMechanism_SelectedIndexChanged);
            // 
            // gbValues
            // 
            this.gbValues.Controls.Add(this.dgvPartValues);
            resources.ApplyResources(this.gbValues, "gbValues");
            this.gbValues.Name = "gbValues";
            this.gbValues.TabStop = false;
            // 
            // dgvPartValues
            // 
            this.dgvPartValues.AllowUserToAddRows = false;
            this.dgvPartValues.AllowUserToDeleteRows = false;
            this.dgvPartValues.AllowUserToResizeRows = false;
            this.dgvPartValues.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPartValues.BackgroundColor = System.Drawing.Color.White;
            this.dgvPartValues.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPartValues.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colParamName,
            this.colParamValue,
            this.colParamUnit});
            resources.ApplyResources(this.dgvPartValues, "dgvPartValues");
            this.dgvPartValues.MultiSelect = false;
            this.dgvPartValues.Name = "dgvPartValues";
            this.dgvPartValues.RowHeadersVisible = false;
            this.dgvPartValues.RowTemplate.Height = 23;
            this.dgvPartValues.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPartValues_CellEndEdit);
            // 
            // colParamName
            // 
            resources.ApplyResources(this.colParamName, "colParamName");
            this.colParamName.Name = "colParamName";
            this.colParamName.ReadOnly = true;
            this.colParamName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colParamValue
            // 
            resources.ApplyResources(this.colParamValue, "colParamValue");
            this.colParamValue.Name = "colParamValue";
            this.colParamValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colParamUnit
            // 
            resources.ApplyResources(this.colParamUnit, "colParamUnit");
            this.colParamUnit.Name = "colParamUnit";
            this.colParamUnit.ReadOnly = true;
            this.colParamUnit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // tpMotionModel
            // 
            this.tpMotionModel.Controls.Add(this.motionModelControl1);
            resources.ApplyResources(this.tpMotionModel, "tpMotionModel");
            this.tpMotionModel.Name = "tpMotionModel";
            this.tpMotionModel.UseVisualStyleBackColor = true;
            // 
            // motionModelControl1
            // 
            resources.ApplyResources(this.motionModelControl1, "motionModelControl1");
            this.motionModelControl1.Name = "motionModelControl1";
            // 
            // tpSelection
            // 
            this.tpSelection.Controls.Add(this.tlpSelection);
            resources.ApplyResources(this.tpSelection, "tpSelection");
            this.tpSelection.Name = "tpSelection";
            this.tpSelection.UseVisualStyleBackColor = true;
            // 
            // tlpSelection
            // 
            resources.ApplyResources(this.tlpSelection, "tlpSelection");
            this.tlpSelection.Controls.Add(this.gbLevelSet, 0, 0);
            this.tlpSelection.Controls.Add(this.sdMotorSelectControl1, 0, 1);
            this.tlpSelection.Name = "tlpSelection";
            // 
            // gbLevelSet
            // 
            this.gbLevelSet.Controls.Add(this.dgvLevelSet);
            resources.ApplyResources(this.gbLevelSet, "gbLevelSet");
            this.gbLevelSet.Name = "gbLevelSet";
            this.gbLevelSet.TabStop = false;
            // 
            // dgvLevelSet
            // 
            this.dgvLevelSet.AllowUserToAddRows = false;
            this.dgvLevelSet.AllowUserToDeleteRows = false;
            this.dgvLevelSet.AllowUserToResizeRows = false;
            this.dgvLevelSet.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvLevelSet.BackgroundColor = System.Drawing.Color.White;
            this.dgvLevelSet.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLevelSet.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colLevelName,
            this.colLevelValue});
            resources.ApplyResources(this.dgvLevelSet, "dgvLevelSet");
            this.dgvLevelSet.MultiSelect = false;
            this.dgvLevelSet.Name = "dgvLevelSet";
            this.dgvLevelSet.RowHeadersVisible = false;
            this.dgvLevelSet.RowTemplate.Height = 23;
            this.dgvLevelSet.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLevelSet_CellEndEdit);
            // 
            // colLevelName
            // 
            resources.ApplyResources(this.colLevelName, "colLevelName");
            this.colLevelName.Name = "colLevelName";
            this.colLevelName.ReadOnly = true;
            this.colLevelName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colLevelValue
            // 
            resources.ApplyResources(this.colLevelValue, "colLevelValue");
            this.colLevelValue.Name = "colLevelValue";
            this.colLevelValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // sdMotorSelectControl1
            // 
            resources.ApplyResources(this.sdMotorSelectControl1, "sdMotorSelectControl1");
            this.sdMotorSelectControl1.Name = "sdMotorSelectControl1";
            // 
            // MotorSelectionForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "MotorSelectionForm";
            this.tabControl1.ResumeLayout(false);
            this.tpMechanism.ResumeLayout(false);
            this.tlpMechanism.ResumeLayout(false);
            this.gbParts.ResumeLayout(false);
            this.gbMechanism.ResumeLayout(false);
            this.gbValues.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPartValues)).EndInit();
            this.tpMotionModel.ResumeLayout(false);
            this.tpSelection.ResumeLayout(false);
            this.tlpSelection.ResumeLayout(false);
            this.gbLevelSet.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLevelSet)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpMechanism;
        private System.Windows.Forms.TableLayoutPanel tlpMechanism;
        private System.Windows.Forms.GroupBox gbParts;
        private System.Windows.Forms.ListBox lbParts;
        private System.Windows.Forms.GroupBox gbMechanism;
        private System.Windows.Forms.ListBox lbMechanism;
        private System.Windows.Forms.GroupBox gbValues;
        private System.Windows.Forms.DataGridView dgvPartValues;
        private System.Windows.Forms.DataGridViewTextBoxColumn colParamName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colParamValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colParamUnit;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.TabPage tpMotionModel;
        private MotorSelection.MotionModel.MotionModelControl motionModelControl1;
        private System.Windows.Forms.TabPage tpSelection;
        private System.Windows.Forms.TableLayoutPanel tlpSelection;
        private System.Windows.Forms.GroupBox gbLevelSet;
        private System.Windows.Forms.DataGridView dgvLevelSet;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLevelName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLevelValue;
        private MotorSelection.MotorSelect.StepDriver.SdMotorSelectControl sdMotorSelectControl1;
    }
}
