namespace Utility.ServoDataStructure
{
    /// <summary>
    /// 伺服类型
    /// </summary>
    public class ServoType
    {
        /// <summary>
        /// 名字
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 型号值
        /// </summary>
        public int ModelVal { get; set; }//型号值
       
        //海外的伺服对象名字
        /// <summary>
        /// 海外驱动器名字
        /// </summary>
        public string OverseasName { get; set; }
    }
}
