/*
 * Edits a goods group with code, name, parent and English and Russian captions for an online shop.
 * The code can be renamed: FillDocument sends the typed code as NewCode, and in edit mode keeps
 * the loaded code as Code. DialogValidation asks for confirmation before renaming a stored group
 * that still has items. UpdateDataViewPanel updates single rows when the parent and code are
 * unchanged, and otherwise refreshes the whole list.
 */
using System.Windows;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using QuataVik.SME.Common.Models.Caches;
using static QuataVik.SME.Common.Resources;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common.Models.Directories;
using static QuataVik.SME.Trade.Common.Resources;
using QuataVik.SME.Trade.UI.DropDown;
using CommonResources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Directory
{
    /// <summary>
    /// Registers this window for the goods-group directory type.
    /// </summary>
    [DirectoryWindow(Trade.Common.SmartEnums.DirectoryTypeSE.MTGroupConst)]
    public class MTGroupDialogWindow : DirectoryDialogWindow<MTGroup>
    {
        private TextEditExt _name;
        private DropDownControl _parent;
        private TextEditExt _mtNameEN;
        private TextEditExt _mtNameRU;
        
        /// <summary>
        /// Parent and code as loaded. They are set only in edit and delete modes, so they stay null
        /// for new records and copies.
        /// </summary>
        private string _parentOld;
        private string _codeOld; 

        public MTGroupDialogWindow(DialogWindowMode mode, Window owner = null) : base(mode, owner)
        {
        }

        public MTGroupDialogWindow(MTGroup directory, DialogWindowMode mode = DialogWindowMode.NewMode, Window owner = null) : base(directory, mode, owner)
        {
        }

        protected override void ConstructUI()
        {
            // The code field gets a magic button, wired to Code_MagicClick, whose tooltip refers
            // to the next numbers for codes.
            _code = AddButtonEditControl(Definition.Fields["Code"]);

            _code.AllowMagicButton = true;
            _code.MagicToolTip = $"{CommonResources.CodeNextNumbers}";
            _code.MagicClick += new SafeEventHandler<MagicClickEventArgs>(Code_MagicClick).Handler;
            
            _name = AddStringControl(Definition.Fields["Name"]);
            _parent = AddDropDownControl(Definition.Fields["Parent"], new DropDown.GoodsGroups());

            // Groups the two caption fields in a box titled OnlineShop.
            LayoutGroupExt _onlineShopGroup = AddVerticalLayoutGroup(null, LayoutGroupView.GroupBox, TradeResources.OnlineShop);
            _mtNameEN = AddStringControl(_onlineShopGroup, Definition.Fields["CaptionEn"]);
            _mtNameRU = AddStringControl(_onlineShopGroup, Definition.Fields["CaptionRu"]);
  
            base.ConstructUI();
        }
        
        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();
            if (Mode != DialogWindowMode.NewMode)
            {
                // For existing records focus starts on the name.
                SetFocusOnActivation = _name;
            }
            if (Mode == DialogWindowMode.EditMode || Mode == DialogWindowMode.DeleteMode)
            {
                _parentOld = Directory.Parent;
                _codeOld = Directory.Code;
            }
        }

        protected override void FillDocument()
        {
            base.FillDocument();
            Directory.NewCode = _code.Text.Trim();
            // Renaming group G1 to G2 in edit mode sends NewCode G2 and Code G1, so the record is
            // located by its old code. New records and copies use the typed code for both.
            Directory.Code = Mode == DialogWindowMode.NewMode || Mode == DialogWindowMode.CreateCopyMode ? _code.Text.Trim() : _codeOld.Trim();
            // Delete mode keeps the loaded parent; the other listed modes take the drop-down
            // value.
            Directory.Parent = Mode == DialogWindowMode.NewMode || Mode == DialogWindowMode.CreateCopyMode || Mode == DialogWindowMode.EditMode ? _parent.Code.Trim() : _parentOld.Trim();
        }
        
        protected override void DialogValidation(DialogWindowValidationArgs args)
        {
            try
            {
                // Only a stored group whose code text differs from the loaded code triggers the
                // check for items under the old code.
                if (Directory.StoredInDb && _codeOld != _code.Text)
                {
                    var l = TradeSettings.TradeCacheService.Material.GetItems(_codeOld);
                    if (l != null && l.Count > 0)
                    {
                        // The answer defaults to No, which marks the dialog invalid and skips the
                        // base validation.
                        if (QuataVik.SME.Core.UI.MessageBox.Show(
                                TradeResources.ProductBelongToGroup,
                                Core.UI.Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question,
                                MessageBoxResult.No) == MessageBoxResult.No)
                        {
                            args.isValid = false;
                            return;
                        }
                    };
                }

                base.DialogValidation(args);
            }
            catch (System.Exception ex)
            {
                // Any exception is reported through the error handler and blocks the save.
                Core.UI.Settings.ErrorHandler(ex, true);
                args.isValid = false;
            }
        }
        
        protected override void UpdateDataViewPanel(DataViewPanel dvp)
        {
            // The first branch is taken only when both the parent and the code are unchanged. In
            // new and copy modes the snapshots are null while the trimmed values are not, so the
            // whole panel is refreshed.
            if (_parentOld == Directory.Parent && _codeOld == Directory.NewCode)
            {
                // только данные у того родителя которого мы редактурили
                base.UpdateDataViewPanel(dvp);

                if (Directory.Code != _codeOld)
                {
                    // Also updates the row under the old code when the saved code differs from it.
                    dvp.Update(_codeOld);
                }
            }
            else
            {
                dvp.Refresh();
            }
        }
    }
}
