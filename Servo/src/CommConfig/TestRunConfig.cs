/*
 * Lets the test run module read and set each axis's enable flag in ServoProject.ServoEnable, stop
 * a test run and get the main window icon.
 */
using Servo.ServoAndMotorInfo;
using ServoTestRun;

namespace Servo.CommConfig
{
    public class TestRunConfig
    {
        public static void InitComm()
        {
            ServoTestRunComm.IsTestRunEnable = slaveAdd => ServoProject.ServoEnable[slaveAdd];
            ServoTestRunComm.SetEnableState = (slaveAdd, b) => ServoProject.ServoEnable[slaveAdd] = b;
            ServoTestRunComm.TestRunStop = ServoInformation.TestRunStop;
            ServoTestRunComm.GetIcon = () => MainForm._icon;
        }
    }
}
