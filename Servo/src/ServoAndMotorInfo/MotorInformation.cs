/*
 * Loads motor catalogs from XML through ServoProject.ReadLib and answers name lookups against
 * them, with each catalog holding one MotorInfo list per drive family (DS3E and DS3_5BCEL).
 * MotorInformation maps a motor code to its domestic Type. OverseasMotorInformation maps a code or
 * Type to the OverseasType, and an OverseasType back to the Type. ReadMotorType must run before
 * any lookup, because until then the lists are empty and every lookup takes its not-found result.
 * Every lookup uses FindIndex with ordinal string equality, so when entries are duplicated the
 * first one in the list wins.
 */
namespace Servo.ServoAndMotorInfo
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Xml.Serialization;

    /// <summary>
    /// 伺服和电机的相关数据
    /// </summary>
    public class MotorInfo
    {
        /// <summary>
        /// 电机的编码
        /// </summary>
        public string MotorCode { get; set; }

        /// <summary>
        /// 电机的Type名
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 外销型电机的名字
        /// </summary>
        public string OverseasType { get; set; }
    }

    /// <summary>
    /// 镁伺服电机的相关信息
    /// </summary>
    public class MotorInformation
    {
        /// <summary>
        /// DS3E驱动器三接口电机的相关数据
        /// </summary>
        [XmlArrayItem(typeof(MotorInfo))]
        public List<MotorInfo> DS3E = new List<MotorInfo>();

        /// <summary>
        /// DS3_5BCEL驱动器三接口电机的相关数据
        /// </summary>        
        public List<MotorInfo> DS3_5BCEL = new List<MotorInfo>();

        /// <summary>
        /// 读取电机型号的相关数据
        /// </summary>
        public void ReadMotorType()
        {
            object obj = this;
            // The instance is passed by reference, and the result is read back from obj rather
            // than from this.
            ServoProject.ReadLib(ref obj, "MotorType.xml");

            // The as cast yields null when obj is null or not a MotorInformation, and then both
            // lists keep their previous contents.
            MotorInformation motorInformation = obj as MotorInformation;

            if (motorInformation != null)
            {
                // This copies the list reference, not the entries. When obj still refers to this,
                // the assignment changes nothing.
                DS3E = motorInformation.DS3E;
            }
            if (motorInformation != null)
            {
                DS3_5BCEL = motorInformation.DS3_5BCEL;
            }            
        }

        /// <summary>
        /// 通过电机的编码获取电机的名称
        /// </summary>
        /// <param name="isDs3">伺服类型的布尔值</param>
        /// <param name="motorCode">电机编码</param>
        /// <returns>返回相应的电机类型</returns>
        public string GetMotorName(bool isDs3, string motorCode)
        {
            // isDs3 picks exactly one list, and a code missing from that list is not looked up in
            // the other one.
            if (isDs3)
            {
                // A null motorCode matches only entries whose MotorCode is also null.
                int index = DS3E.FindIndex(item => item.MotorCode == motorCode);
                if (index != -1)
                {
                    return DS3E[index].Type;
                }
            }
            else
            {
                int index = DS3_5BCEL.FindIndex(item => item.MotorCode == motorCode);
                if (index != -1)
                {
                    return DS3_5BCEL[index].Type;
                }
            }

            // The not-found result is an empty string, not null.
            return string.Empty;
        }
    }

    /// <summary>
    /// 海外版伺服电机的相关信息
    /// </summary>
    public class OverseasMotorInformation
    {
        /// <summary>
        /// DS3E驱动器海外版三接口电机的相关数据
        /// </summary>
        [XmlArrayItem(typeof(MotorInfo))]
        public List<MotorInfo> DS3E = new List<MotorInfo>();

        /// <summary>
        /// DS3_5BCEL驱动器海外版三接口电机的相关数据
        /// </summary>         
        public List<MotorInfo> DS3_5BCEL = new List<MotorInfo>();

        /// <summary>
        /// 读取电机型号的相关数据
        /// </summary>
        public void ReadMotorType()
        {
            object obj = this;
            // The steps match MotorInformation.ReadMotorType but read a separate file, so both
            // catalogs can be loaded independently.
            ServoProject.ReadLib(ref obj, "OverseasMotorType.xml");

            OverseasMotorInformation motorInformation = obj as OverseasMotorInformation;

            if (motorInformation != null)
            {
                DS3E = motorInformation.DS3E;
            }
            if (motorInformation != null)
            {
                DS3_5BCEL = motorInformation.DS3_5BCEL;
            }       
        }

        /// <summary>
        /// 通过电机的编码获取电机的名称
        /// </summary>
        /// <param name="isDs3">伺服类型的布尔值</param>
        /// <param name="motorCode">电机编码</param>
        /// <returns>返回相应的电机类型</returns>
        public string GetMotorName(bool isDs3, string motorCode)
        {
            // The lookup is the same as in MotorInformation.GetMotorName, but it returns
            // OverseasType instead of Type.
            if (isDs3)
            {
                int index = DS3E.FindIndex(item => item.MotorCode == motorCode);
                if (index != -1)
                {
                    return DS3E[index].OverseasType;
                }
            }
            else
            {
                int index = DS3_5BCEL.FindIndex(item => item.MotorCode == motorCode);
                if (index != -1)
                {
                    return DS3_5BCEL[index].OverseasType;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// 通过国内电机类型获取对应的海外型电机类型
        /// </summary>
        /// <param name="Motorcode">对象电机型号</param>
        /// <param name="type">原始电机型号</param>
        /// <returns>返回海外型电机的Type</returns>
        public string GetOverseasMotorName2(string Motorcode,string type)
        {
            // There are four lookups in fixed order: code in DS3E, code in DS3_5BCEL, Type in
            // DS3E, then Type in DS3_5BCEL. For example, if the code is unknown but type matches
            // an entry in DS3_5BCEL, that entry's OverseasType is returned.
            int index = DS3E.FindIndex(item => item.MotorCode == Motorcode);
            if (index != -1)
            {
                return DS3E[index].OverseasType;
            }
            index = -1;
            index = DS3_5BCEL.FindIndex(item => item.MotorCode == Motorcode);
            if (index != -1)
            {
                return DS3_5BCEL[index].OverseasType;
            }
            index = DS3E.FindIndex(item => item.Type == type);
            if (index != -1)
            {
                return DS3E[index].OverseasType;
            }
            index = -1;
            index = DS3_5BCEL.FindIndex(item => item.Type == type);
            if (index != -1)
            {
                return DS3_5BCEL[index].OverseasType;
            }
            
            // When nothing matches, the input code itself is returned instead of null or empty, so
            // the result is never null unless Motorcode is null or a matched OverseasType is null.
            return Motorcode;
        }

        /// <summary>
        /// 通过国内电机类型获取对应的海外型电机类型
        /// </summary>
        /// <param name="type">原始电机型号</param>
        /// <returns>返回海外型电机的Type</returns>
        public string GetOverseasMotorName(string type)
        {
            // The Type is matched in DS3E first, so if both lists share a Type, the DS3E entry's
            // OverseasType is used.
            int index = DS3E.FindIndex(item => item.Type == type);
            if (index != -1)
            {
                return DS3E[index].OverseasType;
            }
            index = -1;
            index = DS3_5BCEL.FindIndex(item => item.Type == type);
            if (index != -1)
            {
                return DS3_5BCEL[index].OverseasType;
            }

            // This returns null when there is no match, unlike GetMotorName, which returns an
            // empty string, so callers must check for null.
            return null;
        }

        /// <summary>
        /// 获取海外版电机对应国内的Type
        /// </summary>
        /// <param name="overseasTyoe">海外版电机名称</param>
        /// <returns>返回国内电机的Type</returns>
        public string GetPeltaRoMotorName(string overseasTyoe)
        {
            // This is the reverse of GetOverseasMotorName, matching on OverseasType and returning
            // the domestic Type, with DS3E searched first.
            int index = DS3E.FindIndex(item => item.OverseasType == overseasTyoe);
            if (index != -1)
            {
                return DS3E[index].Type;
            }
            index = -1;
            index = DS3_5BCEL.FindIndex(item => item.OverseasType == overseasTyoe);
            if (index != -1)
            {
                return DS3_5BCEL[index].Type;
            }

            // A null result means the overseas name appears in neither list.
            return null;
        }
    }
}
