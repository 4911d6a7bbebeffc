/*
 * Holds the branch nodes of a parameter-group tree read from XML, whose leaves list parameter
 * serial strings. The Init methods prune a loaded tree against an AllParameter set: leaf lists are
 * rewritten to what that set yields, and groups left empty are removed. FindParams then flattens
 * the pruned tree depth-first, optionally filtering each serial and mapping it to a RealParaItem.
 * ReadAllGroupXml loads several such trees, one per file.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Utility.ServoDataStructure
{
    public class ParmGroupChildNode : ParmGroupNode
    {
        /// <summary>
        /// The name goes only into the field for the current language (Name when Lang.Nation is
        /// "zh-CHS", otherwise Name_En); the other stays null.
        /// </summary>
        public ParmGroupChildNode(string name)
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
        public ParmGroupChildNode()
        {
            
        }
        private static ParmGroupChildNode ReadFromXml(string fileName)
        {
            return Comm.GetParmGroupChildNode(fileName); 
        }

        public void InitOverView(AllParameter allParams)
        {
            InitGroupParams(GroupParams.OverView, allParams);
        }
        public void InitFunctionalGroup(AllParameter allParams)
        {
            InitGroupParams(GroupParams.FunctionalGroup, allParams);
        }
        public void InitGainAdjustment(AllParameter allParams)
        {
            InitGroupParams(GroupParams.GainAdjustment, allParams);
        }
        public void InitCanOpenConfig(AllParameter allParams)
        {
            InitGroupParams(GroupParams.CanOpenConfig, allParams);
        }
        /// <summary>
        /// groupType decides how this node's own leaves are resolved, while each nested branch is
        /// resolved by its own GroupType string. Every child that is not a ParmGroupChildNode must
        /// be a ParmGroupLeafNode, or the casts below throw.
        /// </summary>
        private void InitGroupParams(GroupParams groupType, AllParameter allParams)
        {
            // Removals are collected and applied only after the loop, so the index-based walk over
            // Childs is not disturbed.
            var removeLst = new List<ParmGroupNode>();
            for (int i = 0; i < Childs.Count; i++)
            {
                var item = Childs[i] as ParmGroupChildNode;
                if (item != null)
                {
                    // Compared case-insensitively with the enum names; a GroupType that matches
                    // none of the first three, null included, falls through to the CanOpenConfig
                    // path.
                    if (string.Equals(item.GroupType, GroupParams.OverView.ToString(), StringComparison.CurrentCultureIgnoreCase))
                    {
                        item.InitOverView(allParams);
                    }
                    else if (string.Equals(item.GroupType, GroupParams.FunctionalGroup.ToString(), StringComparison.CurrentCultureIgnoreCase))
                    {
                        item.InitFunctionalGroup(allParams);
                    }
                    else if (string.Equals(item.GroupType, GroupParams.GainAdjustment.ToString(), StringComparison.CurrentCultureIgnoreCase))
                    {
                        item.InitGainAdjustment(allParams);
                    }
                    else
                    {
                        item.InitCanOpenConfig(allParams);
                    }
                    // A nested group is removed once its own pruning has left it without children.
                    if (item.Childs == null || item.Childs.Count == 0)
                    {
                        removeLst.Add(item);
                    }
                    
                }
                else
                {
                    List<string> serials = new List<string>();
                    if(groupType == GroupParams.OverView)
                    {
                        ((ParmGroupLeafNode)Childs[i]).Items.ForEach(str =>
                            {
                                // OverView leaves hold strings that SerNumber expands to zero or
                                // more serials, all appended in leaf order.
                                serials.AddRange(allParams.SerNumber(str));
                            });
                    }
                    else if (groupType == GroupParams.FunctionalGroup)
                    {
                        ((ParmGroupLeafNode)Childs[i]).Items.ForEach(str =>
                            {
                                // FunctionalGroup leaves hold integers as text; int.Parse throws
                                // on anything non-numeric.
                                serials.AddRange(allParams.SerNumber(int.Parse(str)));
                            });
                    }
                    else if (groupType == GroupParams.CanOpenConfig)
                    {
                        // Items that IsExist rejects are dropped and the rest keep their order;
                        // GainAdjustment below uses the same rule.
                        serials = ((ParmGroupLeafNode)Childs[i]).Items.FindAll(allParams.IsExist);
                    }
                    else
                    {
                        serials = ((ParmGroupLeafNode)Childs[i]).Items.FindAll(allParams.IsExist);
                    }
                    // The leaf's Items are still replaced below even when the leaf is queued for
                    // removal.
                    if (serials.Count == 0)
                    {
                        removeLst.Add(Childs[i]);
                    }
                    ((ParmGroupLeafNode)Childs[i]).Items = serials;
                }
            }
            //Remove the unused groups
            removeLst.ForEach(obj => Childs.Remove(obj));
        }
        /// <summary>
        /// Files whose read returns null are skipped; the result keeps fileList order.
        /// </summary>
        public static List<ParmGroupChildNode> ReadAllGroupXml(List<string> fileList)
        {
            ParmGroupChildNode node;
            var nodes = new List<ParmGroupChildNode>();
            fileList.ForEach(fileName =>
            {
                node = ReadFromXml(fileName);
                if (node != null)
                {
                    nodes.Add(node);
                }
            });
            return nodes;
        }

        public override List<RealParaItem> FindParams(Func<string, RealParaItem> funcFindParams, Func<string, bool> funcIsExist)
        {
            // Serials are filtered by funcIsExist before mapping, so funcFindParams only sees
            // existing serials; duplicates in the tree are kept.
            return GetNodeAllSerialNumbers(this, funcIsExist).ConvertAll<RealParaItem>((s) => 
            {
                return funcFindParams(s);
            });
        }

        public override List<string> FindParams()
        {
            return GetNodeAllSerialNumbers(this);
        }

        /// <summary>
        /// Walks children in list order, recursing into branches and taking leaf Items as they are;
        /// with a null filter every serial is kept.
        /// </summary>
        private static List<string> GetNodeAllSerialNumbers(ParmGroupChildNode node, Func<string, bool> func = null)
        {
            var serialNumbers = new List<string>();
            node.Childs.ForEach(n =>
            {
                var childNode = n as ParmGroupChildNode;
                if (childNode != null)
                    serialNumbers.AddRange(GetNodeAllSerialNumbers(childNode, func));
                else
                    serialNumbers.AddRange(((ParmGroupLeafNode)n).Items);
            });
            return serialNumbers.FindAll(s => func == null || func(s));
        }
        /// <summary>
        /// Derived node types in this list are read and written through the XmlInclude attributes
        /// on ParmGroupNode.
        /// </summary>
        [XmlArrayItem(typeof(ParmGroupNode))]
        public List<ParmGroupNode> Childs = new List<ParmGroupNode>();
    }
}
