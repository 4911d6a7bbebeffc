namespace Utility.ServoDataStructure
{
    /// <summary>
    /// 报警(或状态)类型
    /// </summary>
    public class ServoAlarmType
    {
        /// <summary>
        /// 报错编号
        /// </summary>
        public string ErrorCode { get; set; }

        /// <summary>
        /// 1.中文：报警描述
        /// </summary>
        public string ErrorDescription { get; set; }

        /// <summary>
        ///  2.中文：原因及说明
        /// </summary>
        public string ErrorReason { get; set; }

        /// <summary>
        /// 3.中文：处理办法
        /// </summary>
        public string ErrorResolvent { get; set; }

        /// <summary>
        /// 1.英文：报警描述
        /// </summary>
        public string ErrorDescription_En { get; set; }

        /// <summary>
        ///  2.英文：原因及说明
        /// </summary>
        public string ErrorReason_En { get; set; }

        /// <summary>
        /// 3.英文：处理办法
        /// </summary>
        public string ErrorResolvent_En { get; set; }

    }
}
