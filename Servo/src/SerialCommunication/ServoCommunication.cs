using System;
using System.IO.Ports;
using System.Windows.Forms;
using Servo.Communication;
using Servo.ServoAndMotorInfo;
using Utility;
using Utility.ServoDataStructure;

namespace Servo.SerialCommunication
{
    /// <summary>
    /// The communication dialog. Offline, Connect applies the chosen settings and axis count,
    /// opens the port and reads the device and motor information, then closes with OK; a failure
    /// is shown and the dialog stays open. Online the settings cannot change and Disconnect closes
    /// with No, which takes the tool offline. Cancel closes with Cancel.
    /// </summary>
    public partial class ServoCommunication : Form
    {
        private readonly SerialPortsConfig _config;

        public ServoCommunication(SerialPortsConfig config)
        {
            InitializeComponent();
            _config = config;
            cboPort.Items.AddRange(SerialPort.GetPortNames());
            cboPort.SelectedItem = config.PortName;
            if (cboPort.SelectedIndex == -1 && cboPort.Items.Count > 0) cboPort.SelectedIndex = 0;
            cboBaudRate.SelectedItem = config.BaudRate;
            cboParity.SelectedIndex = config.Parity;
            cboStopBits.SelectedItem = config.StopBits;
            cboAxisCount.SelectedItem = (int)ServoProject.ServoAxisType + 1;

            bool online = ServoProject.SerialPortState;
            cboPort.Enabled = cboBaudRate.Enabled = cboParity.Enabled = cboStopBits.Enabled = cboAxisCount.Enabled = !online;
            btnConnect.Enabled = !online;
            btnDisconnect.Enabled = online;
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            _config.PortName = cboPort.Text;
            _config.RefreshBaudRate((int)cboBaudRate.SelectedItem);
            _config.RefreshParity(cboParity.SelectedIndex);
            _config.RefreshStopBits((int)cboStopBits.SelectedItem);
            _config.AxisCount = (int)cboAxisCount.SelectedItem;
            // The caller restores the previous axis type on Cancel or No.
            ServoProject.ServoAxisType = _config.GetAxisType();
            Cursor = Cursors.WaitCursor;
            try
            {
                // The same steps as the status-bar reconnect: the settings are saved only once the
                // port has opened.
                _config.InitSerialPort(ServoProject.SerialPort, 200);
                SerialComm.Init(ServoProject.SerialPort);
                _config.WriteXml();

                ServoInformation.ReadDeviceInfo(ServoProject.GetAxisCount()[0]);
                ServoInformation.ReadMotorInfo(ServoProject.GetAxisCount(),
                    (short)ServoInformation.SerMotInfo.Servoseries,
                    (short)ServoInformation.SerMotInfo.SerialNo);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Util.ShowErrMsg(ex is TimeoutException ? Lang.Tr("通讯超时。") : ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
    }
}
