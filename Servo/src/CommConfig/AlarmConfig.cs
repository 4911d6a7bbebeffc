/*
 * Registers two callbacks with the alarm module: one builds a slave's alarm parameter info by
 * searching the background project's first parameter group, and one supplies the main form's icon.
 */
using ServoAlarm;
using Utility.ServoDataStructure;
using Utility;

namespace Servo.CommConfig
{
    public class AlarmConfig
    {
        public static void InitComm()
        {
            ServoAlarmComm.GetAlarmParamInfos = (byte slaveAdd) =>
            {

                Func<string, bool> isExist = str => ServoProject.BackgroundProject.AllParas.IsExist(str);
                Func<string, RealParaItem> findParam = str => ServoProject.BackgroundProject.AllParas.FindParam(str);

                return ((ParmGroupNode)ServoProject.BackgroundProject.AllGroupParas[0]).FindParams(findParam, isExist);
            };

            ServoAlarm.ServoAlarmComm.GetIcon = () => MainForm._icon;
        }
    }
}
