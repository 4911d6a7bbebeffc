using System.Collections.Generic;
using Utility.ServoDataStructure;

namespace Servo.ParametersConfiguration.PDOConfig
{
    /// <summary>
    /// The CANopen table of lib.xlib (entry CANOpenInfo.xml): the receive, transmit and system
    /// PDOs whose entries the tool shows as "#x" parameters, and the objects a PDO may map.
    /// </summary>
    public class CANOpenInfo
    {
        private const string FileName = "CANOpenInfo.xml";

        public List<PdoObject> PdoObjectTable = new List<PdoObject>();
        public PdoParams RxPdos = new PdoParams();
        public PdoParams TxPdos = new PdoParams();
        public PdoParams SysPdos = new PdoParams();

        public void ReadFile()
        {
            object o = new CANOpenInfo();
            ServoProject.ReadLib(ref o, FileName);
            CANOpenInfo read = (CANOpenInfo)o;
            PdoObjectTable = read.PdoObjectTable;
            RxPdos = read.RxPdos;
            TxPdos = read.TxPdos;
            SysPdos = read.SysPdos;
        }

        /// <summary>
        /// Every entry as a parameter of the parameter list, in the order Rx, Tx, system.
        /// </summary>
        public List<RealParaItem> ConvertRealParaItems()
        {
            return Entrys().ConvertAll(entry => entry.ConvertParam());
        }

        public bool GetEntryInfo(string serialNumber, out EntryInfo info)
        {
            info = Entrys().Find(entry => entry.ShowIndex == serialNumber);
            return info != null;
        }

        private List<EntryInfo> Entrys()
        {
            List<EntryInfo> entrys = new List<EntryInfo>();
            RxPdos.ForEach(p => entrys.AddRange(p.Entrys));
            TxPdos.ForEach(p => entrys.AddRange(p.Entrys));
            SysPdos.ForEach(p => entrys.AddRange(p.Entrys));
            return entrys;
        }
    }
}
