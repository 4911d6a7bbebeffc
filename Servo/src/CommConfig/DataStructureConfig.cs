/*
 * Installs delegates on Comm that load typed configuration objects from XML library files through
 * ServoProject.ReadLib. Each delegate puts an empty instance of the wanted type into an object
 * variable, lets ReadLib work on it by reference, and casts the result back to that type. InitComm
 * must run before any of these Comm getters is called, because they are assigned only here;
 * calling it again replaces them.
 */
using System;
using System.Collections.Generic;
using Servo.Communication;
using Servo.ParametersConfiguration;
using Servo.ServoAndMotorInfo;
using Utility.ServoDataStructure;

namespace Servo.CommConfig
{
    public class DataStructureConfig
    {
        public static void InitComm()
        {
            Comm.GetAllXmlParameter = fileName =>
            {
                // Held as object to match ReadLib's ref object parameter; the cast on return needs
                // ReadLib to leave an instance of this same type in the variable.
                object result = new AllXmlParameter();
                // This loader alone turns a false result from ReadLib into an exception, so a
                // missing parameter file for the model stops the caller; the message is localized
                // through Lang.Tr.
                if (!ServoProject.ReadLib(ref result, fileName))
                {
                    throw new Exception(Lang.Tr("没有找到该机型的配置文件！"));
                }
                return (AllXmlParameter)result;
            };
            Comm.GetAllServoAlarm = fileName =>
            {
                object result = new AllServoAlarm();
                ServoProject.ReadLib(ref result, fileName);
                return (AllServoAlarm)result;
            };

            Comm.GetServoSerial = fileName =>
            {
                object result = new List<ServoSerial>();
                ServoProject.ReadLib(ref result, "ServoSerial.xml");
                return (List<ServoSerial>)result;
            };

            Comm.GetOverseasServoSerial = fileName =>
            {
                object result = new List<OverseasServoSerial>();
                ServoProject.ReadLib(ref result, "OverseasServoSerial.xml");
                return (List<OverseasServoSerial>)result;
            };

            Comm.GetAllMonitorType = fileName =>
            {
                object result = new AllMonitorType();
                ServoProject.ReadLib(ref result, fileName);
                return (AllMonitorType)result;
            };

            Comm.GetAutoTuneParas = (fileName1, fileName2) =>
            {
                // Parameter names that may be absent from the current model's parameter set; each
                // absent one is replaced in RelatedParas by the serial numbers AllParas.SerNumber
                // returns for it.
                var adap = new List<string> { "P2-47", "P2-60", "P2-68", "P2-69", "P2-70" };
                object result = new AutoTuneParas();
                // The version check picks the file: fileName1 when VersionAfter365C is true,
                // fileName2 otherwise.
                if (ServoInformation.VersionAfter365C())
                {
                    ServoProject.ReadLib(ref result, fileName1);
                }
                else
                {
                    ServoProject.ReadLib(ref result, fileName2);
                }
                var ls = ((AutoTuneParas)result).RelatedParas;
                adap.ForEach(delegate(string item)
                {
                    if (ServoProject.BackgroundProject.AllParas.IsExist(item))
                    {
                        return;
                    }
                    // Expansion keeps position: with RelatedParas [A, P2-47, B], P2-47 absent and
                    // SerNumber giving [X, Y], the list becomes [A, X, Y, B]. An absent name must
                    // appear in the list, since IndexOf would give -1 and InsertRange at -1 throws
                    // ArgumentOutOfRangeException.
                    var index = ls.IndexOf(item);
                    ls.Remove(item);
                    ls.InsertRange(index, ServoProject.BackgroundProject.AllParas.SerNumber(item));
                });
                // A new AutoTuneParas is built from the register types that were read and the
                // edited list.
                return new AutoTuneParas
                {
                    AllRegisterTypes = ((AutoTuneParas)result).AllRegisterTypes,
                    RelatedParas = ls
                };
            };

            Comm.GetParmGroupChildNode = fileName =>
            {
                object result = new ParmGroupChildNode();
                ServoProject.ReadLib(ref result, fileName);
                return (ParmGroupChildNode)result;
            };

            Comm.GetRtMonitorFreq = fileName =>
            {
                object result = new RTMonitorFreq();
                ServoProject.ReadLib(ref result, fileName);
                return (RTMonitorFreq)result;
            };

            Comm.GetSampRegConfig = fileName =>
            {
                object result = new SampRegConfig();
                ServoProject.ReadLib(ref result, fileName);
                return (SampRegConfig)result;
            };
            Comm.GetVersionDifferernce = fileName =>
            {
                object result = new VersionDifferernceXml();
                ServoProject.ReadLib(ref result, fileName);
                return (VersionDifferernceXml)result;
            };
        }
    }
}
