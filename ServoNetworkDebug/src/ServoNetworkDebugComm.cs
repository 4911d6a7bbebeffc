using System;
using System.Collections.Generic;
using System.Drawing;
using Ionic.Utils.Zip;
using Utility.ServoDataStructure;

namespace ServoNetworkDebug
{
    /// <summary>
    /// What the network module takes from the main program (set by its NetworkDebugConfig).
    /// </summary>
    public static class ServoNetworkDebugComm
    {
        /// <summary>
        /// The series list of lib.xlib, to name a drive from its series, type and model value.
        /// </summary>
        public static Func<List<ServoSerial>> GetServoSerial;

        /// <summary>
        /// Motor name from (isDs3, motor code).
        /// </summary>
        public static Func<bool, string, string> GetMotorName;

        /// <summary>
        /// lib.xlib, holding each drive's &lt;model&gt;/&lt;version&gt;/AllPara.xml.
        /// </summary>
        public static Func<ZipFile> GetZipFile;

        public static Func<Icon> GetIcon;
    }
}
