namespace Utility.ServoDataStructure
{
    /// <summary>
    /// 状态量
    /// </summary>
    public class StatusValue
    {
        /// <summary>
        /// The raw value. The Chinese and _En properties describe it and give its category.
        /// </summary>
        public int Value { get; set; }

        /// <summary>
        /// 中文：状态描述
        /// </summary>
        public string Commentate { get; set; }

        /// <summary>
        /// 英文：状态描述
        /// </summary>
        public string Commentate_En { get; set; }

        /// <summary>
        /// 中文：状态分类
        /// </summary>
        public string Classified { get; set; }

        /// <summary>
        /// 英文：状态分类
        /// </summary>
        public string Classified_En { get; set; }
    }
}
