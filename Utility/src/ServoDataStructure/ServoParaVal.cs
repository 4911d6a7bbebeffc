/*
 * Serializable record of one parameter value on one axis, plus a list type that copies its
 * entries.
 */
using System;
using System.Collections.Generic;
namespace Utility.ServoDataStructure
{
    ///<summary>
    ///保存伺服参数数据结构
    ///</summary>
    [Serializable]
    public class ServoParaVal
    {
        /// <summary>
        /// 序列号
        /// </summary>
        public string SerialNumber;
        /// <summary>
        /// 值
        /// </summary>
        public int Value;
        /// <summary>
        /// 轴号
        /// </summary>
        public int AxisNum;

        /// <summary>
        /// Constructors leave unset fields at their defaults, so AxisNum is 0 unless it is given.
        /// </summary>
        public ServoParaVal(string serialNumber) { SerialNumber = serialNumber; } public ServoParaVal()
        {
        }

        public ServoParaVal(string serialNumber, int val)
        {
            SerialNumber = serialNumber;
            Value = val;
        }

        public ServoParaVal(string serialNumber, int val, int axisNum)
        {
            SerialNumber=serialNumber;
            Value=val;
            AxisNum=axisNum;
        }

        /// <summary>
        /// 判断serial是否一致，val是否不一致
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public bool IsUnEqualValue(ServoParaVal param)
        {
            // Returns true only when both share a SerialNumber and differ in Value. For example,
            // P0-01=5 against P0-01=7 gives true, and against P0-02=7 gives false.
            if (this.SerialNumber == param.SerialNumber)
            {
                if (this.Value != param.Value)
                    return true;
            }
            return false;
        }
    }

    /// <summary>
    /// 伺服参数列表
    /// </summary>
    public class ServoParaVals : List<ServoParaVal>
    {
        /// <summary>
        /// 深度克隆列表
        /// </summary>
        /// <returns></returns>
        public List<ServoParaVal> DeepClone()
        {
            // Each non-null entry becomes a new ServoParaVal with the same three fields, and null
            // entries stay null. The result is a plain List, not ServoParaVals.
            return this.ConvertAll(o => o == null ? null : new ServoParaVal(o.SerialNumber, o.Value, o.AxisNum));
        }

    }

}
