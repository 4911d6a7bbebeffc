using System;
using Servo;
using Servo.Communication;
using Servo.ServoAndMotorInfo;
using Xunit;

namespace Tests
{
    public class TestRunTests
    {
        [Fact]
        public void Probe()
        {
            ProgramStart.Ensure();
            using (var drive = new StandInDrive("DS5L1-20P7-PTA"))
            {
                var config = ServoProject.SpConfig;
                config.PortName = drive.Port;
                config.AxisCount = 1;
                ServoProject.ServoAxisType = config.GetAxisType();
                config.InitSerialPort(ServoProject.SerialPort, 200);
                SerialComm.Init(ServoProject.SerialPort);
                ServoInformation.ReadDeviceInfo(ServoProject.GetAxisCount()[0]);
                var info = ServoInformation.SerMotInfo;
                Console.WriteLine("PROBE {0} {1} [{2}] [{3}]", info.Servoseries, info.SerialNo, info.Servotype, info.Firmversion);
                Console.WriteLine("PROBE " + string.Join(",", ServoProject.ParaLibZip.EntryFileNames));
                SerialComm.Dispose();
            }
        }
    }
}
