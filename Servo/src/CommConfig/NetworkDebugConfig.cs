/*
 * Gives ServoNetworkDebugComm the project's servo series list, a motor name lookup by code with a
 * DS3 flag, the parameter library zip and the main window icon.
 */
using Ionic.Utils.Zip;
using ServoNetworkDebug;
using Utility.ServoDataStructure;
namespace Servo.CommConfig
{
    class NetworkDebugConfig
    {
        public static void InitComm()
        {
            ServoNetworkDebugComm.GetServoSerial = () => ServoProject.Serials;
            ServoNetworkDebugComm.GetMotorName = (isDs3, motorCode) => ServoProject.MotorInfo.GetMotorName(isDs3, motorCode);
            ServoNetworkDebugComm.GetZipFile = () => ServoProject.ParaLibZip;
            ServoNetworkDebugComm.GetIcon = () => MainForm._icon;
        }
    }
}
