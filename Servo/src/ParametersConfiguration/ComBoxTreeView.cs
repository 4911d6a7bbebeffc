using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Utility;
using Utility.ServoDataStructure;

namespace Servo.ParametersConfiguration
{
    /// <summary>
    /// The group browser of the parameter view: a combo box with the project's top-level
    /// parameter groups (overview, functional groups, gain adjustment) above a tree of the chosen
    /// group's sub-groups. Picking a group in either raises TreeViewClick with the group node.
    /// </summary>
    public class ComBoxTreeView : UserControl
    {
        private readonly ComboBox _comboBox = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TreeView _treeView = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
        private List<ParmGroupChildNode> _groups = new List<ParmGroupChildNode>();
        private bool _isLoading;

        public event EventHandler TreeViewClick;

        public ComBoxTreeView()
        {
            Controls.Add(_treeView);
            Controls.Add(_comboBox);
            _comboBox.SelectedIndexChanged += ComboBox_SelectedIndexChanged;
            _treeView.NodeMouseClick += (s, e) =>
            {
                _treeView.SelectedNode = e.Node;
                OnTreeViewClick(e.Node.Tag);
            };
            _treeView.AfterSelect += (s, e) =>
            {
                if (e.Action == TreeViewAction.ByKeyboard)
                {
                    OnTreeViewClick(e.Node.Tag);
                }
            };
        }

        /// <summary>
        /// Reloads the groups of the current project and shows group index without raising
        /// TreeViewClick; the caller loads the grids itself.
        /// </summary>
        public void SetComBox(int index)
        {
            _isLoading = true;
            _groups = InteractiveInterface.GetRangeGroupParas(0);
            _comboBox.Items.Clear();
            _groups.ForEach(g => _comboBox.Items.Add(GetText(g)));
            if (index < _comboBox.Items.Count)
            {
                _comboBox.SelectedIndex = index;
                FillTree(InteractiveInterface.GetAllGroupParas(index));
            }
            _isLoading = false;
        }

        /// <summary>
        /// Selects the deepest group node of the shown tree that holds the parameter x (a serial
        /// number), without raising TreeViewClick.
        /// </summary>
        public void RefreshUI(object x)
        {
            var serialNumber = x as string;
            if (serialNumber == null)
            {
                return;
            }
            var node = FindNode(_treeView.Nodes, serialNumber);
            if (node != null)
            {
                _treeView.SelectedNode = node;
                node.EnsureVisible();
            }
        }

        private static TreeNode FindNode(TreeNodeCollection nodes, string serialNumber)
        {
            foreach (TreeNode node in nodes)
            {
                if (!((ParmGroupNode)node.Tag).FindParams().Contains(serialNumber))
                {
                    continue;
                }
                return FindNode(node.Nodes, serialNumber) ?? node;
            }
            return null;
        }

        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isLoading || _comboBox.SelectedIndex < 0)
            {
                return;
            }
            var group = InteractiveInterface.GetAllGroupParas(_comboBox.SelectedIndex);
            FillTree(group);
            OnTreeViewClick(group);
        }

        private void FillTree(ParmGroupChildNode group)
        {
            _treeView.BeginUpdate();
            _treeView.Nodes.Clear();
            group.Childs.ForEach(child => _treeView.Nodes.Add(CreateNode(child)));
            _treeView.EndUpdate();
        }

        private static TreeNode CreateNode(ParmGroupNode group)
        {
            var node = new TreeNode(GetText(group)) { Tag = group };
            var childNode = group as ParmGroupChildNode;
            if (childNode != null)
            {
                childNode.Childs.ForEach(child => node.Nodes.Add(CreateNode(child)));
            }
            return node;
        }

        /// <summary>
        /// The group's name in the current language, or its other name when that one is empty.
        /// </summary>
        private static string GetText(ParmGroupNode group)
        {
            var text = Lang.Nation == "zh-CHS" ? group.Name : group.Name_En;
            return string.IsNullOrEmpty(text) ? group.Name ?? group.Name_En : text;
        }

        private void OnTreeViewClick(object nodeTag)
        {
            if (TreeViewClick != null)
            {
                TreeViewClick(this, new ComboBoxClass(nodeTag));
            }
        }
    }
}
