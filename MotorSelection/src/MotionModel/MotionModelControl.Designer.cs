namespace MotorSelection.MotionModel
{
    internal partial class MotionModelControl
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MotionModelControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tscbxInputType = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnAdd = new System.Windows.Forms.ToolStripButton();
            this.tsbtnInsert = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnDel = new System.Windows.Forms.ToolStripButton();
            this.tsbtnClear = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnUp = new System.Windows.Forms.ToolStripButton();
            this.txbtnDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnCut = new System.Windows.Forms.ToolStripButton();
            this.tsbtnCopy = new System.Windows.Forms.ToolStripButton();
            this.tsbtnPaste = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.dgvModelConfig = new System.Windows.Forms.DataGridView();
            this.zgcMotionTrack = new ZedGraph.ZedGraphControl();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.totalTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TimeIntervalColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MotorSpeedColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LoadSpeedColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LoadAngularVelocityColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AbsolutePositionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AbsoluteAngleColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AccelerateTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DecelerateTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AccelerationColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AngularAccelerationColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvModelConfig)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip2
            // 
            resources.ApplyResources(this.toolStrip2, "toolStrip2");
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.tscbxInputType,
            this.toolStripSeparator1,
            this.tsbtnAdd,
            this.tsbtnInsert,
            this.toolStripSeparator3,
            this.tsbtnDel,
            this.tsbtnClear,
            this.toolStripSeparator4,
            this.tsbtnUp,
            this.txbtnDown,
            this.toolStripSeparator5,
            this.tsbtnCut,
            this.tsbtnCopy,
            this.tsbtnPaste,
            this.toolStripSeparator2});
            this.toolStrip2.Name = "toolStrip2";
            // 
            // toolStripLabel1
            // 
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            this.toolStripLabel1.Name = "toolStripLabel1";
            // 
            // tscbxInputType
            // 
            resources.ApplyResources(this.tscbxInputType, "tscbxInputType");
            this.tscbxInputType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscbxInputType.Name = "tscbxInputType";
            this.tscbxInputType.SelectedIndexChanged += new System.EventHandler(this.tscbxInputType_SelectedIndexChanged);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // tsbtnAdd
            // 
            resources.ApplyResources(this.tsbtnAdd, "tsbtnAdd");
            this.tsbtnAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnAdd.Name = "tsbtnAdd";
            this.tsbtnAdd.Click += new System.EventHandler(this.tsbtnAdd_Click);
            // 
            // tsbtnInsert
            // 
            resources.ApplyResources(this.tsbtnInsert, "tsbtnInsert");
            this.tsbtnInsert.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnInsert.Name = "tsbtnInsert";
            this.tsbtnInsert.Click += new System.EventHandler(this.tsbtnInsert_Click);
            // 
            // toolStripSeparator3
            // 
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // tsbtnDel
            // 
            resources.ApplyResources(this.tsbtnDel, "tsbtnDel");
            this.tsbtnDel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnDel.Name = "tsbtnDel";
            this.tsbtnDel.Click += new System.EventHandler(this.tsbtnDel_Click);
            // 
            // tsbtnClear
            // 
            resources.ApplyResources(this.tsbtnClear, "tsbtnClear");
            this.tsbtnClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnClear.Name = "tsbtnClear";
            this.tsbtnClear.Click += new System.EventHandler(this.tsbtnClear_Click);
            // 
            // toolStripSeparator4
            // 
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // tsbtnUp
            // 
            resources.ApplyResources(this.tsbtnUp, "tsbtnUp");
            this.tsbtnUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnUp.Name = "tsbtnUp";
            this.tsbtnUp.Click += new System.EventHandler(this.tsbtnUp_Click);
            // 
            // txbtnDown
            // 
            resources.ApplyResources(this.txbtnDown, "txbtnDown");
            this.txbtnDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.txbtnDown.Name = "txbtnDown";
            this.txbtnDown.Click += new System.EventHandler(this.txbtnDown_Click);
            // 
            // toolStripSeparator5
            // 
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // tsbtnCut
            // 
            resources.ApplyResources(this.tsbtnCut, "tsbtnCut");
            this.tsbtnCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnCut.Name = "tsbtnCut";
            this.tsbtnCut.Click += new System.EventHandler(this.tsbtnCut_Click);
            // 
            // tsbtnCopy
            // 
            resources.ApplyResources(this.tsbtnCopy, "tsbtnCopy");
            this.tsbtnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnCopy.Name = "tsbtnCopy";
            this.tsbtnCopy.Click += new System.EventHandler(this.tsbtnCopy_Click);
            // 
            // tsbtnPaste
            // 
            resources.ApplyResources(this.tsbtnPaste, "tsbtnPaste");
            this.tsbtnPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnPaste.Name = "tsbtnPaste";
            this.tsbtnPaste.Click += new System.EventHandler(this.tsbtnPaste_Click);
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.dgvModelConfig, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.zgcMotionTrack, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // dgvModelConfig
            // 
            resources.ApplyResources(this.dgvModelConfig, "dgvModelConfig");
            this.dgvModelConfig.AllowUserToAddRows = false;
            this.dgvModelConfig.AllowUserToDeleteRows = false;
            this.dgvModelConfig.AllowUserToResizeColumns = false;
            this.dgvModelConfig.AllowUserToResizeRows = false;
            this.dgvModelConfig.BackgroundColor = System.Drawing.Color.White;
            this.dgvModelConfig.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvModelConfig.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column,
            this.totalTimeColumn,
            this.TimeIntervalColumn,
            this.MotorSpeedColumn,
            this.LoadSpeedColumn,
            this.LoadAngularVelocityColumn,
            this.AbsolutePositionColumn,
            this.AbsoluteAngleColumn,
            this.AccelerateTimeColumn,
            this.DecelerateTimeColumn,
            this.AccelerationColumn,
            this.AngularAccelerationColumn});
            this.dgvModelConfig.MultiSelect = false;
            this.dgvModelConfig.Name = "dgvModelConfig";
            this.dgvModelConfig.RowHeadersVisible = false;
            this.dgvModelConfig.RowTemplate.Height = 23;
            this.dgvModelConfig.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvModelConfig_CellBeginEdit);
            this.dgvModelConfig.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvModelConfig_CellEndEdit);
            this.dgvModelConfig.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvModelConfig_EditingControlShowing);
            this.dgvModelConfig.SelectionChanged += new System.EventHandler(this.dgvModelConfig_SelectionChanged);
            this.dgvModelConfig.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvModelConfig_KeyDown);
            // 
            // zgcMotionTrack
            // 
            resources.ApplyResources(this.zgcMotionTrack, "zgcMotionTrack");
            this.zgcMotionTrack.BackColor = System.Drawing.Color.LightGray;
            this.zgcMotionTrack.IsEnableHPan = false;
            this.zgcMotionTrack.IsEnableHZoom = false;
            this.zgcMotionTrack.IsEnableVPan = false;
            this.zgcMotionTrack.IsEnableVZoom = false;
            this.zgcMotionTrack.IsShowContextMenu = false;
            this.zgcMotionTrack.Name = "zgcMotionTrack";
            this.zgcMotionTrack.ScrollGrace = 0D;
            this.zgcMotionTrack.ScrollMaxX = 0D;
            this.zgcMotionTrack.ScrollMaxY = 0D;
            this.zgcMotionTrack.ScrollMaxY2 = 0D;
            this.zgcMotionTrack.ScrollMinX = 0D;
            this.zgcMotionTrack.ScrollMinY = 0D;
            this.zgcMotionTrack.ScrollMinY2 = 0D;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightGray;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn5, "dataGridViewTextBoxColumn5");
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn6, "dataGridViewTextBoxColumn6");
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn7, "dataGridViewTextBoxColumn7");
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn8, "dataGridViewTextBoxColumn8");
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn9
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn9, "dataGridViewTextBoxColumn9");
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn10
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn10, "dataGridViewTextBoxColumn10");
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.LightGray;
            this.dataGridViewTextBoxColumn11.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dataGridViewTextBoxColumn11, "dataGridViewTextBoxColumn11");
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.LightGray;
            this.dataGridViewTextBoxColumn12.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.dataGridViewTextBoxColumn12, "dataGridViewTextBoxColumn12");
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn12.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column
            // 
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.LightGray;
            this.Column.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.Column, "Column");
            this.Column.Name = "Column";
            this.Column.ReadOnly = true;
            this.Column.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // totalTimeColumn
            // 
            this.totalTimeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.LightGray;
            this.totalTimeColumn.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.totalTimeColumn, "totalTimeColumn");
            this.totalTimeColumn.Name = "totalTimeColumn";
            this.totalTimeColumn.ReadOnly = true;
            this.totalTimeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.totalTimeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // TimeIntervalColumn
            // 
            this.TimeIntervalColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.TimeIntervalColumn, "TimeIntervalColumn");
            this.TimeIntervalColumn.Name = "TimeIntervalColumn";
            this.TimeIntervalColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.TimeIntervalColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // MotorSpeedColumn
            // 
            this.MotorSpeedColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.MotorSpeedColumn, "MotorSpeedColumn");
            this.MotorSpeedColumn.Name = "MotorSpeedColumn";
            this.MotorSpeedColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.MotorSpeedColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // LoadSpeedColumn
            // 
            this.LoadSpeedColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.LoadSpeedColumn, "LoadSpeedColumn");
            this.LoadSpeedColumn.Name = "LoadSpeedColumn";
            this.LoadSpeedColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.LoadSpeedColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // LoadAngularVelocityColumn
            // 
            this.LoadAngularVelocityColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.LoadAngularVelocityColumn, "LoadAngularVelocityColumn");
            this.LoadAngularVelocityColumn.Name = "LoadAngularVelocityColumn";
            this.LoadAngularVelocityColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.LoadAngularVelocityColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // AbsolutePositionColumn
            // 
            this.AbsolutePositionColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.AbsolutePositionColumn, "AbsolutePositionColumn");
            this.AbsolutePositionColumn.Name = "AbsolutePositionColumn";
            this.AbsolutePositionColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.AbsolutePositionColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // AbsoluteAngleColumn
            // 
            this.AbsoluteAngleColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.AbsoluteAngleColumn, "AbsoluteAngleColumn");
            this.AbsoluteAngleColumn.Name = "AbsoluteAngleColumn";
            this.AbsoluteAngleColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.AbsoluteAngleColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // AccelerateTimeColumn
            // 
            resources.ApplyResources(this.AccelerateTimeColumn, "AccelerateTimeColumn");
            this.AccelerateTimeColumn.Name = "AccelerateTimeColumn";
            this.AccelerateTimeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.AccelerateTimeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // DecelerateTimeColumn
            // 
            resources.ApplyResources(this.DecelerateTimeColumn, "DecelerateTimeColumn");
            this.DecelerateTimeColumn.Name = "DecelerateTimeColumn";
            this.DecelerateTimeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.DecelerateTimeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // AccelerationColumn
            // 
            this.AccelerationColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.LightGray;
            this.AccelerationColumn.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.AccelerationColumn, "AccelerationColumn");
            this.AccelerationColumn.Name = "AccelerationColumn";
            this.AccelerationColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.AccelerationColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // AngularAccelerationColumn
            // 
            this.AngularAccelerationColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.LightGray;
            this.AngularAccelerationColumn.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.AngularAccelerationColumn, "AngularAccelerationColumn");
            this.AngularAccelerationColumn.Name = "AngularAccelerationColumn";
            this.AngularAccelerationColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.AngularAccelerationColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // MotionModelControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.toolStrip2);
            this.Name = "MotionModelControl";
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvModelConfig)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox tscbxInputType;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbtnAdd;
        private System.Windows.Forms.ToolStripButton tsbtnCopy;
        private System.Windows.Forms.ToolStripButton tsbtnCut;
        private System.Windows.Forms.ToolStripButton tsbtnPaste;
        private System.Windows.Forms.ToolStripButton tsbtnInsert;
        private System.Windows.Forms.ToolStripButton tsbtnDel;
        private System.Windows.Forms.ToolStripButton tsbtnClear;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.DataGridView dgvModelConfig;
        private ZedGraph.ZedGraphControl zgcMotionTrack;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tsbtnUp;
        private System.Windows.Forms.ToolStripButton txbtnDown;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column;
        private System.Windows.Forms.DataGridViewTextBoxColumn totalTimeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TimeIntervalColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn MotorSpeedColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn LoadSpeedColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn LoadAngularVelocityColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn AbsolutePositionColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn AbsoluteAngleColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn AccelerateTimeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DecelerateTimeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn AccelerationColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn AngularAccelerationColumn;
    }
}
