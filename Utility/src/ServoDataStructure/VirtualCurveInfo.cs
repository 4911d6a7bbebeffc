/*
 * Value type describing one virtual curve by its index, name, value and axis.
 */
namespace Utility.ServoDataStructure
{
    public struct VirtualCurveInfo
    {
        public int CurveIndex;        //虚拟曲线索引
        public string CurveName;      //虚拟曲线名字
        public int CruveVal;          //虚拟曲线值
        public int CurveAxis;         //虚拟曲线轴号
    }
}
