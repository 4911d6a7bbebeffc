/*
 * Loads register settings through Comm from SampRegVal.xml and converts them to display form: per
 * serial, a list of name/value ItemStructs with the name in the current language.
 * RealRegConfig.ReadSampRegs runs load and conversion in one call and replaces its Serials each
 * time.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Utility.ServoDataStructure
{
    public class SampRegConfig
    {
        [XmlArrayItem]
        public List<EverySerial> Serials = new List<EverySerial>();
        public void ReadRegVal()
        {
            Serials = Comm.GetSampRegConfig("SampRegVal.xml").Serials;
        }

        public RealRegConfig ConvertItem()
        {
            RealRegConfig dest = new RealRegConfig();
            for (int i = 0; i < this.Serials.Count; i++)
            {
                RealEverySerial onegroup = new RealEverySerial();
                for (int j = 0; j < this.Serials[i].Regs.Count; j++)
                {
                    // Only the current language's name is kept.
                    string name = Lang.Nation == "zh-CHS" ? this.Serials[i].Regs[j].Name : this.Serials[i].Regs[j].Name_En;
                    // Val is read as decimal and its digits are then reread as hex, so "10"
                    // becomes 16 and "255" becomes 597; Val must be decimal text or the first
                    // conversion throws.
                    int yuan = Convert.ToInt32(this.Serials[i].Regs[j].Val);
                    yuan = Convert.ToInt32(yuan.ToString(), 16);
                    onegroup.CombReg.Add(new ItemStruct(name, yuan.ToString()));
                }
                onegroup.Serial = this.Serials[i].Serial;
                dest.Serials.Add(onegroup);
             }
            return dest;
        }
    }

    public class SingleVal
    {
        public string Name;
        public string Name_En;
        public string Val;
    }

    public class EverySerial
    {
        public string Serial;
        [XmlArrayItem]
        public List<SingleVal> Regs = new List<SingleVal>();
    }

    public class RealEverySerial
    {
        public string Serial;
        public List<ItemStruct> CombReg = new List<ItemStruct>();
    }

    public class RealRegConfig
    {
        public void ReadSampRegs()
        {
            SampRegConfig tmp = new SampRegConfig();
            tmp.ReadRegVal();
            Serials = tmp.ConvertItem().Serials;
        }
        public List<RealEverySerial> Serials = new List<RealEverySerial>();
    }
}
