using System.Windows.Forms;

namespace ServoNetworkDebug.Other
{
    /// <summary>
    /// Copies parameters from one drive of the network to others.
    /// </summary>
    public class ParameterCopyForm : Form
    {
        private readonly NetworkManager _manager;

        public ParameterCopyForm(NetworkManager manager)
        {
            _manager = manager;
        }
    }
}
