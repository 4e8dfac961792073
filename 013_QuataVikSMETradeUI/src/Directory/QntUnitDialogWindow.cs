/*
 * Dialog for a QntUnits directory entry with Code, Name and Brief fields, where the code field has
 * a magic button wired to the base Code_MagicClick handler and is locked in ViewMode.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Trade.Common.Models.Directories;
using System.Windows;

namespace QuataVik.SME.Trade.UI.Directory
{
    [DirectoryWindowAttribute(27)]
    public class QntUnitDialogWindow : DirectoryDialogWindow<QntUnits>
    {
        private TextEditExt _name;
        private TextEditExt _brief;

        /// <summary>
        /// Used without an existing entry; the other constructor takes an entry and defaults to
        /// EditMode.
        /// </summary>
        public QntUnitDialogWindow(DialogWindowMode mode, Window owner = null) : base( mode, owner)
        {
        }
        public QntUnitDialogWindow(QntUnits directory, DialogWindowMode mode = DialogWindowMode.EditMode, Window owner = null) : base(directory, mode, owner)
        {
        }

        protected override void ConstructUI()
        {
            _code = this.AddButtonEditControl(Definition.Fields["Code"], 1);
            _code.AllowMagicButton = true;
            _code.MagicToolTip = QuataVik.SME.Common.Resources.CodeNextNumbers;
            // SafeEventHandler wraps Code_MagicClick, which the tooltip ties to generating the
            // next code number.
            _code.MagicClick += new SafeEventHandler<MagicClickEventArgs>(Code_MagicClick).Handler;
            _name = AddStringControl(Definition.Fields["Name"]);
            _brief = AddStringControl(Definition.Fields["Brief"]);

            // Because the code is read-only in ViewMode, focus starts on the name.
            if (Mode == DialogWindowMode.ViewMode)
            {
                SetFocusOnActivation = _name;
            }

            // Base construction runs only after the fields are added.
            base.ConstructUI();
        }

        protected override void SetControlsReadOnlyInner()
        {
            // Base read-only rules run first, then the code is locked in ViewMode and unlocked in
            // other modes.
            base.SetControlsReadOnlyInner();
            _code.IsReadOnly = (Mode == DialogWindowMode.ViewMode);
        }
    }
}
