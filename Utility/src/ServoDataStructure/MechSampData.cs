/*
 * Reads sampled mechanical data into a list of SampData records, either from a plain XML file or
 * from a MachData.xml entry inside an archive. The archive reader accepts both a whole
 * MechSampData document and a single SampData document, and wraps the latter in a one-item list so
 * callers always see MechDatas.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace Utility.ServoDataStructure
{
    public class MechSampData
    {
        public List<SampData> MechDatas;
        public bool ReadZipFile(string filePath)
        {
            object obj = new MechSampData();
            // Try the multi-record layout first; on failure the same entry is retried as a single
            // SampData.
            if (XMLFile.ReadZips(ref obj, filePath, "MachData.xml"))
            {
                this.MechDatas = ((MechSampData)obj).MechDatas;
                return true;
            }
            else
            {
                obj = new SampData();
                if (XMLFile.ReadZips(ref obj, filePath, "MachData.xml"))
                {
                    this.MechDatas = new List<SampData> { (SampData)obj };
                    return true;
                }
                else return false;
            }
        }

        public  bool ReadFile(string filepath)
        {
            // Unlike ReadZipFile, only the multi-record layout is accepted; on failure MechDatas
            // keeps its previous value.
            object obj = new MechSampData();
            if (!XMLFile.Read(ref obj, filepath)) return false;
            this.MechDatas = ((MechSampData)obj).MechDatas;
            return true;
        }
        
    }

    public class SampData
    {
        public int AxisNum;
        /// <summary>
        /// Only the number of series is checked, so a single empty inner list still counts as data.
        /// </summary>
        public bool IsDataZone()
        {
            if (this.DataSampled.Count == 0)
            {
                return true;
            }
            else return false;
        }
        /// <summary>
        /// readonly stops reassigning the array, not changing its four elements.
        /// </summary>
        public readonly string[] Colors = new string[] { "Blue", "Blue", "Blue", "Blue" };

        public string[] Names = new string[] { "", "", "Gain |[db]", "Phase|[deg]" };

        public List<short> SampleChannel = new List<short>();
        public List<double> Frequence = new List<double>();
        public List<double> Dada_Refer1 = new List<double>();
        public List<double> Dada_Refer2 = new List<double>();
        public List<List<double>> DataSampled = new List<List<double>>();
    }
}
