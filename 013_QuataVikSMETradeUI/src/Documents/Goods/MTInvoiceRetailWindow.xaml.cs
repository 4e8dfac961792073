/*
 * Backs the retail goods invoice window: it fills defaults for new documents, copies the stored
 * document's specification rows into `_invoicesRetailList` (the grid's item source), and keeps the
 * VAT sum, total and partner part sums in step as the VAT type, deal type, storage, partner or
 * rows change. `_invoicesRetailList`, `_maxRowID`, `_dealTypeKey` and `_validateTotalSumm` are
 * shared by the loading, event and calculation methods. Totals are written into `_vatSumma` and
 * `_totalSumma` first, and `CalculatePartSumma` then reads `_totalSumma`, so it has to run after
 * them. `_validateTotalSumm` is false while the total editors are being rewritten.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Enums;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.OtherWindows;
using DevExpress.Xpf.Grid;
using System.Windows;
using DocumentStateSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentStateSE;

namespace QuataVik.SME.Trade.UI.Documents.Goods;

public partial class MTInvoiceRetailWindow : MTInvoiceBaseWindow<MTInvoiceRetail>
{
    #region Fill

    /// <summary>
    /// Copies the own company's requisites from parameters into the supplier block; `OnNew` calls
    /// it only outside Test view mode.
    /// </summary>
    private void FillSupplierRekvizits()
    {
        _supplierName.Text = ParametersService.CompanyName();
        _supplierLegalAddress.Text = ParametersService.CompanyAddress();
        _supplierBusinessAddress.Text = ParametersService.CompanyBusinessAddress();
        _supplierSettlAcc.Code = TradeSettings.TradeCacheService.AccountInBank.GetDefaultSettlementAccount(true);
        _supplierTaxCode.EditValue = ParametersService.TaxCode();
        _supplierMngPost.EditValue = ParametersService.ManagerPost();
        _supplierMngName.EditValue = ParametersService.ManagerName();
        _supplierChiefAccPost.EditValue = ParametersService.ChiefAccountantPost();
        _supplierChiefAccName.EditValue = ParametersService.ChiefAccountantName();
    }

    protected override void OnNew()
    {
        // Defaults are applied after the base reset, so they are not overwritten by it.
        base.OnNew();
        _date.EditValue = HostingEnvironment.CurrentDate;

        // In Test view mode only the date is set, and no parameter, cache or service lookups are
        // made.
        if (_viewMode != WindowViewMode.Test)
        {
            string storage = ParametersService.DefaultStorage();
            if (string.IsNullOrWhiteSpace(storage) == false)
            {
                StoragesCacheRow storageRow = TradeSettings.TradeCacheService.Storage.GetItem(storage);
                // The default storage is used only if its cache row exists, is marked Retail and
                // the service reports it available to the user; otherwise `_storage` stays as the
                // base left it.
                if ((storageRow?.Retail ?? false) == true)
                {
                    if (TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(storage))
                    {
                        _storage.Code = storage;
                    }
                }
            }

            if (_baseISN == Guid.Empty) //Если не заказ
            {
                string defaultCustomer = ParametersService.DefaultCustomer();
                if (string.IsNullOrWhiteSpace(defaultCustomer) == false)
                {
                    PartnerCacheRow defaultCustomerRow = TradeSettings.TradeCacheService.Partner.GetItem(defaultCustomer);
                    // The default partner is used only if it exists in the cache and is flagged as
                    // a customer.
                    if ((defaultCustomerRow != null) && (defaultCustomerRow.Customer == true))
                    {
                        _partnerContractContainer.PartnerCode.Code = defaultCustomer;
                    }
                }
            }

            _salesConsultant.Code = ParametersService.DefaultSalesConsultant();

            FillSupplierRekvizits();

            var VATTypeParameter = ParametersService.VATType();
            // The default deal type is set only when the parameter VAT type and the window's VAT
            // type are on the same side of the "with VAT" split: for example, parameter "1" with
            // window "2" gives true == true and applies it, while parameter "1" with window "3"
            // gives true == false and skips it.
            if (VATTypeParameter.InList("1", "2") == _vatType.Code.InList("1", "2"))
            {
                _dealType.Code = ParametersService.DealType();
            }
        }
    }

    protected override void OnNewAfterSave()
    {
        base.OnNewAfterSave();
        // Resets the specification for the next document: rows are removed, row ids restart at 0,
        // and the owner becomes the logged-in user.
        _invoicesRetailList.Clear();
        _maxRowID = 0;
        CalcSummAndSummVAT();
        _owner.Code = LoginService.UserName;
        // After the recalculation over the empty list, both total editors are set to 0m
        // explicitly.
        _vatSumma.EditValue = 0m;
        _totalSumma.EditValue = 0m;
    }

    protected override void OnEdit()
    {
        base.OnEdit();
        _setFocusOnActivation = _docNum;
    }

    /// <summary>
    /// Returns results through the ref arguments instead of the editors. For types "1" and "2" each
    /// row's VAT flag is passed to `PriceHelper`; type "1" then adds the VAT on top of the net sum,
    /// and type "2" leaves the total as the plain sum. Example under "1": rows of 100 and 50 for
    /// which `PriceHelper` returns 20 and 10 give VATSumm 30 and TotalSumm 180. Any other type
    /// gives VATSumm 0 and the plain sum.
    /// </summary>
    private void CalcInvoiceTotalAndVATSumm(ref decimal TotalSumm, ref decimal VATSumm)
    {
        decimal vatAmount = 0;
        decimal totalSumma = 0;
        if (_vatType.Code.Trim().InList("1", "2"))
        {
            foreach (var specRow in _invoicesRetailList)
            {
                vatAmount += PriceHelper.CalcVATAmountByType(specRow.Summa, _vatType.Code, specRow.VAT.Value);
                totalSumma += specRow.Summa;
            }
            VATSumm = vatAmount;
            TotalSumm = totalSumma;

            if (_vatType.Code.Trim() == "1")
            {
                TotalSumm += VATSumm;
            }
        }
        else
        {
            VATSumm = 0;
            foreach (var specRow in _invoicesRetailList)
            {
                totalSumma += specRow.Summa;
            }
            TotalSumm = totalSumma;
        }
    }

    protected override void LoadDataToControls()
    {
        base.LoadDataToControls();

        // A base document is loaded only when `BaseISN` is set; otherwise `BaseDocument` is
        // cleared, so a value from the previous document cannot remain.
        _baseISN = PO.BaseISN;
        if (_baseISN == Guid.Empty)
        {
            BaseDocument = null;
        }
        else
        {
            BaseDocument = (TradeDocument)TradeSettings.DocumentService.Load(_baseISN, true, false);
        }
        // The grid is bound to the same list instance that is then cleared and refilled, so rows
        // added below show in the grid without rebinding.
        _invoiceRetailGrid.ItemsSource = _invoicesRetailList;
        _invoicesRetailList.Clear();
        _useEnvFees = ParametersService.EnvironmentalFeePayer() || GetEnvFeeUse();  //если используется учет ЭкоСбора (эконалога), будет отображаться соответствующая колонка и суммы в ней

        foreach (var invoiceSpecRow in PO.MTList)
        {
            MTInvoiceRetailSpecificationRow retailSpecRow = new (this)
            {
                RowID = invoiceSpecRow.RowID,
                RowNum = invoiceSpecRow.RowNum,
                ItemType = invoiceSpecRow.ItemType,
                ItemID = invoiceSpecRow.ItemID,
                ItemCode = invoiceSpecRow.ItemCode,
                ItemName = invoiceSpecRow.ItemName,
                UnitCode = invoiceSpecRow.UnitCode,
                UnitBrief = invoiceSpecRow.UnitBrief,
                Quantity = invoiceSpecRow.Quantity,
                Price = invoiceSpecRow.Price,
                VAT = invoiceSpecRow.VAT.Value,
                Discount = invoiceSpecRow.Discount,
                DiscountPrice = invoiceSpecRow.DiscountPrice,
                Summa = invoiceSpecRow.Summa,
                DiscountSumma = invoiceSpecRow.DiscountSumma,
                DealType= invoiceSpecRow.DealType,
                EnvFeeSumma = invoiceSpecRow.EnvFeeSumma,   //колонка ЭкоСбор
                EnvFeePercent = invoiceSpecRow.EnvFeePercent,   //колонка %ЭкоСбора
                IsPartySelected = invoiceSpecRow.IsPartySelected,
                RowDescription = invoiceSpecRow.RowDescription,
                RowISN = invoiceSpecRow.RowISN,
                Storage = invoiceSpecRow.Storage
            };

            // Adds the absolute value of each row's discount, so discounts of -5 and 5 add 10 to
            // `UsedDiscount`; the property is not reset here.
            UsedDiscount += Math.Abs(retailSpecRow.Discount);

            _invoicesRetailList.Add(retailSpecRow);
        }

        // Taken from the document after the rows are loaded, so rows added later continue the
        // stored id sequence.
        _maxRowID = PO.MaxRowID;

        // Copying from the base document happens only for a new, unsaved document outside Test
        // mode; saved documents keep their own rows.
        if (_baseISN != Guid.Empty && StoredInDb == false && _viewMode != WindowViewMode.Test) //Если документ создаем на основании другого,  и это новый документ, то...
        {
            CreateBasedOnDoc(); //создаем на основе другого документа
        }

        // Applies VAT column visibility and the deal-type list without recalculating totals, which
        // keeps the loaded amounts.
        VATType_EditValueChangedForLoad();

        // Resolves the stored deal-type code to its row in the current list; if it is not found
        // there, `_dealTypeKey` keeps its previous value.
        var smartEnumDataRow = (SmartEnumDataProvider.DataRow)_dealType.DataView.GetRowByValue(_dealType.Code);
        if (smartEnumDataRow != null)
        {
            _dealTypeKey = smartEnumDataRow.Code;
        }

        _partnerContractContainer.ValueChangedForLoadDoc();
        BindPartnerDataViews();

        // The jump target receives the document type and uses the document date as both the start
        // and end of the period, with this document preselected.
        _barButtonJumpTo.PropertyWithValues =

        [
            new PropertyWithValue("DocTypeParam", PO.POType.ToString()),
            new PropertyWithValue("StartDate", PO.DocDate.ToString()),
            new PropertyWithValue("EndDate", PO.DocDate.ToString()),
            new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString()),
        ];
    }

    protected override void SetControlsReadonly()
    {
        base.SetControlsReadonly();
        // Editability for Delete mode is left to the base method.
        if (_viewMode == WindowViewMode.Delete) return; //это режим удаления, значит доступ для редактирования вернется к данному документу в методе OnAfterDelete(), когда пользователь удалит документ.

        _currCode.IsReadOnly = true;
        _vatSumma.IsReadOnly = true;
        _totalSumma.IsReadOnly = true;

        bool isReadOnly = State == DocumentStateSE.Draft || State == DocumentStateSE.Deleted;
        // Only View mode locks the controls, and even then not for Draft or Deleted documents. For
        // example, View plus Draft stays editable, View plus any other state is locked, and Edit
        // mode is always editable.
        bool IsReadOnly = _viewMode == WindowViewMode.View && isReadOnly != true;

        _date.IsReadOnly = IsReadOnly;
        _storage.IsReadOnly = IsReadOnly;
        _barCode.IsReadOnly = IsReadOnly;
        _codeEnter.IsEnabled = !IsReadOnly;
        _baseDocumentControl.IsReadOnly = IsReadOnly;

        // The discount percent is editable only when the document is not locked and automatic
        // discounting is off.
        _discountPercent.IsReadOnly = !(IsReadOnly == false && _calcDiscountAuto == false);
        _vatType.IsReadOnly = IsReadOnly;
        _dealType.IsReadOnly = IsReadOnly;

        foreach (var column in _invoiceRetailGrid.Grid.Columns)
        {
            column.ReadOnly = IsReadOnly;
        }
        // Per-row discount columns are forced read-only under automatic discounting even when the
        // rest of the grid is editable, which overrides the loop above.
        if (_calcDiscountAuto)
        {
            _discountCol.ReadOnly = true;
            _discountPriceCol.ReadOnly = true;
        }

        _invoiceRetailGrid.AllowAdd = !IsReadOnly;
        _invoiceRetailGrid.AllowEdit = !IsReadOnly;
        _invoiceRetailGrid.AllowDelete = !IsReadOnly;
        _invoiceRetailGrid.AllowDuplicate = !IsReadOnly;
        _invoiceRetailGrid.AllowMoveUp = !IsReadOnly;
        _invoiceRetailGrid.AllowMoveDown = !IsReadOnly;
    }
    #endregion

    #region Events

    private void Storage_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
    {
        // Applies only to unsaved documents with a non-blank new storage.
        if (StoredInDb == false && string.IsNullOrWhiteSpace(e.NewValue.ToString()) == false)
        {
            StoragesCacheRow storageRow = TradeSettings.TradeCacheService.Storage.GetItem(_storage.Code);
            if (storageRow != null)
            {
                // An unavailable storage is reverted to the old value and the method returns, so
                // rows and the business address keep the previous storage.
                if (TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(e.NewValue.ToString()) == false)
                {
                    e.Handled = true;
                    _storage.Code = e.OldValue.ToString();
                    Core.UI.MessageBox.Show(string.Format(QuataVik.SME.Trade.Common.Resources.StorageNotAvailForUser, LoginService.UserName, e.NewValue.ToString()), QuataVik.SME.Trade.Common.Resources.ProgramName, System.Windows.MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                // Every row takes the header storage, and a non-empty storage address replaces the
                // supplier business address.
                foreach (var invoiceRow in _invoicesRetailList)
                {
                    invoiceRow.Storage = storageRow.Code;
                }
                if (string.IsNullOrWhiteSpace(storageRow.Address) == false)
                    _supplierBusinessAddress.Text = storageRow.Address;
            }
        }
    }

    private void VATType_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
    {
        // Order matters: column visibility first, then the total recalculation with the old type,
        // then the deal-type list for the new type.
        VATType_EditValueChangedForLoad();
        VATTypeValidate(e.OldValue.ToString());

        _dealType.DataView = new SmartEnum(_vatType.Code.InList("2") ? typeof(InvoiceDealTypesSE) : typeof(AccDealTypesSE));   //формируем список доступных видов сделки в зависимости от типа НДС

        //если предыдущий или новый типы - добровольные, для них соответствуют разные диапазоны видов сделки, значит: изменим ранее набранные значения на подходящие
        if (((e.OldValue.ToString().Trim() == "3" || e.OldValue.ToString().Trim() == "4") && e.NewValue.ToString().Trim() == "2") ||
            (e.OldValue.ToString().Trim() == "2" && (e.NewValue.ToString().Trim() == "3" || e.NewValue.ToString().Trim() == "4")))
        {
            _dealType.Code = string.Empty;
            _dealTypeKey = string.Empty;
            foreach (var specification in _invoicesRetailList)
            {
                specification.DealType = string.Empty;
            }
        }

        // Refreshes the grid so that visibility and row deal-type changes are shown.
        _invoiceRetailGrid.Grid.RefreshData();
    }

    /// <summary>
    /// Used both on load and on change. The VAT column and its column-chooser entry exist only for
    /// types "1" and "2", and any other type zeroes the VAT sum.
    /// </summary>
    private void VATType_EditValueChangedForLoad()
    {
        bool vatColVisible = _vatType.Code.InList("1", "2");
        _invoiceRetailGrid.Grid.Columns["VAT"].Visible = vatColVisible;
        _invoiceRetailGrid.Grid.Columns["VAT"].ShowInColumnChooser = vatColVisible;
        if (vatColVisible == false)
        {
            _vatSumma.EditValue = 0m;
        }

        _dealType.DataView = new SmartEnum(_vatType.Code.InList("2") ? typeof(InvoiceDealTypesSE) : typeof(AccDealTypesSE));   //формируем список доступных видов сделки в зависимости от типа НДС
    }

    /// <summary>
    /// Recalculates totals only for the transitions "3"/"4" to "2" and "2" to "3"/"4"; any other
    /// transition, or an empty list, leaves the totals as they are.
    /// </summary>
    private void VATTypeValidate(string vatTypeOldValue)
    {
        decimal vatSumma = 0;
        decimal totalSumma = 0;
        _validateTotalSumm = false;
        if (_invoicesRetailList.Count > 0)
        {
            switch (_vatType.Code)
            {
                case "2":
                    #region Change VAT type from no VAT

                    // Under "2", VAT is counted only for rows flagged with VAT, and the total
                    // stays the plain row sum without VAT added.
                    if (vatTypeOldValue == "3" ||
                            vatTypeOldValue == "4")
                    {
                        foreach (var spec in _invoicesRetailList)
                        {
                            if (spec.VAT.Value)
                            {
                                vatSumma += PriceHelper.CalcVATAmountByType(spec.Summa, "2", spec.VAT.Value);
                            }
                            totalSumma += spec.Summa;
                        }
                        _vatSumma.EditValue = vatSumma;
                        _totalSumma.EditValue = totalSumma;
                    }
                    #endregion
                    break;
                case "3":
                case "4":
                    #region Change VAT type to no VAT

                    // Dropping VAT zeroes the VAT sum and sets the total to the plain row sum.
                    if (vatTypeOldValue == "2")
                    {
                        foreach (var spec in _invoicesRetailList)
                        {
                            totalSumma += spec.Summa;
                        }
                        _vatSumma.EditValue = 0m;
                        _totalSumma.EditValue = totalSumma;
                    }
                    #endregion
                    break;
            }
        }
        if (_useEnvFees)
        {
            // Environmental fees are recalculated only when fees are in use and the new type is
            // "1" or the old type was "2".
            if (_vatType.Code.Trim() == "1" || vatTypeOldValue == "2") //Если переключается с НДС[без НДС] на НДС или с НДС на [без НДС], то отображаем колонки Экосбор и пересчитываем суммы Экосбора в таблице.
                CalculateEnvironmentalFees();
        }

        // Runs after the totals are updated, because it reads `_totalSumma`.
        CalculatePartSumma();
        _validateTotalSumm = true;
    }

    private void DealType_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
    {
        // A blank deal type clears the key and every row's deal type.
        if (!string.IsNullOrWhiteSpace(_dealType.Code))
        {
            var smartEnumDataRow = (SmartEnumDataProvider.DataRow)_dealType.DataView.GetRowByValue(_dealType.Code);
            if (smartEnumDataRow != null)
            {
                _dealTypeKey = smartEnumDataRow.Code; //Сохраняем ключ вида сделки
                //Обновляем источник данных у строк скидок
                foreach (var specification in _invoicesRetailList)
                {
                    // A row gets the header deal type only when the document is of type "3"/"4" or
                    // the row has no VAT; VAT-bearing rows under "1"/"2" get an empty deal type.
                    if (_vatType.Code.InList("3", "4") || specification.VAT.Value == false)
                    {
                        specification.DealType = smartEnumDataRow.Code;
                    }
                    else
                    {
                        specification.DealType = string.Empty;
                    }
                }
            }
        }
        else
        {
            _dealTypeKey = string.Empty;
            foreach (var specification in _invoicesRetailList)
            {
                specification.DealType = string.Empty;
            }
        }

        _invoiceRetailGrid.Grid.RefreshData();
    }

    private void DealType_ClickDropDown(object sender, DropDownControlEventArgs e)
    {
        // The list is rebuilt on every drop-down so that it matches the current VAT type, even if
        // the type changed without the change event.
        _dealType.DataView = new SmartEnum(_vatType.Code.InList("2") ? typeof(InvoiceDealTypesSE) : typeof(AccDealTypesSE));   //формируем список доступных видов сделки в зависимости от типа НДС
    }

    private void ExportedType_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
    {
        // The magic button of the tax invoice number is enabled for every exported type except
        // "1".
        _taxInvoiceNumber.IsEnabledMagicButton = (_exportedType.Code != "1");
    }

    private void CalculatePartSumma()
    {
        // Passes the current total in the editor to the partner container to split by partner or
        // contract; the total must already be up to date.
        decimal totalSumm = _totalSumma.Value;
        _partnerContractContainer.CalculatePartSumma(totalSumm);
    }
    #endregion

    #region Calcuations

    /// <summary>
    /// Writes results into the editors. Under "1"/"2", only rows with a non-zero sum and the VAT
    /// flag add VAT. Example with rows of 100 (VAT, `PriceHelper` returns 20) and 40 (no VAT): type
    /// "1" gives VAT 20 and total 160, type "2" gives VAT 20 and total 140, and type "3" gives VAT
    /// 0 and total 140.
    /// </summary>
    private void CalcSummAndSummVAT()
    {
        decimal vatSumma = 0;
        decimal totalSumma = 0;
        _validateTotalSumm = false;
        if (_vatType.Code.Trim().InList("1", "2"))
        {
            foreach (var invoiceRow in _invoicesRetailList)
            {
                if (invoiceRow.Summa != 0)
                {
                    if (invoiceRow.VAT.Value)
                    {
                        vatSumma += PriceHelper.CalcVATAmountByType(invoiceRow.Summa, _vatType.Code, invoiceRow.VAT.Value);
                    }
                }
                totalSumma += invoiceRow.Summa; //Рассчитанная на основе каждой строки суммы документа. 
            }
            _vatSumma.EditValue = vatSumma;
            _totalSumma.EditValue = totalSumma;

            if (_vatType.Code.Trim() == "1")
            {
                // Under type "1", VAT is charged on top, so it is added to the net sum already in
                // the editor.
                _totalSumma.EditValue = Convert.ToDecimal(_totalSumma.EditValue) + Convert.ToDecimal(_vatSumma.EditValue);
            }
        }
        else
        {
            _vatSumma.EditValue = 0m;
            foreach (var invoiceRow in _invoicesRetailList)
            {
                totalSumma += invoiceRow.Summa; //Рассчитанная на основе каждой строки суммы документа. 
            }
            _totalSumma.EditValue = totalSumma;
        }
        _validateTotalSumm = true;
    }
    #endregion

    #region PartnerContractContainer

    private void PartnerCodeEditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
    {
        // Buyer fields are refreshed before the part sums are recalculated.
        PartnerCodeEditValueChanged();
        CalculatePartSumma();
    }

    /// <summary>
    /// Additional partner value and contract changes only need the part sums recalculated.
    /// </summary>
    private void PartnerCodeEditAdditionalValueChanged(object sender, EventArgs e)
    {
        CalculatePartSumma();
    }

    private void ContractCodeEditValueChanged(object sender, EventArgs e)
    {
        CalculatePartSumma();
    }

    private void PartnerCodeEditValueChanged()
    {
        // Buyer fields are filled only for a non-blank partner code that passes validation;
        // otherwise every buyer field is cleared.
        if ((string.IsNullOrWhiteSpace(_partnerContractContainer.PartnerCode.Code) == false) && _partnerContractContainer.PartnerCode.DoValidate())
        {
            PartnerCacheRow partnerRow = TradeSettings.TradeCacheService.Partner.GetItem(_partnerContractContainer.PartnerCode.Code);
            if (partnerRow != null)
            {
                // The buyer name and tax code are overwritten only while their editors are
                // editable, so values locked by the user stay.
                if (!_buyerName.IsReadOnly)
                {
                    _buyerName.Text = partnerRow.Caption;
                }
                _buyerLegalAddress.Text = partnerRow.Address;
                _buyerBusinessAddress.Text = partnerRow.BusinessAddress;
                _buyerSettlAcc.Code = partnerRow.SettlAcc;
                BindPartnerDataViews(partnerRow);
                if (!_buyerTaxCode.IsReadOnly)
                {
                    _buyerTaxCode.Text = partnerRow.TaxCode;
                }
                _buyerMngPost.EditValue = partnerRow.ManagerPost;
                _buyerMngName.Text = partnerRow.ManagerFIO;
                _buyerChiefAccPost.EditValue = partnerRow.ChiefaccPost;
                _buyerChiefAccName.Text = partnerRow.ChiefaccFIO;
                _buyerStateRegNum.Text = partnerRow.PartStateRegister;
                _buyerIDDocType.Code = partnerRow.IDDocType;
                _buyerPassport.Text = partnerRow.Passport;
            }

            // The contract is looked up even if the partner row was not found, and its percent
            // replaces the header discount only when discounts are in use.
            PartnerCacheRow.ContractRow contractRow = TradeSettings.TradeCacheService.Partner.GetContract(partnerRow, _partnerContractContainer.Contract.Code);
            if ((contractRow != null) && _useDiscount)
            {
                _discountPercent.Value = contractRow.Percent; //Проставляем скидку по контракту.
            }
        }
        else
        {
            if (!_buyerName.IsReadOnly)
            {
                _buyerName.Text = "";
            }
            _buyerLegalAddress.Text = "";
            _buyerBusinessAddress.Text = "";
            _buyerSettlAcc.Code = "";
            if (!_buyerTaxCode.IsReadOnly)
            {
                _buyerTaxCode.Text = "";
            }
            _buyerMngPost.EditValue = "";
            _buyerMngName.Text = "";
            _buyerChiefAccPost.EditValue = "";
            _buyerChiefAccName.Text = "";
            _buyerStateRegNum.Text = "";
            _buyerIDDocType.Code = "";
            _buyerPassport.Text = "";

            // With no valid partner, the address list and account view are reset to empty.
            BindPartnerDataViews(null);
        }
    }

    /// <summary>
    /// Accepts an already fetched partner row to avoid a second cache lookup; with null, the row is
    /// fetched by the current code.
    /// </summary>
    private void BindPartnerDataViews(PartnerCacheRow partnerCacheRow = null)
    {
        if ((string.IsNullOrWhiteSpace(_partnerContractContainer.PartnerCode.Code) == false) && _partnerContractContainer.PartnerCode.DoValidate())
        {
            if (partnerCacheRow is null)
                partnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(_partnerContractContainer.PartnerCode.Code, true);
            _buyerBusinessAddress.ItemsSource = TradeSettings.TradeCacheService.Partner.GetAllBusinessAddresses(partnerCacheRow);
            // The settlement account list is limited to the accounts of this partner.
            _buyerSettlAcc.DataView = new PartnerAccountInBank(partnerCacheRow.PartCode);
        }
        else
        {
            _buyerBusinessAddress.ItemsSource = null;
            _buyerSettlAcc.DataView = new PartnerAccountInBank("");
        }
    }
    #endregion

    #region Grid

    private void MTinvoiceRetailGrid_AddingRow(object sender, DocumentGridAddingRowEventArgs e)
    {
        // Header fields are validated before a row is created.
        ValidateDocFields();

        // New rows inherit the header storage, discount percent and current deal-type key, and
        // start as goods with no party selected.
        MTInvoiceRetailSpecificationRow invoiceRetailSpecificationsRow = new(this)
        {
            ItemType = GoodsTypesSE.Good.Value,
            Storage = _storage.Code,
            Discount = _discountPercent.Value,
            IsPartySelected = false,
            DealType = _dealTypeKey,
            RowID = _maxRowID
        };

        _maxRowID++;
        _invoicesRetailList.Add(invoiceRetailSpecificationsRow);
        // Reports the index of the appended row to the grid.
        e.RowNumber = _invoicesRetailList.Count - 1;
    }

    private void MTInvoiceRetailGrid_AddingRowWithDialog(object sender, DocumentGridAddingRowEventArgs e)
    {
        ValidateDocFields();

        GoodsSelectPartyWindow goodsSelectPartyWindow = new(DialogWindowMode.NewMode, this);
        goodsSelectPartyWindow.ShowDialog();

        // `AddedRows` advances the row-id counter, for example from 5 to 8 for three rows; when it
        // is 0, nothing is refreshed or recalculated.
        int finalMaxRowID = goodsSelectPartyWindow.AddedRows;
        if (finalMaxRowID != 0)
        {
            _maxRowID += finalMaxRowID;
            // The refresh and total recalculation come before the scale discount.
            _invoiceRetailGrid.Grid.RefreshData();
            CalcSummAndSummVAT();
            CalcDiscountByScale();
        }
    }
    #endregion
}
