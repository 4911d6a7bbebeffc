using System;

namespace Utility.ServoDataStructure
{
    /// <summary>
    /// One option of a drop-down list: the text shown and its value.
    /// </summary>
    public class ItemStruct
    {
        public string Name { get; set; }
        public int Value { get; set; }

        public ItemStruct(string name, int value)
        {
            Name = name;
            Value = value;
        }

        /// <summary>
        /// value is decimal text.
        /// </summary>
        public ItemStruct(string name, string value)
        {
            Name = name;
            Value = Convert.ToInt32(value);
        }

        /// <summary>
        /// A combo box shows Name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
