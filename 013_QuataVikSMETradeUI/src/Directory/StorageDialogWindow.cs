/*
 * Dialog for a Storage directory entry with code, name, responsible employee and address. When the
 * RetailAccounting parameter is on, it also shows an IsRetail checkbox with a warning icon and
 * text. SetControlsReadOnlyInner checks the same parameter, because _isRetail exists only when
 * that parameter was on during ConstructUI.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.DropDown;
using DevExpress.Xpf.Core;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace QuataVik.SME.Trade.UI.Directory
{
    [DirectoryWindowAttribute(28)]
    public class StorageDialogWindow : DirectoryDialogWindow<QuataVik.SME.Trade.Common.Models.Directories.Storage>
    {
        private TextEditExt _name;
        /// <summary>
        /// Drop-down for the Response field, filled from an Employees list.
        /// </summary>
        private DropDownCommentControl _response;
        private TextEditExt _address;
        /// <summary>
        /// Created only when RetailAccounting is on; otherwise it stays null.
        /// </summary>
        private CheckEditExt _isRetail;

        public StorageDialogWindow(DialogWindowMode mode, Window owner = null) : base(mode, owner)
        {
        }
        public StorageDialogWindow(QuataVik.SME.Trade.Common.Models.Directories.Storage directory, DialogWindowMode mode = DialogWindowMode.EditMode, Window owner = null) : base(directory, mode, owner)
        {
        }

        protected override void ConstructUI()
        {
            _code = this.AddButtonEditControl(Definition.Fields["Code"], 1);
            _code.AllowMagicButton = true;
            _code.MagicToolTip = QuataVik.SME.Common.Resources.CodeNextNumbers;
            _code.MagicClick += new SafeEventHandler<MagicClickEventArgs>(Code_MagicClick).Handler;
            _name = AddStringControl(Definition.Fields["Name"]);
            _response = AddDropDownCommentControl(Definition.Fields["Response"], new Employees(false));
            _address = AddStringControl(Definition.Fields["Address"]);
            // The parameter is read again in SetControlsReadOnlyInner, so both reads must agree
            // for _isRetail to be non-null there.
            if (Settings.ParametersService.RetailAccounting())
            {
                _isRetail = AddBooleanControl(Definition.Fields["IsRetail"]);
                // Red warning text whose shade follows the theme: the lighter one on a dark theme,
                // the deeper one otherwise.
                TextBlock tb = new TextBlock()
                {
                    Text = Common.Resources.StorageWarning,
                    Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom(Settings.IsDarkTheme ? "#fb7376" : "#dd0326"),
                    TextWrapping = TextWrapping.Wrap,
                    FontWeight = FontWeights.Thin
                };
                DXImage warningImage = new DXImage()
                {
                    Width = 16,
                    Height = 16,
                    Source = ImageService.GetImage("warning_circle_16.svg"),
                    VerticalAlignment = VerticalAlignment.Top
                };
                // A horizontal group, left-aligned and 390 wide, holds the 16x16 icon and the
                // wrapping text side by side.
                LayoutGroupExt lg = AddHorizontalLayoutGroup(null, DevExpress.Xpf.LayoutControl.LayoutGroupView.Group, "", 4);
                lg.HorizontalAlignment = HorizontalAlignment.Left;
                lg.Width = 390;
                lg.Children.Add(warningImage);
                lg.Children.Add(tb);
            }
            if (Mode == DialogWindowMode.ViewMode)
            {
                SetFocusOnActivation = _name;
            }
            // Base construction runs after all fields and the warning group are added.
            base.ConstructUI();
        }

        protected override void SetControlsReadOnlyInner()
        {
            base.SetControlsReadOnlyInner();
            _code.IsReadOnly = (Mode == DialogWindowMode.ViewMode);
            if (Settings.ParametersService.RetailAccounting())
            {
                // IsRetail becomes read-only only in ViewMode and only when the storage already
                // appears in other documents; otherwise it stays editable.
                _isRetail.IsReadOnly = Mode == DialogWindowMode.ViewMode && Directory.StorageExistsInOtherDocs;
            }
        }
    }
}
