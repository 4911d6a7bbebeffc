using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MotorSelection.Definition.Enum
{
    /// <summary>
    /// Display units and their conversion. Values are stored in standard units, the first unit of
    /// each type: s, r/min, mm/s, mm, 度, mm/s^2, rad/s^2.
    /// </summary>
    internal class UnitProcess
    {
        /// <summary>
        /// Digits shown after the decimal point; input accepts the same number.
        /// </summary>
        public const int FractionalPrecision = 3;

        public enum UnitType
        {
            Time,
            SpeedRevolutions,
            Speed,
            LengthDistance,
            AmountRotation,
            Acceleration,
            AngularAcceleration
        }

        /// <summary>
        /// Unit names of each type with the factor that turns a value in that unit into the
        /// standard unit. Names with Chinese text are translation keys.
        /// </summary>
        private static readonly Dictionary<UnitType, Dictionary<string, double>> Units =
            new Dictionary<UnitType, Dictionary<string, double>>
            {
                { UnitType.Time, new Dictionary<string, double> { { "s", 1 }, { "ms", 0.001 }, { "min", 60 } } },
                { UnitType.SpeedRevolutions, new Dictionary<string, double> { { "r/min", 1 }, { "r/s", 60 }, { "度/s", 1.0 / 6 }, { "rad/s", 30 / System.Math.PI } } },
                { UnitType.Speed, new Dictionary<string, double> { { "mm/s", 1 }, { "m/s", 1000 }, { "m/min", 1000.0 / 60 } } },
                { UnitType.LengthDistance, new Dictionary<string, double> { { "mm", 1 }, { "m", 1000 }, { "μm", 0.001 } } },
                { UnitType.AmountRotation, new Dictionary<string, double> { { "度", 1 }, { "rad", 180 / System.Math.PI }, { "r", 360 } } },
                { UnitType.Acceleration, new Dictionary<string, double> { { "mm/s^2", 1 }, { "m/s^2", 1000 }, { "G", 9806.65 } } },
                { UnitType.AngularAcceleration, new Dictionary<string, double> { { "rad/s^2", 1 }, { "度/s^2", System.Math.PI / 180 } } }
            };

        /// <summary>
        /// Converts a value given in unitName into the standard unit of its type.
        /// </summary>
        public static double GetStandardVal(double value, string unitName, UnitType type)
        {
            return value * GetFactor(unitName, type);
        }

        /// <summary>
        /// Converts a standard value into unitName.
        /// </summary>
        public static double DataConversion(double value, string unitName, UnitType type)
        {
            return value / GetFactor(unitName, type);
        }

        /// <summary>
        /// Fills the combo box with the unit names of the type, as shown to the user.
        /// </summary>
        public static void InitNuit(ComboBox comboBox, UnitType type)
        {
            comboBox.Items.Clear();
            foreach (var name in Units[type].Keys)
            {
                comboBox.Items.Add(GetShowName(name));
            }
        }

        /// <summary>
        /// A unit is found by its key or by its shown (translated) name.
        /// </summary>
        private static double GetFactor(string unitName, UnitType type)
        {
            return Units[type].First(u => u.Key == unitName || GetShowName(u.Key) == unitName).Value;
        }

        private static string GetShowName(string name)
        {
            return name.Any(c => c > 0x2FFF) ? Lang.Tr(name) : name;
        }
    }
}
