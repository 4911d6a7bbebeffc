/*
 * Loads a network parameter file into a NetworkManager and gives each drive in it one
 * ParameterConfigControl, keyed by station and stacked in the group box; picking a drive in the
 * tree brings its view to the front. Open, Save and Save As all finish by rebuilding every view
 * and the tree from the manager. _currentKey holds the station of the view shown, and search is
 * skipped while it is 0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Utility;
using Utility.ServoDataStructure;

namespace ServoNetworkDebug.ParameterConfig
{
    /// <summary>
    /// Edits the drives of a saved network parameter file without the network.
    /// </summary>
    public partial class OfflineParameterConfig : Form
    {
        /// <summary>
        /// Holds the file's drives (ServoList) and its path; every rebuild reads both from here.
        /// </summary>
        private readonly NetworkManager _networkManager = new NetworkManager();

        private readonly Dictionary<ushort, ParameterConfigControl> _dicParam = new Dictionary<ushort, ParameterConfigControl>();

        private ushort _currentKey;

        /// <summary>
        /// Window title from the designer, kept so each file name replaces the last one instead of
        /// piling up.
        /// </summary>
        private readonly string _title;

        public OfflineParameterConfig()
        {
            InitializeComponent();
            _title = Text;
        }

        private void OfflineParameterConfig_Load(object sender, EventArgs e)
        {
            Icon = ServoNetworkDebugComm.GetIcon();
            ShowDrives();
        }

        /// <summary>
        /// One parameter view per drive of the file; the first one is shown.
        /// </summary>
        private void ShowDrives()
        {
            // Disposing a view also drops its NotifyManager.RefreshUI handler, which LoadControl
            // removes on Disposed.
            foreach (ParameterConfigControl control in _dicParam.Values)
            {
                control.Dispose();
            }
            _dicParam.Clear();
            foreach (Servo servo in _networkManager.ServoList.Values)
            {
                ParameterConfigControl param = new ParameterConfigControl(servo);
                param.Dock = DockStyle.Fill;
                gbxParameter.Controls.Add(param);
                param.LoadControl();
                _dicParam.Add(servo.Station, param);
            }
            _networkManager.InitSlaveList(tvwSlaveInfo);
            // Reset before selecting, so a station from the previous file is not searched when the
            // new file has no drive.
            _currentKey = 0;
            if (tvwSlaveInfo.Nodes[0].Nodes.Count > 0)
            {
                // Selecting the first drive node raises AfterSelect, which sets _currentKey and
                // brings that view to the front.
                tvwSlaveInfo.SelectedNode = tvwSlaveInfo.Nodes[0].Nodes[0];
            }
            tsbtnSave.Enabled = tsbtnSaveAs.Enabled = _dicParam.Count > 0;
            Text = string.IsNullOrEmpty(_networkManager.FilePath) ? _title
                : string.Format("{0} - {1}", _title, Path.GetFileName(_networkManager.FilePath));
        }

        private void tvwSlaveInfo_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Only drive nodes carry a Tag, the station as a ushort that keys _dicParam.
            if (e.Node.Tag == null)
            {
                return;
            }
            _currentKey = (ushort)e.Node.Tag;
            gbxParameter.Text = e.Node.Text;
            _dicParam[_currentKey].BringToFront();
        }

        private void tsbtnOpen_Click(object sender, EventArgs e)
        {
            string message;
            // A failure with an empty message shows nothing; the views are rebuilt either way.
            if (!_networkManager.Open(out message, null, null) && !string.IsNullOrEmpty(message))
            {
                Util.ShowInfoMsg(message);
            }
            ShowDrives();
        }

        private void tsbtnSave_Click(object sender, EventArgs e)
        {
            _networkManager.Save(true);
            ShowDrives();
        }

        private void tsbtnSaveAs_Click(object sender, EventArgs e)
        {
            _networkManager.Save(false);
            ShowDrives();
        }

        private void tstxtSearch_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && tstxtSearch.Text != "" && _currentKey != 0)
            {
                _dicParam[_currentKey].Search(tstxtSearch.Text);
                // Search starts after the selected row, so pressing Enter again moves to the next
                // match.
                tstxtSearch.Focus();
            }
        }
    }

    /// <summary>
    /// A tool strip text box as wide as its Size: Mono's tool strip sizes a text box by its
    /// text, so an empty one would have no width. The search box of this form and of
    /// NetworkConfigForm.
    /// </summary>
    internal class SearchTextBox : ToolStripTextBox
    {
        public override System.Drawing.Size GetPreferredSize(System.Drawing.Size constrainingSize)
        {
            // The 120 by 25 size set in the designer.
            return Size;
        }
    }
}
