/*
 * Shows a dialog that edits the extension elements of one tree and, on validation, turns the grids
 * into a TreeExtensionDefinitionEx. The caller reads that result from TreeExtension after the
 * dialog closes. The tree name is displayed read-only, and an ExtensionEdit control holds the
 * element grids. Existing elements are loaded only in edit mode.
 */
#nullable enable
using System;
using System.Windows;
using System.Windows.Controls;
using QuataVik.SME.Common;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Client;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.MetaData;
using QuataVik.SME.Core.UI.MetaData.Tree;
using QuataVik.SME.Core.UI.PersistableObject;
using DevExpress.Xpf.Editors;

namespace QuataVik.SME.Core.UI.DataViews.TreeNodes
{
    public class TreeExtensionDialog : DialogWindow
    {
        #region Fields & properties

        /// <summary>
        /// Stays null until DialogValidation builds it successfully, so a caller gets null if
        /// saving never succeeds.
        /// </summary>
        internal TreeExtensionDefinitionEx? TreeExtension { get; private set; }

        private readonly TextEditExt _treeNameControl;
        private readonly ExtensionEdit _extensionEdit;

        #endregion

        #region Constructors

        public TreeExtensionDialog(string treeName, DialogWindowMode mode, TreeExtensionDefinitionEx? treeExtension = null, Window? owner = null)
            : base(owner)
        {
            Mode = mode;
            Caption = Common.Resources.Extension;
            SizeToContent = SizeToContent.WidthAndHeight;

            _treeNameControl = AddStringControl(nameof(_treeNameControl), Common.Resources.TreeDef, 8);
            _treeNameControl.EditValue = treeName;
            _treeNameControl.IsReadOnly = true;

            _extensionEdit = new(true, owner: this);

            AddControl(nameof(_extensionEdit), null, _extensionEdit);

            // Elements are loaded only in EditMode with a supplied extension; other modes start
            // with empty grids.
            if (mode == DialogWindowMode.EditMode && treeExtension != null)
            {
                _extensionEdit.LoadExtensionGrids(null, treeExtension.Elements);
            }
        }

        #endregion

        #region Methods

        protected override void DialogValidation(DialogWindowValidationArgs args)
        {
            base.DialogValidation(args);
            // On failure the message and the offending control are passed back, so the dialog
            // shows the error and moves focus there instead of closing.
            if (!_extensionEdit.Validate(out string? errorMessage, out Control? focusedItem))
            {
                args.isValid = false;
                args.ErrorContent = errorMessage;
                args.SetFocusWhenInvalidSave = focusedItem;
                return;
            }

            try
            {
                // Any exception while building the extension is reported through the global error
                // handler and keeps the dialog open by marking it invalid.
                var (dataItems, uiTabs, uiElems) = _extensionEdit.CreateDocumentExtension();

                // The definition is created from an empty source string, and its name and contents
                // are then filled from the grids. The name is the trimmed text of the read-only
                // tree name field.
                TreeExtension = new TreeExtensionDefinitionEx(string.Empty, new UI.MetaData.Environment())
                {
                    Name = _treeNameControl.EditText?.Trim(),
                    DataItems = dataItems,
                    Elements = uiElems
                };
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
                args.isValid = false;
            }
        }

        #endregion
    }
}
