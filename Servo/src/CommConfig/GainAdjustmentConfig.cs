/*
 * Wires ServoGainAdjustmentComm's delegates to ServoInformation, ServoProject, SerialComm and the
 * main forms. Through them the gain adjustment module can query drive state, refresh parameters
 * and control the UI without referencing these classes directly. Call this before that module uses
 * any of the delegates.
 */
using System.Windows.Forms;
using Servo.Communication;
using Servo.ParametersConfiguration;
using Servo.ServoAndMotorInfo;
using ServoGainAdjustment;
using ServoMechanicalProperties;
using Utility.ServoDataStructure;
using ServoWaveformCurve.CurveAcquisition;

namespace Servo.CommConfig
{
    public class GainAdjustmentConfig
    {
        public static void InitComm()
        {
            ServoGainAdjustmentComm.IsBbStatus = ServoInformation.IsBbStatus;
            // Idle is tested as an exact status match, so any other ServoStatus value yields
            // false.
            ServoGainAdjustmentComm.IsIdle = slaveAdd => ServoInformation.GetServoStatus(slaveAdd) == ServoStatus.Idle;
            ServoGainAdjustmentComm.IsRun = ServoInformation.IsRun;
            ServoGainAdjustmentComm.IsAllowOperating = ServoInformation.IsAllowOperating;
            ServoGainAdjustmentComm.IsAllowCommandSetting = ServoInformation.IsAllowCommandSetting;
            ServoGainAdjustmentComm.IsManualAdjust = ServoInformation.IsManualAdjust;
            ServoGainAdjustmentComm.UpDataGroupParams = (slaveAdd, group) =>
            {
                // Refreshes a parameter group by calling UpdatePara once for each entry GroupData
                // returns, in list order.
                ServoInformation.GroupData(slaveAdd, group).ForEach(o=>ServoInformation.UpdatePara(slaveAdd,o));
            };
            ServoGainAdjustmentComm.GetServoStatusWord = ServoProject.ServoStatusWord;
            ServoGainAdjustmentComm.GetMotorFeedprecision = slaveAdd => ServoInformation.SerMotInfo.MotorBaiscInfos[slaveAdd].Feedprecision;

            ServoGainAdjustmentComm.GetMotorRatedspeed =
                slaveAdd => ServoInformation.SerMotInfo.MotorBaiscInfos[slaveAdd].Ratedspeed;
            ServoGainAdjustmentComm.SetCrcCheck = b => SerialComm.IsCheckCrc = b;
            // Re-enables the parameter, curve and mechanical property forms, then stops the test
            // run on each axis that GetAxisCount lists.
            ServoGainAdjustmentComm.SetFormState = () =>
            {
                ParameterForm.Instance.Enabled = true;
                CurveCollection.Instance.Enabled = true;
                MechanicalPropertyForm.Instance.Enabled = true;
                ServoProject.GetAxisCount().ForEach(ServoInformation.TestRunStop);
            };

            ServoGainAdjustmentComm.StopTestRun = ServoInformation.TestRunStop;
            ServoGainAdjustmentComm.MotroStop = ServoInformation.MotorStop;
            ServoGainAdjustmentComm.GetIcon = () => MainForm._icon;
        }
    }
}
