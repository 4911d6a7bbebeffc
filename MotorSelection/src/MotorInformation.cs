/*
 * Reads the step-motor catalogue from an XML resource built into the library, on first use, and
 * keeps it in a static field. It also builds the entries of the selection screen's filter boxes,
 * each pairing shown text with the int value that StepDriveMotorInfo fields and MotorSearch carry.
 * Each entry list is built anew on each call.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using MotorSelection.Definition.Class;
using MotorSelection.Definition.Enum;

namespace MotorSelection
{
    /// <summary>
    /// The step-motor catalogue (StepDriveMotorInfos.xml, built into this library) and the
    /// entries of its filter boxes.
    /// </summary>
    public class MotorInformation
    {
        /// <summary>
        /// Stays null until the first read of MotorInfos fills it; every later read returns this
        /// same object.
        /// </summary>
        private static MotorInformation _motorInfos;

        /// <summary>
        /// Filled by XmlSerializer from the resource's elements; the empty list is what remains
        /// when the XML has none.
        /// </summary>
        public List<StepDriveMotorInfo> StepDriveMotorInfos { get; set; } = new List<StepDriveMotorInfo>();

        /// <summary>
        /// The catalogue, read on first use.
        /// </summary>
        public static MotorInformation MotorInfos
        {
            get
            {
                if (_motorInfos == null)
                {
                    // The resource name joins the assembly's default namespace and the file name,
                    // so renaming either one changes the lookup.
                    using (var stream = typeof(MotorInformation).Assembly
                               .GetManifestResourceStream("MotorSelection.StepDriveMotorInfos.xml"))
                    {
                        // The root element of the resource must deserialize as MotorInformation
                        // itself.
                        _motorInfos = (MotorInformation)new XmlSerializer(typeof(MotorInformation)).Deserialize(stream);
                    }
                }
                return _motorInfos;
            }
        }

        internal static List<ItemStruct> GetStepDriverMotorType()
        {
            // Lang.Tr runs at call time, so each new list shows the current language of the host.
            return new List<ItemStruct>
            {
                new ItemStruct(Lang.Tr("全部"), (int)StepDriverMotorType.All),
                new ItemStruct("MP3", (int)StepDriverMotorType.MP3)
            };
        }

        internal static List<ItemStruct> GetStepDriveType()
        {
            return new List<ItemStruct>
            {
                new ItemStruct(Lang.Tr("全部"), (int)StepDriveType.All),
                new ItemStruct(Lang.Tr("开环"), (int)StepDriveType.OpenLoop),
                new ItemStruct(Lang.Tr("闭环"), (int)StepDriveType.CloseLoop),
                new ItemStruct(Lang.Tr("总线型"), (int)StepDriveType.Bus)
            };
        }

        internal static List<ItemStruct> GetZPhaseSignal()
        {
            return new List<ItemStruct>
            {
                new ItemStruct(Lang.Tr("无"), (int)ZPhaseSignal.No),
                new ItemStruct(Lang.Tr("有"), (int)ZPhaseSignal.Exist)
            };
        }

        internal static List<ItemStruct> GetBrake()
        {
            // Plain 0 and 1, the same values StepDriveMotorInfo.Brake holds for none and present.
            return new List<ItemStruct>
            {
                new ItemStruct(Lang.Tr("无"), 0),
                new ItemStruct(Lang.Tr("有"), 1)
            };
        }

        internal static List<ItemStruct> GetUseTypicalVoltage()
        {
            return new List<ItemStruct>
            {
                new ItemStruct(Lang.Tr("全部"), (int)UseTypicalVoltage.All),
                new ItemStruct("24V", (int)UseTypicalVoltage.V24),
                new ItemStruct("36V", (int)UseTypicalVoltage.V36),
                new ItemStruct("48V", (int)UseTypicalVoltage.V48),
                new ItemStruct("60V", (int)UseTypicalVoltage.V60),
                new ItemStruct("70V", (int)UseTypicalVoltage.V70)
            };
        }

        /// <summary>
        /// The text of a voltage value.
        /// </summary>
        internal static string GetUseTypicalVoltage(int voltage)
        {
            // Searches a fresh entry list from the overload above, so the returned text is the
            // same one the voltage combo box shows.
            return GetUseTypicalVoltage().Find(item => item.Value == voltage).Name;
        }

        internal static List<ItemStruct> GetStepDriverFlange()
        {
            return new List<ItemStruct>
            {
                new ItemStruct(Lang.Tr("全部"), (int)StepDriverFlange.All),
                new ItemStruct("□42mm", (int)StepDriverFlange.St42),
                new ItemStruct("□56.4mm", (int)StepDriverFlange.St57),
                new ItemStruct("□60mm", (int)StepDriverFlange.St60),
                new ItemStruct("□85.5mm", (int)StepDriverFlange.St86)
            };
        }
    }
}
