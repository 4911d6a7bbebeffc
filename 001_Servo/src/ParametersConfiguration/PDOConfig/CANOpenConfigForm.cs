using System.Windows.Forms;

namespace Servo.ParametersConfiguration.PDOConfig
{
    /// <summary>
    /// The CANopen / PDO configuration dialog over the table info.
    /// </summary>
    public partial class CANOpenConfigForm : Form
    {
        private readonly CANOpenInfo _info;

        public CANOpenConfigForm(CANOpenInfo info)
        {
            InitializeComponent();
            _info = info;
        }
    }
}
