using System.IO.Ports;
using System.Windows.Forms;
using Utility;

namespace Servo.SerialCommunication
{
    /// <summary>
    /// The serial link settings and the axis count, kept in config/SerialPortsConfig.xml beside the
    /// exe. Baud rate, stop bits and parity hold the values SerialComm.RefreshPort passes from its
    /// tables: the baud rate itself, 1 or 2 stop bits, parity 0 none, 1 odd, 2 even.
    /// </summary>
    public class SerialPortsConfig
    {
        private static readonly string FilePath = string.Format("{0}/config/SerialPortsConfig.xml", Application.StartupPath);

        public string PortName = "";
        public int BaudRate = 115200;
        public int DataBits = 8;
        public int StopBits = 1;
        public int Parity = 0;
        public int AxisCount = 1;

        /// <summary>
        /// A missing or unreadable file keeps the current values.
        /// </summary>
        public void ReadXml()
        {
            object o = this;
            if (!XMLFile.Read(ref o, FilePath)) return;
            SerialPortsConfig saved = (SerialPortsConfig)o;
            PortName = saved.PortName;
            BaudRate = saved.BaudRate;
            DataBits = saved.DataBits;
            StopBits = saved.StopBits;
            Parity = saved.Parity;
            AxisCount = saved.AxisCount;
        }

        public void WriteXml()
        {
            XMLFile.Write(this, FilePath);
        }

        /// <summary>
        /// AxisType counts from 0, so one axis is AxisType.Single.
        /// </summary>
        public AxisType GetAxisType()
        {
            return (AxisType)(AxisCount - 1);
        }

        public void RefreshBaudRate(int baudRate)
        {
            BaudRate = baudRate;
        }

        public void RefreshStopBits(int stopBits)
        {
            StopBits = stopBits;
        }

        public void RefreshParity(int parity)
        {
            Parity = parity;
        }

        /// <summary>
        /// Applies the settings to port, which SerialComm.Init then opens. An open port is closed
        /// first, because its name cannot change while it is open. RTS is raised here and lowered
        /// again by SerialComm.Dispose.
        /// </summary>
        public void InitSerialPort(SerialPort port, int readTimeout)
        {
            if (port.IsOpen) port.Close();
            port.PortName = PortName;
            port.BaudRate = BaudRate;
            port.DataBits = DataBits;
            port.StopBits = (System.IO.Ports.StopBits)StopBits;
            port.Parity = (System.IO.Ports.Parity)Parity;
            port.ReadTimeout = readTimeout;
            port.RtsEnable = true;
        }
    }
}
