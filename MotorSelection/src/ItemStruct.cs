namespace MotorSelection
{
    /// <summary>
    /// A combo box entry: the text shown and the value it stands for.
    /// </summary>
    internal class ItemStruct
    {
        public string Name { get; set; }
        public int Value { get; set; }

        public ItemStruct(string name, int value)
        {
            Name = name;
            Value = value;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
