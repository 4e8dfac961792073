/*
 * Dialog for a Segments directory entry with Code and Name fields, where the code field carries a
 * magic button and becomes read-only in ViewMode.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Trade.Common.Models.Directories;
using System.Windows;

namespace QuataVik.SME.Trade.UI.Directory
{
    [DirectoryWindowAttribute(38)]
    public class SegmentDialogWindow : DirectoryDialogWindow<Segments>
    {
        private TextEditExt _name;

        /// <summary>
        /// Takes only a mode, for use without an existing entry; the next constructor takes an
        /// entry and defaults to EditMode.
        /// </summary>
        public SegmentDialogWindow(DialogWindowMode mode, Window owner = null) : base( mode, owner)
        {
        }
        public SegmentDialogWindow(Segments directory, DialogWindowMode mode = DialogWindowMode.EditMode, Window owner = null) : base(directory, mode, owner)
        {
        }

        protected override void ConstructUI()
        {
            _code = this.AddButtonEditControl(Definition.Fields["Code"], 1);
            _code.AllowMagicButton = true;
            _code.MagicToolTip = QuataVik.SME.Common.Resources.CodeNextNumbers;
            // The magic button runs the base Code_MagicClick through a SafeEventHandler wrapper.
            _code.MagicClick += new SafeEventHandler<MagicClickEventArgs>(Code_MagicClick).Handler;
            _name = AddStringControl(Definition.Fields["Name"]);

            // The code cannot be edited in ViewMode, so focus goes to the name.
            if (Mode == DialogWindowMode.ViewMode)
            {
                SetFocusOnActivation = _name;
            }
        }

        protected override void SetControlsReadOnlyInner()
        {
            base.SetControlsReadOnlyInner();
            // Applied after the base rules, so it overrides whatever they set for the code field.
            _code.IsReadOnly = (Mode == DialogWindowMode.ViewMode);
        }
    }
}
