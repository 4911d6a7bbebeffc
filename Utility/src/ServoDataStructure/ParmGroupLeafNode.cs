/*
 * Leaf of the parameter-group tree: holds parameter serial strings and, like the branch node,
 * stores its name in Name or Name_En according to Lang.Nation.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Utility.ServoDataStructure
{
    public class ParmGroupLeafNode : ParmGroupNode
    {
        [XmlArrayItem(typeof(string))]
        public List<string> Items = new List<string>();
        public ParmGroupLeafNode(string name)
        {
            if (Lang.Nation == "zh-CHS")
            {
                Name = name;
            }
            else
            {
                Name_En = name;
            }
        }
        public ParmGroupLeafNode()
        {
            
        }

        /// <summary>
        /// funcIsExist is ignored here, so every item is passed to funcFindParams.
        /// </summary>
        public override List<RealParaItem> FindParams(Func<string, RealParaItem> funcFindParams, Func<string, bool> funcIsExist)
        {
            return Items.ConvertAll<RealParaItem>(s =>
                      {
                          return funcFindParams(s);
                      });
        }

        /// <summary>
        /// Returns the Items list itself, so a caller that modifies it changes this node.
        /// </summary>
        public override List<string> FindParams()
        {
            return Items;
        }
    }
}
