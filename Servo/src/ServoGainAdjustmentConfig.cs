/*
 * Hooks the gain-adjustment module's callbacks to the shared servo information; the series
 * callback ignores its slave number, so every axis reports one series.
 */
using System.Windows.Forms;
using Servo;
using Utility;

namespace Servo
{
    public static class ServoGainAdjustmentConfig
    {
        public static void Init()
        {
            ServoGainAdjustment.ServoGainAdjustmentInter.GetSerialseries = slaveNo => ServoAndMotorInfo.ServoInformation.SerMotInfo.Servoseries;
            ServoGainAdjustment.ServoGainAdjustmentInter.GetDeviceInfo = () => ServoAndMotorInfo.ServoInformation.SerMotInfo;
        }
    }
}
