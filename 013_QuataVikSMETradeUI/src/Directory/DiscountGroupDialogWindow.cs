/*
 * A dialog for discount group entries. It adds controls for code, name, type and priority to the
 * inherited form. The code is read-only when editing an existing entry, and a new entry starts
 * with default values.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.SmartEnums;
using System.Windows;

namespace QuataVik.SME.Trade.UI.Directory
{
    [DirectoryWindowAttribute(Trade.Common.SmartEnums.DirectoryTypeSE.DiscountGroupConst)]
    public class DiscountGroupDialogWindow : DirectoryDialogWindow<Common.Models.Directories.DiscountGroup>
    {
        private TextEditExt _name;
        private DropDownControl _type;
        private SpinEditExt _priority;

        public DiscountGroupDialogWindow(DialogWindowMode mode, Window owner = null) : base(mode, owner)
        {
        }

        public DiscountGroupDialogWindow(DiscountGroup directory, DialogWindowMode mode = DialogWindowMode.NewMode, Window owner = null) : base(directory, mode, owner)
        {
        }

        protected override void ConstructUI()
        {
            // The code field gets an extra button that calls Code_MagicClick when clicked.
            _code = AddButtonEditControl(Definition.Fields[nameof(DiscountGroup.Code)], 1);
            _code.AllowMagicButton = true;
            _code.MagicToolTip = SME.Common.Resources.CodeNextNumbers;
            _code.MagicClick += Code_MagicClick;
            _name = AddStringControl(Definition.Fields[nameof(DiscountGroup.Name)]);
            _type = AddSmartEnumDropDownControl(Definition.Fields[nameof(DiscountGroup.Type)]);
            _priority = AddSpinEditControl(Definition.Fields[nameof(DiscountGroup.Priority)]);

            // When editing, focus starts on the name, because SetControlsReadOnlyInner makes the
            // code read-only in that mode.
            if (Mode == DialogWindowMode.EditMode)
                SetFocusOnActivation = _name;

            base.ConstructUI();
        }

        protected override void SetControlsReadOnlyInner()
        {
            base.SetControlsReadOnlyInner();
            _code.IsReadOnly = Mode == DialogWindowMode.EditMode;
        }

        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();

            if (Mode == DialogWindowMode.NewMode)
            {
                // A new group starts with the Summation merge method and priority 0.
                _type.Code = DiscountsMergeMethodsSE.Summation.Value;
                _priority.EditValue = (byte)0;
            }

            // This runs in every mode. An edited record whose priority is null shows 0 instead of
            // an empty spin box. In new mode the priority is already 0.
            _priority.EditValue ??= (byte)0;
        }
    }
}
