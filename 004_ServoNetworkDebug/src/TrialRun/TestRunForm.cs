using System.Collections.Generic;
using System.Windows.Forms;

namespace ServoNetworkDebug.TrialRun
{
    /// <summary>
    /// Test run of the network's drives.
    /// </summary>
    public class TestRunForm : Form
    {
        private readonly Dictionary<ushort, Servo> _servos;

        public TestRunForm(Dictionary<ushort, Servo> servos)
        {
            _servos = servos;
        }
    }
}
