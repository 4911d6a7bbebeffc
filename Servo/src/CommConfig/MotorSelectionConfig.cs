/*
 * Subscribes MotorSelection.Comm handlers that load mechanism components and motor data from fixed
 * XML files, along with language, version and icon providers. Most members are attached with +=,
 * so calling InitComm twice adds a second handler to each of them; GetIcon is assigned instead.
 */
namespace Servo.CommConfig
{
    class MotorSelectionConfig
    {
        public static void InitComm()
        {
            MotorSelection.Comm.GetInstComponentFunc += () =>
            {
                object result = new MotorSelection.Definition.Class.InstitutionalComponent();
                ServoProject.ReadLib(ref result, "InstitutionalComponent.xml");
                return ((MotorSelection.Definition.Class.InstitutionalComponent)result).Parts;
            };

            MotorSelection.Comm.GetMotorInfosFunc += () =>
            {
                object result = new MotorSelection.Definition.Class.AllMotorInfo();
                ServoProject.ReadLib(ref result, "MotorInfos.xml");
                var ls = new System.Collections.Generic.List<MotorSelection.Definition.Class.MotorInfo>();
                var lsName = new System.Collections.Generic.List<string>();
                ((MotorSelection.Definition.Class.AllMotorInfo)result).Motors.ForEach(data =>
                {
                    // Motors are deduplicated by MotorName: the first occurrence in file order is
                    // kept, and later ones are only recorded in lsName.
                    if (ls.FindIndex(mo => mo.MotorName == data.MotorName) != -1)
                    {
                        lsName.Add(data.MotorName);
                        return;
                    }
                    ls.Add(data);
                });
                return ls;
            };
            MotorSelection.Comm.GetLang += Utility.ServoDataStructure.Lang.Tr;
            // Chinese is recognized only by the exact culture string zh-CHS.
            MotorSelection.Comm.IsChinese += () => Utility.ServoDataStructure.Lang.Nation == "zh-CHS";
            MotorSelection.Comm.GetVer += () => ServoProject.SoftCurrentVer;
            MotorSelection.Comm.GetIcon = () => MainForm._icon;
        }
    }
}
