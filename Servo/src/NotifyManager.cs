/*
 * Holds three static notification events shared across the program; ServoProject calls Close_Timer
 * on ChangeControlState whenever the axis type changes.
 */
using Utility; using ServoDataStructure = Utility.ServoDataStructure;

namespace Servo
{
    class NotifyManager
    {
        public  static ServoDataStructure.NotifyEvent ModbusRead = new ServoDataStructure.NotifyEvent();
        public  static ServoDataStructure.NotifyEvent ChangeControlState = new ServoDataStructure.NotifyEvent();
        public  static ServoDataStructure.NotifyEvent OpenFilEvent = new ServoDataStructure.NotifyEvent();
    }
}
