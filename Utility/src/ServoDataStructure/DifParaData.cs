namespace Utility.ServoDataStructure
{
    /// <summary>
    /// A parameter whose value differs between two sets: the raw set and the compared one, each
    /// with its axis.
    /// </summary>
    public class DifParaData
    {
        public string SerialNumber { get; set; }
        public string Name { get; set; }
        public int RawData { get; set; }
        public int RawAxis { get; set; }
        public int ComparaData { get; set; }
        public int ComparaAxis { get; set; }

        public DifParaData()
        {
        }

        public DifParaData(string serialNumber, string name, int rawData, int rawAxis, int comparaData, int comparaAxis)
        {
            SerialNumber = serialNumber;
            Name = name;
            RawData = rawData;
            RawAxis = rawAxis;
            ComparaData = comparaData;
            ComparaAxis = comparaAxis;
        }
    }
}
