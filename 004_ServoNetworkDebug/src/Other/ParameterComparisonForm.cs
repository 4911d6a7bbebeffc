using System.Windows.Forms;

namespace ServoNetworkDebug.Other
{
    /// <summary>
    /// Compares the parameters of the network's drives.
    /// </summary>
    public class ParameterComparisonForm : Form
    {
        private readonly NetworkManager _manager;

        public ParameterComparisonForm(NetworkManager manager)
        {
            _manager = manager;
        }
    }
}
