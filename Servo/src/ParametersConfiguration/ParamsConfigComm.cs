/*
 * Static delegate slots through which other code supplies parameter lookups and checks; each is
 * null until assigned.
 */
using Utility;
using Utility.ServoDataStructure;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Servo.ParametersConfiguration
{
    public class ParamsConfigComm
    {
        public static Func<List<RealParaItem>> GetOneGroupParamInfos;
        public static Func<byte, List<ServoParaVal>> GetPgroupInfo;
        public static Func<byte, List<ServoParaVal>> GetCurrentFormData;
        public static Func<byte, List<ServoParaVal>> GetUgroupInfo;
        /// <summary>
        /// Takes a slave address and a parameter; a true result keeps that parameter in
        /// ParamUtility's modified list.
        /// </summary>
        public static Func<byte, ServoParaVal, bool> CheckParamVal;
        public static Func<byte, string, ServoParaVal> GetModifiedParam;
        public static Func<byte, string, int> GetCurrentVal;
    }
}
