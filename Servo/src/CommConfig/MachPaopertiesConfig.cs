/*
 * Connects MachPaopertiesComm's delegates to motor data, file naming, real-time monitoring, the
 * main form and the project's stored mechanical sample data. The sample-data setter and getter
 * share ServoProject.ServoDatas.MechanicalSampData. When that list is filled only through
 * SetSampData, it holds at most one SampData per axis.
 */
using System;
using Servo.ParametersConfiguration;
using Servo.ServoAndMotorInfo;
using ServoMechanicalProperties;
using ServoWaveformCurve;
using Utility.ServoDataStructure;

namespace Servo.CommConfig
{
    public class MachPaopertiesConfig
    {
        public static void InitComm()
        {
            MachPaopertiesComm.GetMaxSpeed = slaveAdd => ServoInformation.SerMotInfo.MotorBaiscInfos[slaveAdd].Maxspeed;
            MachPaopertiesComm.ShowFilePath = filepath => NotifyManager.ChangeControlState.Show_FilePath(filepath);
            // The placeholders are ordered 0, 1, 3, 2: the model name after
            // DomesticConversionToOverseas, the file version, the software version, then the
            // timestamp, giving for example Model_V1_S2_yyyyMMddHHmmss.
            MachPaopertiesComm.GetFileName =
                () =>
                    string.Format("{0}_{1}_{3}_{2:yyyyMMddHHmmss}",
                        ServoSeriesForm.DomesticConversionToOverseas(
                            ((DeviceInfo.ServoModel) ServoProject.BackgroundProject.SData.ServoSerialNum).ToString(),
                            ServoProject.BackgroundProject.SData.SevroSerial), ServoProject.BackgroundProject.SData.FileVersion, DateTime.Now,ServoProject.SoftCurrentVer);
            MachPaopertiesComm.SetRealTimeMoiState = b => RtMonitor.MonitorFlag = b;
            MachPaopertiesComm.SetSampData = (slaveAdd, sampData) =>
            {
                // The container is created lazily, so the first axis saved into a fresh project
                // has a list to go into.
                if (ServoProject.ServoDatas.MechanicalSampData == null)
                {
                    ServoProject.ServoDatas.MechanicalSampData = new MechSampData
                    {
                        MechDatas = new System.Collections.Generic.List<SampData>()
                    };
                }
                // Keeps one entry per axis: an existing entry for slaveAdd is replaced, otherwise
                // sampData is appended. AxisNum is set to slaveAdd in both branches, so the stored
                // entry always matches the lookup key.
                int idx = ServoProject.ServoDatas.MechanicalSampData.MechDatas.FindIndex(o => o.AxisNum == slaveAdd);
                if (idx != -1)
                {
                    ServoProject.ServoDatas.MechanicalSampData.MechDatas[idx] = sampData;
                    ServoProject.ServoDatas.MechanicalSampData.MechDatas[idx].AxisNum = slaveAdd;
                }
                else
                {
                    sampData.AxisNum = slaveAdd;
                    ServoProject.ServoDatas.MechanicalSampData.MechDatas.Add(sampData);
                }
            };
            MachPaopertiesComm.GetMechSampData = () => ServoProject.ServoDatas.MechanicalSampData;
            MachPaopertiesComm.OpenFile = filepath => MainForm.Instance.OpenFileSvp(filepath);
            MachPaopertiesComm.GetDeviceInfo = () => ServoInformation.SerMotInfo;
            MachPaopertiesComm.GetIcon = () => MainForm._icon;
        }

    }
}
