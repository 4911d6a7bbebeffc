/*
 * Base of the parameter-group tree. XmlInclude lets fields typed ParmGroupNode serialize either
 * derived node, and both FindParams overloads throw a translated exception unless a derived class
 * overrides them.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Utility.ServoDataStructure
{
    [XmlInclude(typeof(ParmGroupLeafNode)), XmlInclude(typeof(ParmGroupChildNode))]
    public class ParmGroupNode
    {
        public string Name { get; set; }
	    public string Name_En { get; set; }
        public string GroupType { get; set; }

        public virtual List<RealParaItem> FindParams(Func<string, RealParaItem> funcFindParams, Func<string, bool> funcIsExist)
        {
            throw new Exception(Lang.Tr("未实现"));
        }

        public virtual List<string> FindParams()
        {
            throw new Exception(Lang.Tr("未实现"));
        }
    }
}
