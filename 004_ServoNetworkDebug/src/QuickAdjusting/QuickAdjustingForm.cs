using System.Collections.Generic;
using System.Windows.Forms;

namespace ServoNetworkDebug.QuickAdjusting
{
    /// <summary>
    /// Quick gain adjustment of the network's drives.
    /// </summary>
    public class QuickAdjustingForm : Form
    {
        private readonly Dictionary<ushort, Servo> _servos;

        public QuickAdjustingForm(Dictionary<ushort, Servo> servos)
        {
            _servos = servos;
        }
    }
}
