/*
 * Electronic gear ratio calculator. Choosing a mechanism in the tree reloads the input labels,
 * ranges and defaults, and the combo box picks an encoder resolution. On the calculate button, the
 * inputs are reduced to a fraction of whole numbers, the resolution is divided by that fraction,
 * and the result is reduced again by the greatest common divisor. Each candidate parameter set
 * that fits its range becomes one grid row. Changing any numeric input or the resolution clears
 * the grid, so rows from earlier inputs are not left on screen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


using Utility;
using Utility.ServoDataStructure;

namespace Servo.Tool.ElectronicGearRatio
{
    public partial class ElectronicGearRatio : Form
    {
        public ElectronicGearRatio()
        {
            InitializeComponent();
            InitControl();

            using (var graphics = this.CreateGraphics())
            {
                // Column2 is in Fill mode and sizes itself, so only the fixed-width columns are
                // scaled from the 96-DPI design size; at 144 DPI a 60-pixel column becomes 90.
                Column1.Width = (int)(Column1.Width * graphics.DpiX / 96);
                Column3.Width = (int)(Column3.Width * graphics.DpiX / 96);
                Column4.Width = (int)(Column4.Width * graphics.DpiX / 96);
                Column5.Width = (int)(Column5.Width * graphics.DpiX / 96);
                Column6.Width = (int)(Column6.Width * graphics.DpiX / 96);
            }
        }

        private void tvwMechStructure_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The root is the only top-level node, so its Index is 0; this accepts only the three
            // mechanism children and ignores a click on the root itself.
            if (e.Node.Parent == null || e.Node.Parent.Index != 0)  //仅可选机械结构的节点
                return;

            switch (e.Node.Index)
            {
                case 0: InitScrew();
                    break;
                case 1: InitRoundTable();
                    break;
                case 2: InitBeltPulley();
                    break;
                default:
                    return;
            }
        }

        private void btnCalculation_Click(object sender, EventArgs e)
        {
            int specification = (int)nudSpecification.Value;  //参数
            double commUnit = (double)nudCommUnit.Value;      //通用单位

            int deceRatDen = (int)nudDeceRatDen.Value;        //机械减速比
            int deceRatMol = (int)nudDeceRatMol.Value;        //机械减速比

            // Item values come from InitComboBox: 0, 1 and 2 are 17-, 19- and 23-bit counts per
            // turn, and any other value, including item 3, falls back to 10000.
            int curSel = Util.GetCombBoxItemValue(cmbResolution, cmbResolution.Text);
            double resolution;

            switch (curSel)
            {
                case 2: resolution = Math.Pow(2, 23); 
                    break;
                case 1: resolution = Math.Pow(2, 19); 
                    break;
                case 0: resolution = Math.Pow(2, 17); 
                    break;
                default:
                    resolution = 10000;
                    break;
            }

            List<double> rawVals = new List<double>();

            // The belt-and-pulley mode is detected by comparing the label text with the
            // translation that InitBeltPulley writes, so these two strings must stay identical.
            List<Int64> frac = FractionalFormPulse(specification, deceRatDen, deceRatMol, commUnit, lblSpec.Text == Lang.Tr("滑轮直径："));
            // rawVals is positional. Index 0 is the reduced input ratio, 1 and 2 are the
            // 16-bit-limited pair, and 3 and 4 are the unlimited pair; ConfigGroupVals reads it by
            // these indexes.
            rawVals.Add((double)frac[0] / frac[1]);

            // The gear ratio is resolution × frac[1] / frac[0]. With the ball-screw defaults, frac
            // is 6000/1 and the 17-bit resolution is 131072, so the divisor is 16 and the pair
            // becomes 8192 / 375.
            Int64 gcd = MaximumCommonDivisor(new List<Int64>() { (Int64)resolution * frac[1], frac[0] });
            double numerator = (Int64)resolution * frac[1] / gcd;
            double denominator = frac[0] / gcd;

            // When either term exceeds 65535, the pair is stored as zeros, which makes
            // ConfigGroupVals drop the second row.
            bool wern = numerator > ushort.MaxValue || denominator > ushort.MaxValue;

            rawVals.Add(wern == true ? 0 : numerator);
            rawVals.Add(wern == true ? 0 : denominator);

            if (curSel != 3)  //光电编码器不加1
            {
                rawVals.Add(numerator);
                rawVals.Add(denominator);
            }

            RefreshDg(ConfigGroupVals(rawVals));
        }

        private void InitControl()
        {
            InitTreeView();
            InitComboBox();
            InitReduRatio();
        }

        private void InitTreeView()
        {
            tvwMechStructure.Nodes.Clear();

            TreeNode root = tvwMechStructure.Nodes.Add(Lang.Tr("机械结构"));
            tvwMechStructure.BeginUpdate();
            root.Nodes.Clear();

            List<TreeNode> deviceList = new List<TreeNode>() {new TreeNode(Lang.Tr("滚珠丝杠")), 
                                                              new TreeNode(Lang.Tr("圆台")), 
                                                              new TreeNode(Lang.Tr("皮带+滑轮"))};
            root.Nodes.AddRange(deviceList.ToArray());                        //加入根结点
            root.ExpandAll();

            tvwMechStructure.SelectedNode = root.Nodes[0];
            tvwMechStructure.EndUpdate();
        }

        private void InitComboBox()
        {
            List<ItemStruct> listR = new List<ItemStruct>() { new ItemStruct(Lang.Tr("17位"), 0), 
                                                              new ItemStruct(Lang.Tr("19位"), 1), 
                                                              new ItemStruct(Lang.Tr("23位"), 2),
                                                              new ItemStruct(Lang.Tr("2500线"), 3)};
                                            
            Util.InitCombox(cmbResolution, listR);
            Util.SetUIControl(cmbResolution, 0);  //此处设置下拉菜单第0项
        }

        /// <summary>
        /// Euclid's algorithm: the larger value is put first, then each remainder replaces the
        /// divisor until it reaches 0. For example, (131072, 6000) gives 16.
        /// </summary>
        private long MaximumCommonDivisor(List<long> num)
        {
            long num1 = num[0], num2 = num[1];
            if (num1 < num2)
            {
                long tempNum = num1;
                num1 = num2;
                num2 = tempNum;
            }

            long maxCommonDivisor = num1, remainder = num2;
            while (remainder != 0)
            {
                long tempRemainder = maxCommonDivisor % remainder;
                maxCommonDivisor = remainder;
                remainder = tempRemainder;
            }

            // Clamping to 1 means a pair of zeros still yields a usable divisor, so callers can
            // divide by the result without a zero check.
            if (maxCommonDivisor < 1)
                maxCommonDivisor = 1;

            return maxCommonDivisor;
       }

        //换算为分数形式，最大公约数为1
        private List<long> FractionalFormPulse(int specification, int deceRatDen, int deceRatMol, double commUnit, bool isBeltPulley)
        {
            List<long> frac = new List<long>();

            // The ×1000 on both sides turns the three-decimal unit into a whole number. For the
            // round-table defaults, 360 × 1000 × 1 over 3 × 100 reduces to 1200/1.
            long numerator = (long)specification * 1000 * deceRatDen;  //放大3个数量级
            // Rounded, since a product such as 1.001 * 1000 lies just below the whole number in
            // binary. The control minimums keep this at 1 or more, so the denominator is never 0.
            long denominator =  deceRatMol * (long)Math.Round(commUnit * 1000);
            
            // Multiplying by 314/100 turns a diameter into a circumference with π taken as 3.14.
            // With the pulley defaults, 100000 × 314 over 40 × 100 reduces to 7850/1.
            if (isBeltPulley)
            {
                numerator = numerator * 314;  /* 外径乘以圆周率，系统取为3.14，分母为100 */
                denominator = denominator * 100; /* 归一化处理 */
            }
            
            frac.Add(numerator);
            frac.Add(denominator);

            long maxDivision = MaximumCommonDivisor(frac);

            frac[0] = frac[0] / maxDivision;
            frac[1] = frac[1] / maxDivision;

            return frac;
        }

        private List<List<double>> ConfigGroupVals(List<double> vals)
        {
            List<List<double>> result = new List<List<double>>();

            //判断是否可加1 : v[0] - (int) v[0] <= 0  且  v[0] > 0
            double v0 = vals[0];
            // The first row is offered only when the input ratio is a positive whole number; it
            // then fills every other column with 1.
            if (Math.Abs(v0 - (int)v0) <= 0 && v0 > 0)
                result.Add(new List<double>() { v0, 1, 1, 1, 1 });

            //判断双圈是否可加1 : v[1] <= ushort.MaxValue  且  v[2] <= ushort.MaxValue
            double v1 = vals[1], v2 = vals[2];
            // The zeros written when the 16-bit limit is exceeded fail the positive check here, so
            // that row is skipped.
            if (v1 <= ushort.MaxValue && v2 <= ushort.MaxValue && v1 > 0 && v2 > 0)
                result.Add(new List<double>() { 0, v1, v2, 1, 1 });

            //判断光电编码器是否可加1 : v[3] < 65536 * 10000 且  v[4] < 65536 * 10000
            if (vals.Count > 3)
            {
                double v3 = vals[3], v4 = vals[4];
                // The unlimited pair still has to lie between 1 and 655,359,999 to be offered.
                if (v3 <= 65536 * 10000 - 1 && v4 <= 65536 * 10000 - 1 && v3 >= 1 && v4 >= 1)
                    result.Add(new List<double>() { 0, 0, 0, v3, v4 });
            }
            return result;
        }

        private void RefreshDg(List<List<double>> vals)
        {
            DG.Rows.Clear();
            
            // When no candidate fits, the grid is left empty and the user is told to check the
            // configuration.
            if (vals.Count == 0)
            {
                Util.ShowInfoMsg(Lang.Tr("请检查配置是否正确"));
                return;
            }

            // Column 0 holds the 1-based candidate number, and columns 1 to 5 hold the five values
            // of each candidate rounded to two decimals.
            DG.Rows.Add(vals.Count);
            for (int i = 0; i < vals.Count; i++)
            {
                DG[0, i].Value = i + 1;
                DG[1, i].Value = Math.Round(vals[i][0], 2);
                DG[2, i].Value = Math.Round(vals[i][1], 2);
                DG[3, i].Value = Math.Round(vals[i][2], 2);
                DG[4, i].Value = Math.Round(vals[i][3], 2);
                DG[5, i].Value = Math.Round(vals[i][4], 2);
            }
        }

        private void cmbResolution_SelectedIndexChanged(object sender, EventArgs e)
        {
            DG.Rows.Clear();
            // Columns 4 and 5 show the third candidate's pair, which is never produced for item 3,
            // so they are hidden for it.
            DG.Columns[4].Visible = Util.GetCombBoxItemValue(cmbResolution, cmbResolution.Text) != 3;  //3为光电编码器
            DG.Columns[5].Visible = Util.GetCombBoxItemValue(cmbResolution, cmbResolution.Text) != 3;
        }

        private void nud_ValueChanged(object sender, EventArgs e)
        {
            // Every numeric input shares this handler. The Init* methods set values on these
            // controls, so switching mechanism also clears the grid whenever a value actually
            // changes.
            DG.Rows.Clear();
        }

        //初始化参数
        private void InitReduRatio()
        {
            // These values are cast to int when calculating, so the maximum keeps them inside the
            // int range.
            nudDeceRatDen.Maximum = Int32.MaxValue - 1;
            nudDeceRatMol.Maximum = Int32.MaxValue - 1;
        }

        //滚珠丝杠
        private void InitScrew()
        {
            lblSpec.Text = Lang.Tr("滚珠丝杠节距：");
            lblSpecUnit.Text = "mm";
            lblReduRatio.Text = Lang.Tr("机械减速比：");
            lblCommUnit.Text = "mm";
            // The maximum is set before Minimum and Value, so the new value is accepted even if
            // the previous mechanism left wider or narrower bounds.
            nudCommUnit.Maximum = 100;  //max:100mm
            nudCommUnit.Minimum = (decimal)0.001;
            nudCommUnit.Increment = (decimal)0.001;
            nudCommUnit.DecimalPlaces = 3;
            nudCommUnit.Value = (decimal)0.001;
            
            nudSpecification.Maximum = Int32.MaxValue - 1;
            nudSpecification.Value = 6;

            nudDeceRatMol.Value = 1;
            nudDeceRatDen.Value = 1;
        }
        //圆台
        private void InitRoundTable()
        {
            lblSpec.Text = Lang.Tr("1 圈旋转角：");
            lblSpecUnit.Text = Lang.Tr("度");
            lblReduRatio.Text = Lang.Tr("减速比：");
            lblCommUnit.Text = Lang.Tr("度");
            nudCommUnit.Maximum = 360;  //max:360度
            nudCommUnit.Minimum = (decimal)0.1;
            nudCommUnit.Increment = (decimal)0.1;
            nudCommUnit.DecimalPlaces = 1;
            nudCommUnit.Value = (decimal)0.1;

            // A round table's specification is an angle per turn, so it is capped at 360 here,
            // while the other mechanisms restore the large limit.
            nudSpecification.Maximum = 360;
            nudSpecification.Value = 360;

            nudDeceRatMol.Value = 3;
            nudDeceRatDen.Value = 1;
        }
        //皮带轮
        private void InitBeltPulley()
        {
            lblSpec.Text = Lang.Tr("滑轮直径：");
            lblSpecUnit.Text = "mm";
            lblReduRatio.Text = Lang.Tr("减速比：");
            lblCommUnit.Text = "mm";
            nudCommUnit.Maximum = 100;
            nudCommUnit.Minimum = (decimal)0.01;
            nudCommUnit.Increment = (decimal)0.01;
            nudCommUnit.DecimalPlaces = 2;
            nudCommUnit.Value = (decimal)0.02;

            nudSpecification.Maximum = Int32.MaxValue - 1;
            nudSpecification.Value = 100;    //外径取100 mm 

            // The pulley defaults differ from the ball screw in both the ratio (2:1) and the unit
            // step (0.01 mm), and are picked up by the π scaling in FractionalFormPulse.
            nudDeceRatMol.Value = 2;        //两圈
            nudDeceRatDen.Value = 1;
        }

        private void ElectronicGearRatio_Load(object sender, EventArgs e)
        {
            this.Icon = MainForm._icon;
        }

    }
}
