// Stands in for the drive's alarm reset (the register of Servo/src/ServoAlarm/AlarmForm.cs):
// writing 1 clears the current alarm and warning; the alarm records stay.
namespace Drive
{
    internal static class Alarm
    {
        public const int Reset = 0x2102;            // F1-02: 1 = reset the alarm

        /// <summary>
        /// After a write of the reset register: 1 clears U1-00 and U1-01 (the status words follow
        /// them at the next read) and reads back 0.
        /// </summary>
        public static void Write(Station s, ushort value)
        {
            if (value != 1)
                return;
            s.Reg[Drive.AlarmCode] = s.Reg[Drive.AlarmCode + 1] = 0;
            s.Reg[Reset] = 0;
        }
    }
}
