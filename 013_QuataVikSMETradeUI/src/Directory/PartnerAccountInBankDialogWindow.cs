/*
 * Creates, copies, edits or views a partner's settlement account in a bank, building on the
 * generic directory dialog. ConstructUI adds the partner drop-down, the account, caption and
 * default-flag controls, and typing an account fills the caption from the bank cache.
 * LoadDataToControls remembers the loaded account in edit and copy modes, and FillDocument passes
 * it on as the old account. UpdateDataViewPanel compares that remembered account with the saved
 * one to choose between a full panel refresh and a single-row update.
 */
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Directories;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.Common.Models.Directories;
using DevExpress.Xpf.Editors;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Client.Data.Directories;
using PartnerAccountInBank = QuataVik.SME.Trade.Common.Models.Directories.PartnerAccountInBank;

namespace QuataVik.SME.Trade.UI.Directory
{
    [DirectoryWindow(Trade.Common.SmartEnums.DirectoryTypeSE.PartnerAccountsInBankConst)]
    public class PartnerAccountInBankDialogWindow : DirectoryDialogWindow<PartnerAccountInBank>
    {
        private DropDownControl _code = null;
        private TextEditExt _settlementAccount = null;
        private TextEditExt _settlementAccountCaption = null;
        private CheckEditExt _isDefault = null;
        private string _oldAccCode;

        /// <summary>
        /// When true, the partner drop-down is read-only in every mode, not only in edit mode.
        /// </summary>
        public bool IsFilteredPartner { get; set; }

        public PartnerAccountInBankDialogWindow(DialogWindowMode mode, System.Windows.Window owner = null) : base(mode, owner)
        {
        }


        public PartnerAccountInBankDialogWindow(PartnerAccountInBank directory, DialogWindowMode mode = DialogWindowMode.ViewMode, System.Windows.Window owner = null) : base(directory, mode, owner)
        {
        }

        #region События окна
        protected override void ConstructUI()
        {
            _code = AddDropDownControl(Definition.Fields["Code"], new PartnersFilter(PartnersFilter.ShowPartnersModeType.CodeCaption, "", false, false));
            _settlementAccount = AddStringControl(Definition.Fields["SettlementAccount"], false);
            // Each change of the account text runs the bank caption lookup in
            // SettlementAccount_EditValueChanged.
            _settlementAccount.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(SettlementAccount_EditValueChanged).Handler;
            _settlementAccountCaption = AddStringControl(Definition.Fields["SettlementAccountCaption"], false);
            _isDefault = AddBooleanControl(Definition.Fields["IsDefault"], false);

            base.ConstructUI();

        }

        private void SettlementAccount_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // Copy mode keeps the copied caption untouched, and blank account text skips the
            // lookup entirely.
            if (Mode != DialogWindowMode.CreateCopyMode && !string.IsNullOrWhiteSpace(_settlementAccount.Text))
            {
                string bankName = "";
                string bankCaption = CoreCacheService.Bank.GetBankCaptionBySettlementAccount(_settlementAccount.Text, out bankName);
                // A blank lookup result leaves whatever caption is already there; DoValidate
                // re-runs the caption's validation so its state matches the new value.
                if (!string.IsNullOrWhiteSpace(bankCaption))
                {
                    _settlementAccountCaption.EditValue = bankCaption;
                    _settlementAccountCaption.DoValidate();
                }
            }
        }

        protected override void SetControlsReadOnlyInner()
        {
            base.SetControlsReadOnlyInner();
            // The partner together with the account forms the row key used in UpdateDataViewPanel,
            // so the partner is locked when editing.
            _code.IsReadOnly = Mode == DialogWindowMode.EditMode || IsFilteredPartner;
            // In edit mode a checked default cannot be cleared here, while an unchecked entry can
            // still be made the default.
            _isDefault.IsReadOnly = Mode == DialogWindowMode.EditMode && _isDefault.IsChecked.Value;
        }

        protected override void UpdateDataViewPanel(DataViewPanel dvp)
        {
            // A changed account means the row's key changed, and default entries also take this
            // path, so the whole panel reloads; otherwise only the row keyed by partner id plus
            // account is updated.
            if (Directory.IsDefault || _oldAccCode != Directory.SettlementAccount)
            {
                dvp.Refresh(false);
            }
            else
            {
                // If the partner is not found in the cache, the panel is left as it is.
                PartnerCacheRow item = TradeSettings.TradeCacheService.Partner.GetItem(Directory.Code, false);
                if (item is PartnerCacheRow)
                {
                    PartnerAccountsInBankDataProvider.DataRow.PartnerAccountsInBankRowKey id = new PartnerAccountsInBankDataProvider.DataRow.PartnerAccountsInBankRowKey()
                    {
                        PartID = item.Id,
                        SettlAccount = Directory.SettlementAccount
                    };
                    dvp.Update(id);
                }
            }
        }
        #endregion

        #region Методы обновления элементов управдления и заполнения данных в объекте

        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();

            if (Mode == DialogWindowMode.EditMode || Mode == DialogWindowMode.CreateCopyMode)
            {
                // In create mode this stays null.
                _oldAccCode = Directory.SettlementAccount;
            }
        }

        protected override void FillDocument()
        {
            base.FillDocument();
            // With no remembered account, as in create mode, the current account text is sent as
            // the old one, so old and new values match.
            Directory.OldSettlementAccount = string.IsNullOrWhiteSpace(_oldAccCode) ? _settlementAccount.Text : _oldAccCode;
        }
        #endregion
    }
}
