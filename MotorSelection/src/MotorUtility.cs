using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MotorSelection.Definition.Enum;

namespace MotorSelection
{
    /// <summary>
    /// Message boxes, combo boxes and the judgement images of the selection screens.
    /// </summary>
    internal class MotorUtility
    {
        /// <summary>
        /// Per tool type, the load ratios up to which a result is judged good and fair; above
        /// the second it is poor.
        /// </summary>
        private static readonly Dictionary<MotorSelectionToolType, double[]> Levels =
            new Dictionary<MotorSelectionToolType, double[]>
            {
                { MotorSelectionToolType.StepDriver, new[] { 0.5, 0.8 } }
            };

        private static readonly Image[] Images = { LoadImage("JudgeGood.png"), LoadImage("JudgeFair.png"), LoadImage("JudgePoor.png") };

        public static string ImageDescription3
        {
            get { return Lang.Tr("平均负载率") + " " + GetLevelDescription(); }
        }

        public static string ImageDescription4
        {
            get { return Lang.Tr("摩擦转矩比") + " " + GetLevelDescription(); }
        }

        public static string ImageDescription5
        {
            get { return Lang.Tr("峰值转矩比") + " " + GetLevelDescription(); }
        }

        public static void ShowInfoMsg(string msg)
        {
            MessageBox.Show(msg, Lang.Tr("提示"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowErrMsg(string msg)
        {
            MessageBox.Show(msg, Lang.Tr("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult ShowAskMsg(string msg)
        {
            return MessageBox.Show(msg, Lang.Tr("提示"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static void InitCombox(ComboBox comboBox, List<ItemStruct> items)
        {
            comboBox.Items.Clear();
            comboBox.Items.AddRange(items.ToArray());
        }

        /// <summary>
        /// Selects the entry with the value; none is selected when no entry has it.
        /// </summary>
        public static void SetUiControl(ComboBox comboBox, int value)
        {
            comboBox.SelectedItem = comboBox.Items.Cast<ItemStruct>().FirstOrDefault(item => item.Value == value);
        }

        /// <summary>
        /// The value of the entry with the text, -1 when there is none.
        /// </summary>
        public static int GetCombBoxItemValue(ComboBox comboBox, string text)
        {
            var found = comboBox.Items.Cast<ItemStruct>().FirstOrDefault(item => item.Name == text);
            return found == null ? -1 : found.Value;
        }

        /// <summary>
        /// The judgement image of a load ratio (1 is the motor's holding torque).
        /// </summary>
        public static Image GetImage(double ratio, MotorSelectionToolType type)
        {
            var levels = Levels[type];
            return ratio <= levels[0] ? Images[0] : ratio <= levels[1] ? Images[1] : Images[2];
        }

        private static string GetLevelDescription()
        {
            var levels = Levels[MotorSelectionToolType.StepDriver];
            return string.Format(Lang.Tr("优：≤{0}%，良：≤{1}%，差：>{1}%"), levels[0] * 100, levels[1] * 100);
        }

        private static Image LoadImage(string name)
        {
            return Image.FromStream(typeof(MotorUtility).Assembly.GetManifestResourceStream("MotorSelection." + name));
        }
    }
}
