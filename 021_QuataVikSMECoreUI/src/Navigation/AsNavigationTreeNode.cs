/*
 * A navigation tree node that carries a command id, display text and image, view and operation
 * flags, home-page column placement and a type, and owns a list of child nodes. Trees are built by
 * calling AddChild on a parent. The filtered AddChild overload can check the user's view
 * permission and can skip nodes that have no children yet. Only HasNotification raises
 * PropertyChanged, so bound UI sees changes to that flag but not to the other properties.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Core.UI.SmartEnums;
using System.Collections.Generic;
using System.ComponentModel;

namespace QuataVik.SME.Core.UI.Navigation;

public class AsNavigationTreeNode : INotifyPropertyChanged
{
    public AsNavigationTreeNode(short command, string header, string image = "",
        bool isViewChangeable = true, bool isOperChangeable = true, bool isExpanded = true,
        string fullHeader = "", AWPCommandType commandType = AWPCommandType.SystemCall, string commandTag = "", bool isInFirstColumnInHomePage = false, FeatureStatusTypeSE treeNodeType = null, bool isInSecondColumnInHomePage = false)
    {
        _children = new List<AsNavigationTreeNode>();
        Command = command;
        Header = header;
        Image = image;
        IsExpanded = isExpanded;
        IsViewChangeable = isViewChangeable;
        IsOperChangeable = isOperChangeable;
        // FullHeader falls back to Header when the given value is null, empty or whitespace, e.g.
        // header "Sales" with fullHeader "" gives FullHeader "Sales".
        if (string.IsNullOrWhiteSpace(fullHeader) == false)
        {
            FullHeader = fullHeader;
        }
        else
        {
            FullHeader = Header;
        }
        CommandType = commandType;
        CommandTag = commandTag;
        IsInFirstColumnInHomePage = isInFirstColumnInHomePage;
        IsInSecondColumnInHomePage = isInSecondColumnInHomePage;
        // A null node type, which is also the parameter's default, becomes
        // FeatureStatusTypeSE.Regular.
        TreeNodeType = treeNodeType ?? FeatureStatusTypeSE.Regular;
    }

    public short Command { get; set; }
    /// <summary>
    /// The constructor does not set Subsystem, so it stays 0 unless assigned afterwards.
    /// </summary>
    public short Subsystem { get; set; }
    public string Header { get; set; }
    public string Image { get; set; }
    public bool IsExpanded { get; set; }
    public bool IsViewChangeable { get; set; }
    public bool IsOperChangeable { get; set; }
    public string FullHeader { get; set; }
    public AWPCommandType CommandType { get; set; }
    public string CommandTag { get; set; }
    public bool IsInFirstColumnInHomePage { get; set; }
    public bool IsInSecondColumnInHomePage { get; set; }
    public FeatureStatusTypeSE TreeNodeType { get; set; }

    bool _hasNotification;
    public bool HasNotification
    {
        get => _hasNotification;
        set
        {
            // The event is raised only on a real change, so setting the same value twice notifies
            // once.
            if (_hasNotification != value)
            {
                _hasNotification = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(HasNotification)));
            }
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    readonly List<AsNavigationTreeNode> _children;

    public AsNavigationTreeNode AddChild(AsNavigationTreeNode node)
    {
        _children.Add(node);
        return node;
    }

    public AsNavigationTreeNode AddChild(AsNavigationTreeNode node, short subSystemId, bool checkAccess = false, bool addIfHasChild = false)
    {
        bool viewPermission = true;
        if (checkAccess)
        {
            viewPermission = Settings.UserAccessService.GetNavigatorNodePermission(subSystemId, node.Command).AllowView;
        }
        // With addIfHasChild true, the node is accepted only if it already has children, so its
        // own children must be added before this call. With checkAccess false no permission lookup
        // is made and the node is treated as viewable. A rejected node is not added, and the
        // method returns null.
        if ((!addIfHasChild || node._children.Count != 0) && viewPermission)
        {
            this._children.Add(node);
            return node;
        }
        return null;
    }

    public void RemoveWithoutChildNode(AsNavigationTreeNode node)
    {
        // A node that still has children is left in place, so only leaf nodes are removed.
        if (node._children.Count == 0)
        {
            this._children.Remove(node);
        }
        
    }

    public List<AsNavigationTreeNode> ChildrenList
    {
        // This returns the live list, not a copy, so changes made through it change the tree
        // itself.
        get { return _children; }
    }
}
