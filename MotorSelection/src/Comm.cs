using System;
using System.Collections.Generic;
using System.Drawing;
using MotorSelection.Definition.Class;

namespace MotorSelection
{
    /// <summary>
    /// Hooks the host program fills once at start: the catalogues it reads from its library and
    /// its language, version and icon.
    /// </summary>
    public class Comm
    {
        /// <summary>
        /// The mechanism parts of InstitutionalComponent.xml.
        /// </summary>
        public static Func<List<PartInfo>> GetInstComponentFunc;

        /// <summary>
        /// The servo motors of MotorInfos.xml.
        /// </summary>
        public static Func<List<MotorInfo>> GetMotorInfosFunc;

        public static Func<string, string> GetLang;
        public static Func<bool> IsChinese;
        public static Func<string> GetVer;
        public static Func<Icon> GetIcon;
    }
}
