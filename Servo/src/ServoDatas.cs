/*
 * Holds one saved set of servo data and moves it to and from a zip archive, one XML entry per
 * part. OpenFile reads the parts in a fixed order and returns false at the first failed read,
 * leaving that field and later ones untouched. SaveFile writes the same parts, taking the version
 * entry from the current axis type.
 */
using System;
using Ionic.Utils.Zip;
using Servo;
using Utility; using ServoDataStructure = Utility.ServoDataStructure;

namespace Servo
{
    public class ServoDatas
    {
        public int Ver;

        public ServoDataStructure.SaveSevroPgroupData PgroupData;

        public ServoDataStructure.SampConfigAndData SampData;

        public ServoDataStructure.MechSampData MechanicalSampData;

        public ServoDataStructure.RealTimeDatas RealTimeData;

        public bool OpenFile(string filepath)
        {
            // tmp is preset to an object of each expected type before each read, and the result is
            // cast back afterwards.
            object tmp = 0;
            if (!XMLFile.ReadZips(ref tmp, filepath, "Ver.xml"))
                return false;
            Ver = (int)tmp;

            tmp = new ServoDataStructure.SaveSevroPgroupData();
            if (!XMLFile.ReadZips(ref tmp, filepath, "PGroupData.xml"))
                return false;
            // The as cast yields null, not an exception, if the entry holds some other type.
            PgroupData = tmp as ServoDataStructure.SaveSevroPgroupData;

            tmp = new ServoDataStructure.SampConfigAndData();
            if (!XMLFile.ReadZips(ref tmp, filepath, "SampData.xml"))
                return false;
            SampData = tmp as ServoDataStructure.SampConfigAndData;

            // Mechanical data is read through its own ReadZipFile rather than XMLFile.ReadZips.
            MechanicalSampData = new ServoDataStructure.MechSampData();
            if (!MechanicalSampData.ReadZipFile(filepath))
                return false;

            tmp = new ServoDataStructure.RealTimeDatas();
            if (!XMLFile.ReadZips(ref tmp, filepath, "RecordData.xml"))
                return false;
            RealTimeData = tmp as ServoDataStructure.RealTimeDatas;
            return true;
        }

        public void SaveFile(string filepath)
        {
            XMLFile.WriteZip((int)ServoProject.ServoAxisType, filepath, "Ver.xml");
            XMLFile.WriteZip(PgroupData, filepath, "PGroupData.xml");
            XMLFile.WriteZip(SampData, filepath, "SampData.xml");
            // Multi-axis saves write the whole object; a single axis writes only the first
            // MechDatas entry, or null when there is none.
            if (ServoProject.ServoAxisType != AxisType.Single)
                XMLFile.WriteZip(MechanicalSampData, filepath, "MachData.xml");
            else if (MechanicalSampData == null || MechanicalSampData.MechDatas == null || MechanicalSampData.MechDatas.Count == 0)
                XMLFile.WriteZip(null, filepath, "MachData.xml");
            else
                XMLFile.WriteZip(MechanicalSampData.MechDatas[0], filepath, "MachData.xml");

            XMLFile.WriteZip(RealTimeData, filepath, "RecordData.xml");
        }
    }
}
