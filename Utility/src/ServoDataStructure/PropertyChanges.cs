/*
 * XML record naming a changed parameter, whether its meaning changed, and its axis; the empty
 * constructor lets XmlSerializer create instances.
 */
namespace Utility.ServoDataStructure
{
    public class PropertyChanges
    {
        public string SerialName { get; set; }
        public bool IsChangeMeaning { get; set; }
        public int AxisNum { get; set; }

        public PropertyChanges()
        {
        }

        public PropertyChanges(string serialname, bool changemeaning, int axisNum)
        {
            SerialName = serialname;
            IsChangeMeaning = changemeaning;
            AxisNum = axisNum;
        }
    }
}
