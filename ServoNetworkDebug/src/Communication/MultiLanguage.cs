/*
 * Turns a master-library ErrorCode into a message in the current language by passing a fixed text
 * through Lang.Tr. Codes with no named case fall back to a translated prefix plus the raw value.
 */
using Utility.ServoDataStructure;

namespace ServoNetworkDebug.Communication
{
    /// <summary>
    /// Texts of the master library's results in the current language.
    /// </summary>
    public static class MultiLanguage
    {
        public static string Tr(ErrorCode code)
        {
            switch (code)
            {
                case ErrorCode.Success:
                    return Lang.Tr("成功");
                case ErrorCode.NotOpen:
                    return Lang.Tr("网络主站未打开");
                case ErrorCode.NoSlave:
                    return Lang.Tr("驱动器无响应");
                case ErrorCode.TooLarge:
                    return Lang.Tr("数据过长");
                case ErrorCode.VerifyFailed:
                    return Lang.Tr("校验失败");
                case ErrorCode.ReadOnly:
                    return Lang.Tr("参数只读");
                case ErrorCode.NoObject:
                    return Lang.Tr("参数不存在");
                case ErrorCode.DeviceState:
                    return Lang.Tr("驱动器当前状态下不能执行该操作");
                default:
                    // The value is printed as eight uppercase hex digits, so an unnamed code 31
                    // appears as the prefix followed by 0x0000001F.
                    return string.Format("{0}0x{1:X8}", Lang.Tr("错误码："), (int)code);
            }
        }
    }
}
