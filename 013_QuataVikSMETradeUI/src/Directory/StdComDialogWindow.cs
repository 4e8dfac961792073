/*
 * Dialog for a StdCom directory entry with Code and Name fields, where the code field has a magic
 * button and is locked in ViewMode while focus goes to the name once data is loaded.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Directories;
using System.IO;
using System.Xml.Serialization;
using QuataVik.SME.Trade.Common.Models.Directories;
using System.Windows;
using System.Xml.XPath;

namespace QuataVik.SME.Trade.UI.Directory
{
    [DirectoryWindowAttribute(39)]
    public class StdComDialogWindow : DirectoryDialogWindow<StdCom>
    {
        private TextEditExt _name;

        /// <summary>
        /// Takes only a mode, with no existing entry; the other constructor takes an entry and
        /// defaults to EditMode.
        /// </summary>
        public StdComDialogWindow(DialogWindowMode mode, Window owner = null) : base( mode, owner)
        {
        }
        public StdComDialogWindow(StdCom directory, DialogWindowMode mode = DialogWindowMode.EditMode, Window owner = null) : base(directory, mode, owner)
        {
        }

        protected override void ConstructUI()
        {
            _code = this.AddButtonEditControl(Definition.Fields["Code"], 1);
            _code.AllowMagicButton = true;
            _code.MagicToolTip = QuataVik.SME.Common.Resources.CodeNextNumbers;
            // Hooks the magic button to the base Code_MagicClick through a SafeEventHandler
            // wrapper.
            _code.MagicClick += new SafeEventHandler<MagicClickEventArgs>(Code_MagicClick).Handler;
            _name = AddStringControl(Definition.Fields["Name"]);

            if (Mode == DialogWindowMode.ViewMode)
            {
                SetFocusOnActivation = _name;
            }
        }

        /// <summary>
        /// After the base loads the entry, focus is set to the name in every mode, not only in
        /// ViewMode as in ConstructUI.
        /// </summary>
        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();
            SetFocusOnActivation = _name;
        }

        protected override void SetControlsReadOnlyInner()
        {
            base.SetControlsReadOnlyInner();
            // Runs after the base rules so the ViewMode lock on the code is the final setting.
            _code.IsReadOnly = (Mode == DialogWindowMode.ViewMode);
        }
    }
}
