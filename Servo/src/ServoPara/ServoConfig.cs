/*
 * Reads and writes INI values through the Windows profile-string functions in kernel32, and loads
 * the About-form version fields. Both public helpers swallow every exception: ReadString then
 * returns whatever the buffer holds, and WriteString returns 0. Each call names its INI file path,
 * so no handle or state is kept between calls.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Servo.ServoPara
{
    public class ServoConfig
    {
        #region 从系统中读取值(声明，私有)

        /// <summary>
        /// No CharSet is given, so strings are marshaled as ANSI. The result is the 32-bit BOOL.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int WritePrivateProfileString(string section, string key,
                                                             string val, string filePath);

        /// <summary>
        /// The API copies def into the buffer when the section or key is missing, so callers get it
        /// back as the value.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string lpAppName, string lpKeyName,
                                                          string lpDefault,
                                                          System.Text.StringBuilder lpReturnedString,
                                                          int nSize, string lpFileName);

        /// <summary>
        /// The result goes into an unmanaged buffer as key=value strings separated by nulls; the
        /// caller has to allocate, size and free that buffer.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern uint GetPrivateProfileSection(string lpAppName, IntPtr lpReturnedString, uint nSize, string lpFileName);

        #endregion

        #region 从INI文件中，读取指定部分的Value值(公开)
        /// <param name="section">结点名称</param> 
        /// <param name="key">键</param> 
        /// <param name="def">当有错误时，返回的值</param> 
        /// <param name="filePath">INI文件的路径</param>
        /// <returns> 得到的数值</returns> 
        public static string ReadString(string section, string key, string def, string filePath)
        {
            // The buffer holds 1024 characters including the terminator, so a longer value comes
            // back cut to 1023 characters.
            var retVal = new System.Text.StringBuilder(1024);
            try
            {
                // The returned character count is ignored; the text is taken from the buffer
                // instead.
                GetPrivateProfileString(section, key, def, retVal, 1024, filePath);
            }
            catch
            {
            }

            return retVal.ToString();
        }

        /// <summary>
        /// 通过key与section来向配置文件里写一个值
        /// </summary>
        /// <param name="section">段名</param>
        /// <param name="key">键名</param>
        /// <param name="val">要写的数值</param>
        /// <param name="filePath">配置文件路径</param>
        public static long WriteString(string section, string key, string val, string filePath)
        {
            long result = 0;
            try
            {
                // The kernel32 BOOL is widened to long: nonzero on success, 0 on failure.
                result = WritePrivateProfileString(section, key, val, filePath);
            }
            catch
            {

            }
            return result;
        }
        #endregion

        /// <summary>
        /// 系统设置文件中，AboutForm 关于信息
        /// </summary>
        public static void InitAboutFormVal()
        {
            // Each field is an empty string when its key is absent from the setup INI.
            ServoProject.SoftCurrentVer = ReadString("AboutForm", "ver", "", ServoProject.SoftSetupIniPath);
            ServoProject.SoftCurrentDate = ReadString("AboutForm", "date", "", ServoProject.SoftSetupIniPath);
            ServoProject.MotorCurrentVer = ReadString("AboutForm", "motor", "", ServoProject.SoftSetupIniPath);
        }
    }
}
