using System.Collections.Generic;
using System.Windows.Forms;
using Utility;
using Utility.ServoDataStructure;

namespace Servo.ParametersComparison
{
    /// <summary>
    /// The comparison grid: the current project's parameters against a parameter file (.svo or
    /// .spro) of the same model, axis by axis, one row per differing parameter.
    /// </summary>
    public class DataGridViewComp : DataGridView
    {
        public DataGridViewComp()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            ReadOnly = true;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            BackgroundColor = System.Drawing.SystemColors.Window;
            Columns.Add("Axis", Lang.Tr("轴"));
            Columns.Add("SerialNumber", Lang.Tr("参数号"));
            Columns.Add("Name", Lang.Tr("名称"));
            Columns.Add("RawData", Lang.Tr("当前工程"));
            Columns.Add("ComparaData", Lang.Tr("对比文件"));
            Columns[2].FillWeight = 300;
        }

        /// <summary>
        /// Asks for the parameter file and lists where it differs from the current project.
        /// </summary>
        public void FormLoad()
        {
            Rows.Clear();
            var dlg = new OpenFileDialog { Filter = "SVO|*.svo|SPRO|*.spro" };
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            var data = ReadFile(dlg.FileName);
            if (data == null)
            {
                Util.ShowInfoMsg(Lang.Tr("当前软件伺服类型无法打开该文件"));
                return;
            }
            var project = ServoProject.BackgroundProject;
            if (data.ServoSerialNum != project.SData.ServoSerialNum || data.SevroSerial != project.SData.SevroSerial)
            {
                Util.ShowInfoMsg(Lang.Tr("文件的驱动器型号与当前工程不同！"));
                return;
            }

            // Each side's values carry their axis, so only pairs of the same axis are listed.
            var rawdata = new List<ServoParaVal>();
            foreach (var axis in project.CurrentFormData.Keys)
            {
                rawdata.AddRange(project.CurrentFormData[axis].ConvertAll(o => new ServoParaVal(o.SerialNumber, o.Value, axis)));
            }
            var comdata = new List<ServoParaVal>(data.Group);
            comdata.AddRange(data.CanOpenConfig);
            var results = Compare.Comparison_Parameter(data.SevroSerial, rawdata, comdata, project.AllParas);
            if (results == null)
            {
                return;
            }
            var difs = results.Group.FindAll(o => o.RawAxis == o.ComparaAxis);
            if (difs.Count == 0)
            {
                Util.ShowInfoMsg(Lang.Tr("两者参数相同！"));
                return;
            }
            difs.ForEach(o =>
            {
                var item = project.AllParas.FindParam(o.SerialNumber);
                Rows.Add(string.Format("Axis-{0}", o.RawAxis + 1), o.SerialNumber, o.Name,
                    item.GetValue(o.RawData), item.GetValue(o.ComparaData));
            });
        }

        /// <summary>
        /// The file's parameter set, or null when the file holds none or cannot be read.
        /// </summary>
        private static SaveSevroPgroupData ReadFile(string path)
        {
            object data = new SaveSevroPgroupData();
            if (path.EndsWith(".spro"))
            {
                if (!XMLFile.ReadZips(ref data, path, "PGroupData.xml"))
                {
                    return null;
                }
            }
            else
            {
                XMLFile.ReadZip(ref data, path);
            }
            return data as SaveSevroPgroupData;
        }
    }
}
