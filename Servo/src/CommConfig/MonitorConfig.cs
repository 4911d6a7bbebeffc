/*
 * Supplies ServoMonitorComm with a DS5 check, a first-serial lookup in the project's parameter set
 * and the main window icon.
 */
namespace Servo.CommConfig
{
    public class MonitorConfig
    {
        public static void InitComm()
        {
            ServoMonitor.ServoMonitorComm.IsAfterDS5=()=>Servo.ServoAndMotorInfo.ServoInformation.SerMotInfo.IsNormalDs5();
            ServoMonitor.ServoMonitorComm.GetFirstSerial=c=>ServoProject.BackgroundProject.AllParas.FindFirstSerial(c);
            ServoMonitor.ServoMonitorComm.GetIcon=()=>MainForm._icon;
        }
    }
}
