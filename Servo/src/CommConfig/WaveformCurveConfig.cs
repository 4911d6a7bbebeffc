/*
 * Connects the waveform-curve delegates to shared static state: sample and real-time data are read
 * and replaced on ServoProject.ServoDatas, device identity comes from the background project and
 * ServoInformation, and the curve-collection and real-time-monitor handlers are attached to
 * NotifyManager events. Each lambda reads that state when it is called, so later changes in
 * ServoProject show up without running InitComm again.
 */
using System;
using Utility.ServoDataStructure;

namespace Servo.CommConfig
{
    /// <summary>
    /// Connects the ServoWaveformCurve delegates to project sample data, device info and
    /// notifications.
    /// </summary>
    public class WaveformCurveConfig
    {
        /// <summary>
        /// Plain assignment replaces any earlier delegate, so running this again leaves one binding
        /// per delegate. The += and -= lines below run only when their delegates are called.
        /// </summary>
        public static void InitComm()
        {
            ServoWaveformCurve.WaveformCurveComm.GetSampData = () => ServoProject.ServoDatas.SampData;
            // This replaces the SampData reference, so later VirtualDataList writes go to the new
            // object.
            ServoWaveformCurve.WaveformCurveComm.SetSampData = data => ServoProject.ServoDatas.SampData = data;
            // This writes through the current SampData object, so SampData must not be null when
            // it is called.
            ServoWaveformCurve.WaveformCurveComm.SetSampDataVirtualDataList =
                data => ServoProject.ServoDatas.SampData.VirtualDataList = data;
            ServoWaveformCurve.WaveformCurveComm.SetRealData = data => ServoProject.ServoDatas.RealTimeData = data;
            // The checks short-circuit from the outside in, so no deeper member is read through a
            // null. An empty sample list counts as null.
            ServoWaveformCurve.WaveformCurveComm.CheckIsNull =
                () => ServoProject.ServoDatas == null || ServoProject.ServoDatas.SampData == null || ServoProject.ServoDatas.SampData.SampData == null || ServoProject.ServoDatas.SampData.SampData.Count == 0;
            ServoWaveformCurve.WaveformCurveComm.GetServoSerialNum =
                () => ServoProject.BackgroundProject.SData.ServoSerialNum;
            // Calling AddNotifyManager twice subscribes the handler twice.
            ServoWaveformCurve.WaveformCurveComm.AddNotifyManager =
                () => NotifyManager.ModbusRead.OnEvent +=
                      ServoWaveformCurve.CurveAcquisition.CurveCollection.Instance.GetHandler();
            // A -= only detaches a delegate equal to one that was added. This works only if
            // GetHandler returns an equal handler on each call. Each call removes one
            // subscription.
            ServoWaveformCurve.WaveformCurveComm.ClearNotifyManager =
                () => NotifyManager.ModbusRead.OnEvent -=
                      ServoWaveformCurve.CurveAcquisition.CurveCollection.Instance.GetHandler();
            ServoWaveformCurve.WaveformCurveComm.AddChangeRTControlsState =
                () => NotifyManager.ChangeControlState.ChangeRTControlsState +=
                      ServoWaveformCurve.RealtimeMonitor.RealTimeMonitor.Instance.GetHandler();
            ServoWaveformCurve.WaveformCurveComm.GetDeviceInfo = () => Servo.ServoAndMotorInfo.ServoInformation.SerMotInfo;
            ServoWaveformCurve.WaveformCurveComm.IsTestEnable = SlaveAdd => ServoProject.ServoEnable[SlaveAdd];

            // The placeholder indices put SoftCurrentVer (index 3) before the timestamp (index 2).
            // A number that is not a defined ServoModel prints as digits.
            ServoWaveformCurve.WaveformCurveComm.GetSaveFileName =
                () => string.Format("{0}_{1}_{3}_{2:yyyyMMddHHmmss}", ServoSeriesForm.DomesticConversionToOverseas(((DeviceInfo.ServoModel) ServoProject.BackgroundProject.SData.ServoSerialNum).ToString(), ServoProject.BackgroundProject.SData.SevroSerial), ServoProject.BackgroundProject.SData.FileVersion, DateTime.Now, ServoProject.SoftCurrentVer);
            ServoWaveformCurve.WaveformCurveComm.ShowFilePath =
                fileName => NotifyManager.ChangeControlState.Show_FilePath(fileName);
            ServoWaveformCurve.WaveformCurveComm.OpenFileRsvm = filepath => MainForm.Instance.OpenFileRsvm(filepath);

            // The method groups bind straight to the static ServoInformation methods, with no
            // wrapper lambda.
            ServoWaveformCurve.WaveformCurveComm.GetGearRatio = Servo.ServoAndMotorInfo.ServoInformation.GetGearRatio;
            ServoWaveformCurve.WaveformCurveComm.GetPulsePerRevolutionNum =
                Servo.ServoAndMotorInfo.ServoInformation.GetPulsePerRevolutionNum;

            // This only reads the flag. SetReSet clears it.
            ServoWaveformCurve.WaveformCurveComm.IsReSet = () => ServoProject.IsReset;
            // Only clears the flag. Nothing else is reset.
            ServoWaveformCurve.WaveformCurveComm.SetReSet = () => { ServoProject.IsReset = false; };

            // 返回图标
            ServoWaveformCurve.WaveformCurveComm.GetIcon = () => MainForm._icon;
            //  设置crc检测
            ServoWaveformCurve.WaveformCurveComm.SetCrcCheck = b => Communication.SerialComm.IsCheckCrc = b;
        }
    }
}
