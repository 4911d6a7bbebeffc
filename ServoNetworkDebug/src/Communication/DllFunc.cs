using System.Runtime.InteropServices;

namespace ServoNetworkDebug.Communication
{
    /// <summary>
    /// Entry points of the network master library (netmaster.dll, libnetmaster.so on Linux). The
    /// drives' parameter words are SDO objects: word address A of axis n is index
    /// 0x2000 + 0x800 * n + (A >> 8), subindex A &amp; 0xFF. Every call returns an ErrorCode value.
    /// </summary>
    public static class DllFunc
    {
        private const string Library = "netmaster";

        [DllImport(Library)]
        public static extern int ec_version();

        /// <summary>
        /// Opens the master on the network.
        /// </summary>
        [DllImport(Library)]
        public static extern int ec_init();

        /// <summary>
        /// Number of drives on the network, or a negative ErrorCode.
        /// </summary>
        [DllImport(Library)]
        public static extern int ec_scan();

        /// <summary>
        /// Station address of the drive at a network position (0 = first); 0 when there is none.
        /// </summary>
        [DllImport(Library)]
        public static extern ushort ec_slave_station(int position);

        [DllImport(Library)]
        public static extern int ec_sdo_read(ushort station, ushort index, byte subindex, out int value);

        [DllImport(Library)]
        public static extern int ec_sdo_write(ushort station, ushort index, byte subindex, int value);

        [DllImport(Library)]
        public static extern int ec_eeprom_write(ushort station, byte[] data, int length);

        /// <summary>
        /// Copies up to length bytes of the drive's EEPROM; returns the count or a negative ErrorCode.
        /// </summary>
        [DllImport(Library)]
        public static extern int ec_eeprom_read(ushort station, byte[] data, int length);

        /// <summary>
        /// Downloads a firmware file into a drive (file access over the network).
        /// </summary>
        [DllImport(Library)]
        public static extern int ec_foe_write(ushort station, string fileName, byte[] data, int length);

        [DllImport(Library)]
        public static extern void ec_close();
    }
}
