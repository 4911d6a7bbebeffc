using System.Collections.Generic;
using System.Windows.Forms;
using Utility;

namespace ServoNetworkDebug.Other
{
    /// <summary>
    /// Lets the user tick the drives to read; all are ticked at first.
    /// </summary>
    public partial class SelectReadDriveForm : Form
    {
        private readonly List<ushort> _stations = new List<ushort>();

        public SelectReadDriveForm(NetworkManager manager)
        {
            InitializeComponent();
            foreach (Servo servo in manager.ServoList.Values)
            {
                _stations.Add(servo.Station);
                clbDrives.Items.Add(InteractiveInterface.DomesticConversionToOverseas2(servo.SlaveName), true);
            }
        }

        /// <summary>
        /// Stations of the ticked drives.
        /// </summary>
        public List<ushort> SelectedSlave
        {
            get
            {
                List<ushort> selected = new List<ushort>();
                foreach (int index in clbDrives.CheckedIndices)
                {
                    selected.Add(_stations[index]);
                }
                return selected;
            }
        }
    }
}
