/*
 * Shows the nodes of one tree, taken from the core cache by id, as a flat or hierarchical
 * drop-down, and lets nodes be added or edited. The constructor combines its flags with the tree's
 * Multilevel setting. The public Param properties are copied to the provider whenever parameters
 * are applied. The tree view hooks name the Code, Parent and IsLeaf fields, and AddOrEdit opens a
 * node window through ITreeService and returns the saved code and caption.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDownsData;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Core.UI.TreeNode;
using Microsoft.Extensions.DependencyInjection;
using System.Windows;
using TreeNodesDataProvider = QuataVik.SME.Core.UI.DropDownsData.TreeNodesDataProvider;

namespace QuataVik.SME.Core.UI.DropDowns
{
    /// <summary>
    /// DropDown для справочников
    /// </summary>
    [DropDown(Common.SmartEnums.DropDownTypeSE.TreeNodesConst)]
    public class TreeNodes : DropDownView<TreeNodesDataProvider.DataRow, TreeNodesDataProvider.Param>
    {
        #region Fields

        private readonly TreeCacheRow _treeCacheRow;
        private readonly bool _paramShowAsTree;
        private readonly bool _paramShowExpanded;
        private bool _paramAllowOperationWithAdditionButtons;

        #endregion Fields

        /// <summary>
        /// Shortcut that keeps every other default: empty parent code, tree view, expanded nodes
        /// and closed nodes shown.
        /// </summary>
        public TreeNodes(string treeId) : this(treeId, "")
        {
        }

        #region Constructor
        public TreeNodes(string treeId, string parentCode = "", bool showAsTree = true, bool showExpanded = true, bool allowOperationWithAdditionButtons = true, bool showOnlyLeafNodes = false, bool showClosed = true)
        {
            _treeCacheRow = Settings.CoreCacheService.Tree.GetItem(treeId, true);

            ParamTreeId = treeId;
            ParamParentCode = parentCode;
            ParamShowClosed = showClosed;
            // Example: for a single-level tree all three derived flags are false whatever was
            // asked. For a multilevel tree with showOnlyLeafNodes set, leaf-only is true while the
            // tree view and expanding are turned off.
            ParamShowOnlyLeafNodes = showOnlyLeafNodes && _treeCacheRow.Multilevel;
            _paramShowAsTree = showAsTree && _treeCacheRow.Multilevel && !showOnlyLeafNodes;
            _paramShowExpanded = showExpanded && _paramShowAsTree && !showOnlyLeafNodes;
            _paramAllowOperationWithAdditionButtons = allowOperationWithAdditionButtons;

            DataProvider = new TreeNodesDataProvider(treeId);
            FillColumnsFromDataProvider();

            // Column captions are replaced only when the tree defines a non-blank caption of its
            // own.
            if (!string.IsNullOrWhiteSpace(_treeCacheRow.CodeCaption))
            {
                Columns["Code"].Caption = _treeCacheRow.CodeCaption;
            }

            if (!string.IsNullOrWhiteSpace(_treeCacheRow.SpecCaption))
            {
                Columns["Spec"].Caption = _treeCacheRow.SpecCaption;
            }

            Columns.AddSorting("Code", false);

            AddConditionalFormatting();
        }
        #endregion Constructor

        #region DataGrid parameters

        /// <summary>
        /// These public properties are read in ApplyParametersToDataProvider, so values set after
        /// construction are what the provider receives.
        /// </summary>
        public string ParamParentCode { get; set; }
        public bool ParamShowOnlyLeafNodes { get; set; }
        public bool ParamShowClosed { get; set; }
        public string ParamTreeId { get; set; }

        #endregion DataGrid parameters

        public override bool FilteredSearchSupported => false;

        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.ParentCode = ParamParentCode;
            ParametersProvider.ShowOnlyLeafNodes = ParamShowOnlyLeafNodes;
            ParametersProvider.ShowClosed = ParamShowClosed;
        }

        public override string HelpId => "Tree_" + _treeCacheRow.Id;

        public override ReloadMode ReloadMode => ReloadMode.Reloadable;

        /// <summary>
        /// The value field is as long as the tree's code length.
        /// </summary>
        public override short ValueMemberLength() => _treeCacheRow.CodeLen;

        public override string ValueMember(int index) => Data[index].Code;

        public override string CommentMember(int index) => Data[index].Name;

        /// <summary>
        /// Closed filtering is offered only when the tree allows closed nodes; a null tree row
        /// yields false.
        /// </summary>
        public override bool ClosedFilterSupported => _treeCacheRow?.IsClosedAvailable ?? false;

        public override string ClosedColumnName => "IsClosed";

        /// <summary>
        /// The tree view is allowed exactly when it is also made the default, and both come from
        /// the derived show-as-tree flag.
        /// </summary>
        public override bool TreeViewAllowed(ref bool setIsDefault)
        {
            setIsDefault = _paramShowAsTree;

            return setIsDefault;
        }

        public override bool ShowExpanded() => _paramShowExpanded;

        public override string KeyFieldName() => "Code";
        public override string ParentFieldName() => "Parent";
        public override string IsLeafFieldName() => "IsLeaf";

        public override bool AddNewSupported => true;
        public override bool EditSupported => true;

        public override bool AddNew(ref string value, ref string comment, Window owner, double top, double left)
        {
            return AddOrEdit(ref value, ref comment, true, owner, top, left);
        }

        public override bool Edit(ref string value, ref string comment, Window owner, double top, double left, object selectedRow)
        {
            return AddOrEdit(ref value, ref comment, false, owner, top, left);
        }

        private bool AddOrEdit(ref string value, ref string comment, bool isNew, Window owner, double top, double left)
        {
            var treeService = Settings.ServiceProvider.GetRequiredService<ITreeService>();
            TreeNodeWindow window;
            if (isNew)
            {
                // A new node window is built from the tree id alone, while editing first loads the
                // node whose code is the current value.
                window = (TreeNodeWindow)treeService.CreatePOWindow(ParamTreeId);
            }
            else
            {
                window = (TreeNodeWindow)treeService.CreatePOWindow(treeService.Load(ParamTreeId, value));
            }

            window.Owner = owner;
            window.Top = top;
            window.Left = left;

            // After a confirmed dialog the list counts as not loaded, and the node's code and
            // caption become value and comment. Otherwise nothing changes and false is returned.
            if (window.ShowDialog().Value)
            {
                DataLoadedAtLeastOnce = false;
                value = window.PO.Code;
                comment = window.PO.Caption;

                return true;
            }

            return false;
        }
    }
}
