/*
 * Dialog for choosing a servo series, a model in it and a parameter-file version, and then
 * building a new project from that choice. On load, LoadZipFile indexes the parameter-library zip
 * into model-to-version lists. listBox1 shows overseas series names, listBox2 the overseas names
 * of models that have versions, and listBox3 the versions allowed for the series. Clicks and
 * selection changes chain, so a series change refills models and a model change refills versions.
 * Closing with OK initializes the project and stores it in ServoProject.TempProject, and static
 * helpers translate between domestic and overseas names through ServoProject.OverseasSerials.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using Utility;
using Utility.ServoDataStructure;

namespace Servo
{
    public partial class ServoSeriesForm : Form
    {
        /// <summary>
        /// Maps a domestic model name to the version folder names under it that hold an
        /// AllPara.xml; each LoadZipFile rebuilds it.
        /// </summary>
        readonly Dictionary<string, List<string>> _modelVerDict = new Dictionary<string, List<string>>();
        /// <summary>
        /// The version index the user last clicked, reused when the version list is refilled for
        /// another model; it starts at 0.
        /// </summary>
        private int _lb3Selectedindex;
        public ServoSeriesForm()
        {
            InitializeComponent();

            // Double-clicking a model or a version can accept the dialog directly.
            listBox2.DoubleClick += listBox_DoubleClick;
            listBox3.DoubleClick += listBox_DoubleClick;
        }

        private void LoadZipFile()
        {
            _modelVerDict.Clear();

            var setting = ServoPara.ServoConfig.ReadString("General", "ShowALLServoSerials", "", ServoProject.SoftSetupIniPath);

            for (int i = 0; i < ServoProject.ParaLibZip.EntryFileNames.Count; i++)
            {
                // Only entries of the form model/version/AllPara.xml count; for example,
                // "M1/3790/AllPara.xml" adds "3790" under "M1".
                var arr = ServoProject.ParaLibZip.EntryFileNames[i].Split('/');
                if (arr.Length != 3) continue;
                if (arr[2] != "AllPara.xml") continue;
                // The required digit count equals the folder name's length, so the unanchored
                // match succeeds only when the whole name is digits. "3790" passes, while "3790a"
                // needs five digits and fails; an empty name matches, since zero digits match
                // nothing.
                var len = arr[1].Length.ToString();
                Match mat = Regex.Match(arr[1], string.Format(@"(\d){{{0}}}", len));

                // Setting ShowALLServoSerials to "1" keeps every version folder, digits or not.
                if ("1" == setting || mat.Success)
                {

                    List<string> list;
                    // The first version seen creates the list, so no stored list is empty.
                    if (_modelVerDict.TryGetValue(arr[0], out list))
                    {
                        list.Add(arr[1]);
                    }
                    else
                    {
                        _modelVerDict.Add(arr[0], new List<string>() { arr[1] });
                    }

                }
            }
        }

        private void ServoSeriesForm_Load(object sender, EventArgs e)
        {
            Icon = MainForm._icon;
            LoadZipFile();
            // Series whose domestic name contains "ZJ" are left out of the series list.
            ServoProject.OverseasSerials.ForEach(item =>
                {
                    if (!item.SerialName.Contains("ZJ"))
                        listBox1.Items.Add(item.OverseasSerialName);
                });
            // Setting index 0 assumes at least one series. It also raises SelectedIndexChanged,
            // which runs the same refill as the two calls that follow.
            listBox1.SelectedIndex = 0;
            ServoSeriesSelect();
            listBox2_MouseClick(null, null);
        }

        /// <summary>
        /// Returns the domestic name of the first series with this overseas name, or the input
        /// unchanged when none matches.
        /// </summary>
        public static string OverseasConversionIsDomestic(string overseasSerialName)
        {
            foreach (var item in ServoProject.OverseasSerials)
            {
                if (item.OverseasSerialName == overseasSerialName) return item.SerialName;
            }
            return overseasSerialName;
        }

        /// <summary>
        /// overseasSerialName is the overseas series, overseasModelName the overseas model; the
        /// result is the domestic model name, or overseasModelName when not found.
        /// </summary>
        public static string OverseasConversionIsDomestic(string overseasSerialName, string overseasModelName)
        {
            // Searches the types of every series with a matching overseas name and returns the
            // first type whose overseas name matches.
            foreach (var item in ServoProject.OverseasSerials)
            {
                if (item.OverseasSerialName == overseasSerialName)
                {
                    foreach (var type in item.Types)
                    {
                        if (type.OverseasName == overseasModelName) return type.Name;
                    }
                }
            }
            return overseasModelName;
        }

        /// <summary>
        /// The reverse of the one-argument OverseasConversionIsDomestic; unknown names come back
        /// unchanged.
        /// </summary>
        public static string DomesticConversionToOverseas(string serialName)
        {
            foreach (var item in ServoProject.OverseasSerials)
            {
                if (item.SerialName == serialName) return item.OverseasSerialName;
            }
            return serialName;
        }

        public static string DomesticConversionToOverseas(string serialName, string modelName)
        {
            try
            {
                // The text before the first '-' names the series and replaces serialName; "ABC-10"
                // looks in series "ABC". A name without '-' is returned as is.
                var arrNameAndSize = modelName.Split('-');
                if (arrNameAndSize.Length == 1) return modelName;
                var name = arrNameAndSize[0];
                serialName = (serialName == name) ? serialName : name;

                foreach (var item in ServoProject.OverseasSerials)
                {
                    if (item.SerialName == serialName)
                    {
                        foreach (var type in item.Types)
                        {
                            if (type.Name == modelName) return type.OverseasName;
                        }
                    }

                }
                return modelName;
            }
            catch (Exception)
            {
                // A null modelName throws on Split and ends here, so null is returned.
                return modelName;
            }
        }

        /// <summary>
        /// Unlike the other helpers, any exception here, such as one from null text, gives null
        /// rather than the input.
        /// </summary>
        public static string DomesticConversionToOverseas2(string text)
        {
            try
            {
                string name, size;
                // The model is taken after the first full-width colon up to the next space:
                // "型号：ABC-10 x" gives model "ABC-10" in series "ABC". Text without that colon is
                // the model itself, its series before the first dash.
                var arr = text.Split('：');
                if (arr.Length == 1)
                {
                    var arrNameAndSize = text.Split('-');
                    if (arrNameAndSize.Length == 0) return text;
                    name = arrNameAndSize[0];
                    size = text;
                }
                else
                {
                    arr = arr[1].Split(' ');
                    if (arr.Length == 0) return text;
                    size = arr[0];
                    var arrNameAndSize = size.Split('-');
                    if (arrNameAndSize.Length == 0) return text;
                    name = arrNameAndSize[0];
                }
                foreach (var item in ServoProject.OverseasSerials)
                {
                    if (item.SerialName == name)
                    {
                        foreach (var type in item.Types)
                        {
                            // Replace swaps every occurrence of the domestic model in text; for
                            // example, "型号：ABC-10 x" becomes "型号：XYZ-10 x" when the overseas name
                            // of ABC-10 is XYZ-10.
                            if (type.Name == size)
                            return text.Replace(size, type.OverseasName);
                        }
                    }

                }
                return text;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private void ServoSeriesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel or any other result closes the dialog without building a project.
            if (DialogResult != DialogResult.OK) return;
            Project project = new Project();
            // When the background project has no parameter file yet, it becomes this same new
            // object, so the setup below fills it too.
            if (ServoProject.BackgroundProject.AllParaFileName == null) ServoProject.BackgroundProject = project;
            try
            {
                // The DM5F series, matched by its literal or enum name, is treated as two-axis;
                // every other series is single-axis.
                if (OverseasConversionIsDomestic(listBox1.SelectedItem.ToString()) == "DM5F" || OverseasConversionIsDomestic(listBox1.SelectedItem.ToString()) == DeviceInfo.ServoModel.DM5F.ToString())
                    ServoProject.ServoAxisType = AxisType.TwoAxes;
                else
                    ServoProject.ServoAxisType = AxisType.Single;
                project.SData.SevroSerial = OverseasConversionIsDomestic(listBox1.SelectedItem.ToString(), listBox2.SelectedItem.ToString());
                // Enum.Parse throws when the domestic series name is not a ServoModel member, and
                // the Find on the next line gives null for an unknown series; either failure lands
                // in the catch.
                project.SData.ServoSerialNum = (int)Enum.Parse(typeof(DeviceInfo.ServoModel), OverseasConversionIsDomestic(listBox1.SelectedItem.ToString()));
                project.SData.ServoSerialNo = ServoProject.Serials.Find(s => s.SerialName == OverseasConversionIsDomestic(listBox1.SelectedItem.ToString())).SerialType;
                project.SData.FileVersion = listBox3.SelectedItem.ToString();
                // Loads AllParas for the chosen series, model and version; the default-value lists
                // below read from it, so this call must come first.
                project.InitServoParameter(project.SData.ServoSerialNum, project.SData.ServoSerialNo, project.SData.SevroSerial, project.SData.FileVersion);
                Cursor = Cursors.WaitCursor;
                project.PgroupInfo = new Dictionary<int, List<ServoParaVal>>();
                project.CanOpenConfigInfo = new Dictionary<int, List<ServoParaVal>>();
                // For each axis address, the P group and the #x group each get a fresh list
                // pairing parameter numbers with their defaults; Add throws on a repeated address.
                ServoProject.GetAxisCount().ForEach(slaveAdd =>
                {
                    project.PgroupInfo.Add(slaveAdd, project.AllParas.GetServoParaVal(0, 1, "P").ConvertAll(item => new ServoParaVal(item.SerialNumber, project.AllParas.FindParam(item.SerialNumber).DefaultValue)));
                    project.CanOpenConfigInfo.Add(slaveAdd, project.AllParas.GetServoParaVal(0, 2, "#x").ConvertAll(item => new ServoParaVal(item.SerialNumber, project.AllParas.FindParam(item.SerialNumber).DefaultValue)));
                });
                // Set only after every step succeeded, so a failed close leaves the previous
                // TempProject in place.
                ServoProject.TempProject = project;
            }
            catch (Exception ex)
            {
                // Cancelling the close keeps the dialog open with its selections, so another
                // choice can be made.
                Cursor = Cursors.Arrow;
                Util.ShowErrMsg(ex.Message);
                e.Cancel = true;
            }
        }

        private void listBox_DoubleClick(object sender, EventArgs e)
        {
            // When the model has versions and some are listed, setting DialogResult closes the
            // modal dialog and runs FormClosing; otherwise OK is disabled.
            if (_modelVerDict.ContainsKey(OverseasConversionIsDomestic(listBox1.SelectedItem.ToString(), listBox2.SelectedItem.ToString())) && listBox3.Items.Count > 0)
            {
                DialogResult = DialogResult.OK;


                btnOK.Enabled = true;
            }
            else
                btnOK.Enabled = false;
        }

        private void listBox1_MouseClick(object sender, MouseEventArgs e)
        {
            ServoSeriesSelect();
            listBox2_MouseClick(null, null);
        }
        /// <summary>
        /// Selection changes reuse the click handlers, which ignore their arguments and are called
        /// with nulls.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            listBox1_MouseClick(null, null);
        }
        private void listBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            listBox2_MouseClick(null, null);
        }

        private void listBox2_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            // Draws the domestic model name, black when the zip holds versions for it and gray
            // otherwise. The item text is taken from listBox2, whichever list raised the event.
            Brush brush = _modelVerDict.ContainsKey(OverseasConversionIsDomestic(listBox1.SelectedItem.ToString(), listBox2.Items[e.Index].ToString()))
                ? Brushes.Black
                : Brushes.Gray;
            e.DrawFocusRectangle();
            e.Graphics.DrawString(OverseasConversionIsDomestic(listBox1.SelectedItem.ToString(), listBox2.Items[e.Index].ToString()), e.Font, brush, e.Bounds, StringFormat.GenericDefault);
        }

        private void listBox2_MouseClick(object sender, MouseEventArgs e)
        {
            // The overseas model name is turned into the domestic key. A model absent from the zip
            // empties the version list and disables OK.
            if (!_modelVerDict.ContainsKey(OverseasConversionIsDomestic(listBox1.SelectedItem.ToString(), listBox2.SelectedItem.ToString())))
            {
                listBox3.Items.Clear();
                btnOK.Enabled = false;
                return;
            }
            List<string> modelVerList;
            _modelVerDict.TryGetValue(OverseasConversionIsDomestic(listBox1.SelectedItem.ToString(), listBox2.SelectedItem.ToString()), out modelVerList);
            listBox3.Items.Clear();
            // The series shown in listBox1 is compared with fixed names. Each named series allows
            // only versions that DeviceInfo.Compare ranks at or above its own threshold, and a
            // series not named here lists no versions.
            var series = listBox1.SelectedItem.ToString();
            if (modelVerList != null)
                modelVerList.ForEach(item =>
                {
                    if ((series == "TDF" && DeviceInfo.Compare(item,"3790") >= 0) || 
                        (series == "TDC1" && DeviceInfo.Compare(item, "3793") >= 0) ||
                        (series == "TDL1" && DeviceInfo.Compare(item, "3790") >= 0) ||
                        (series == "TDL2" && DeviceInfo.Compare(item, "4030") >= 0) ||
                        (series == "TDC2" && DeviceInfo.Compare(item, "4230") >= 0))
                        listBox3.Items.Add(item);
                });
            if (listBox3.Items.Count > 0)
            {
                // Reuses the last clicked version index when the new list is long enough; for
                // example, index 3 with 2 versions falls back to 0.
                listBox3.SelectedIndex = listBox3.Items.Count > _lb3Selectedindex ? _lb3Selectedindex : 0;
            }

            btnOK.Enabled = listBox3.Items.Count > 0;
        }

        private void listBox3_MouseClick(object sender, MouseEventArgs e)
        {
            // The index is remembered only on a mouse click, not on a keyboard selection.
            _lb3Selectedindex = listBox3.SelectedIndex;
        }

        private void ServoSeriesSelect()
        {
            listBox2.Items.Clear();
            // Find gives null, and the call throws, when no series has the selected overseas name.
            // Only models with at least one version are added, under their overseas names.
            ServoProject.OverseasSerials.Find(item => listBox1.SelectedItem.ToString() == item.OverseasSerialName).Types.ForEach(
               item =>
               {
                   if (IsExistModel(item.Name)) listBox2.Items.Add(item.OverseasName);
               });
            // Assumes at least one model; the change raises SelectedIndexChanged, which refills
            // the version list.
            listBox2.SelectedIndex = 0;

        }
        /// <summary>
        /// Returns the name, with the Lang.Tr "(暂无)" suffix added when the zip holds no versions
        /// for it.
        /// </summary>
        string JudgeShowModel(string name)
        {
            List<string> modelVerList;
            if (!_modelVerDict.TryGetValue(name, out modelVerList))
            {
                return name + Lang.Tr("(暂无)");
            }
            if (modelVerList.Count == 0)
            {
                return name + Lang.Tr("(暂无)");
            }
            else
                return name;
        }

        /// <summary>
        /// True only when the model has a non-empty version list in the zip index.
        /// </summary>
        bool IsExistModel(string name)
        {
            List<string> modelVerList;
            if (!_modelVerDict.TryGetValue(name, out modelVerList))
            {
                return false;
            }
            if (modelVerList.Count == 0)
            {
                return false;
            }
            else
                return true;
        }
    }
}
