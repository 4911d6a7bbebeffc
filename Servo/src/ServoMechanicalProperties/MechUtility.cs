using Utility.ServoDataStructure;

namespace ServoMechanicalProperties
{
    public class MechUtility
    {
        /// <summary>
        /// Reads a mechanical-characteristics file (.svp, plain XML MechSampData). dotVer is the
        /// file's data version; these files carry none, so it is 0.
        /// </summary>
        public static bool OpenFile(string filePath, out MechSampData data, out int dotVer)
        {
            data = new MechSampData();
            dotVer = 0;
            return data.ReadFile(filePath);
        }
    }
}
