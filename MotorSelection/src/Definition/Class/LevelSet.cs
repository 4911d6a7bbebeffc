namespace MotorSelection.Definition.Class
{
    /// <summary>
    /// A judgement level: the quantity (its translated name) and the highest value accepted.
    /// </summary>
    internal class LevelSet
    {
        public string Name { get; set; }
        public double Value { get; set; }

        public LevelSet(string name, double value)
        {
            Name = name;
            Value = value;
        }
    }
}
