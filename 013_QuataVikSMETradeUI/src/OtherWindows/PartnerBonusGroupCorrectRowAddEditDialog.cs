/*
 * Dialog for adding or editing one partner, contract and amount row of a partner bonus or
 * remainder group-correction window. The activation handler copies an existing source row into the
 * controls. The validation handler looks up the partner in the trade cache and writes the values
 * either into a new row appended to the owner's list or into the source row in place. In new mode
 * it also adds the row to the owner's grid, and in both modes it commits grid editing. The amount
 * handlers keep the document-currency sum and the NCC sum in step using the owner window's
 * exchange rate. The caption depends on the owner document type.
 */
using System;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Documents.Banks_and_Cashes;
using DevExpress.Xpf.Editors;

namespace QuataVik.SME.Trade.UI.OtherWindows;

public class PartnerBonusGroupCorrectRowAddEditDialog<T>
    : DialogWindow
    where T : PartnerBonusRemGroupCorrectBase, new()
{
    private PartnerContractGroupControls _partnerContractContainer;
    private PopupCalcEditExt _summa;
    private PopupCalcEditExt _summaNCC;

    private readonly
        PartnerBonusGroupCorrectBaseWindow<T>.PartBonusGroupCorrectSpecificationRow
        _sourceRow;

    /// <summary>
    /// True only when the owner grid allows adding and the dialog is not in view mode; when false,
    /// an opened existing row is shown read-only.
    /// </summary>
    private readonly bool _allowAddRowAndNotViewMode;
    private readonly PartnerBonusGroupCorrectBaseWindow<T> _partnerGroupCorrectWindow;

    /// <summary>
    /// Counts rows appended in new mode during this dialog's life; it starts at 0 and grows by one
    /// per successful validation.
    /// </summary>
    public int AddedRows { get; set; }

    public PartnerBonusGroupCorrectRowAddEditDialog(
        DialogWindowMode mode,
        PartnerBonusGroupCorrectBaseWindow<T> partnerBonusGroupCorrectWindow,
        PartnerBonusGroupCorrectBaseWindow<T>.PartBonusGroupCorrectSpecificationRow sourceRow = null
    )
        : base(null)
    {
        Mode = mode;
        _partnerGroupCorrectWindow = partnerBonusGroupCorrectWindow;
        _allowAddRowAndNotViewMode =
            _partnerGroupCorrectWindow._partRemGrid.AllowAdd
            && mode != DialogWindowMode.ViewMode;
        AddedRows = 0;
        Owner = partnerBonusGroupCorrectWindow;

        // In new mode no source row is passed, so _sourceRow stays null and activation leaves the
        // controls as they are.
        if (sourceRow != null)
        {
            _sourceRow = sourceRow;
        }

        Caption =
            _partnerGroupCorrectWindow.PO.POType
            == DocumentTypeSE.BonusGroupCorrect.Value
                ? Common.Resources.BonusGroupCorrect
                : Common.Resources.PartnerRemGroupCorrection;
    }

    private void PartRemGroupCorrectRow_WindowActivated(DialogWindow window)
    {
        if (_sourceRow != null)
        {
            _partnerContractContainer.PartnerCode.Code = _sourceRow.PartCode;
            _partnerContractContainer.Contract.Code = _sourceRow.Contract;
            _summa.EditValue = _sourceRow.Summa;
            _summaNCC.EditValue = _sourceRow.SummaNCC;
            if (!_allowAddRowAndNotViewMode)
            {
                SetControlsReadonly(true);
            }
        }
    }

    private void PartRemGroupCorrectRow_WindowValidation(
        object sender,
        DialogWindowValidationArgs args
    )
    {
        try
        {
            PartnerBonusGroupCorrectBaseWindow<T>.PartBonusGroupCorrectSpecificationRow
                partGroupCorrSpecRow;
            // New mode appends a fresh row to the owner's list; other modes change the source row
            // in place.
            if (Mode == DialogWindowMode.NewMode)
            {
                partGroupCorrSpecRow =
                    new PartnerBonusGroupCorrectBaseWindow<T>.PartBonusGroupCorrectSpecificationRow();
                _partnerGroupCorrectWindow._partRemList.Add(partGroupCorrSpecRow);
            }
            else
            {
                partGroupCorrSpecRow = _sourceRow;
            }

            DocumentGridAddingRowEventArgs gridAddingRowEventArgs =
                new DocumentGridAddingRowEventArgs(_partnerGroupCorrectWindow._partRemGrid);

            PartnerCacheRow partnerCacheRow =
                TradeSettings.TradeCacheService.Partner.GetItem(
                    _partnerContractContainer.PartnerCode.Code
                );
            // An unknown partner code throws, and the catch below turns that into a failed
            // validation.
            if (partnerCacheRow == null)
            {
                throw new ASException(
                    string.Format(
                        Common.Resources.PartnerCodeIsNotExist,
                        _partnerContractContainer.PartnerCode.Code
                    )
                );
            }
            partGroupCorrSpecRow.PartCode = partnerCacheRow.PartCode;
            partGroupCorrSpecRow.PartName = partnerCacheRow.Caption;
            partGroupCorrSpecRow.Contract = _partnerContractContainer.Contract.Code;
            partGroupCorrSpecRow.Summa = _summa.Value;
            partGroupCorrSpecRow.SummaNCC = _summaNCC.Value;
            if (Mode == DialogWindowMode.NewMode)
            {
                AddedRows += 1;
                // The new row is last in the list, so its index is Count - 1; for example, with
                // three rows already present it gets index 3.
                gridAddingRowEventArgs.RowNumber =
                    _partnerGroupCorrectWindow._partRemList.Count - 1;
                _partnerGroupCorrectWindow._partRemGrid.InnerAddRow(gridAddingRowEventArgs);
            }
            _partnerGroupCorrectWindow._partRemGrid.View.CommitEditing();
        }
        catch (Exception ex)
        {
            // The error is shown, and isValid is set to false so the dialog does not accept the
            // input; in new mode focus is sent back to the partner code.
            Settings.ErrorHandler(ex);
            args.isValid = false;
            if (Mode == DialogWindowMode.NewMode)
            {
                args.SetFocusWhenInvalidSave = _partnerContractContainer.PartnerCode;
            }
        }
    }

    /// <summary>
    /// Prepares the dialog for the next row: it clears the partner, locks the contract currency to
    /// the document currency, zeroes both amounts and focuses the partner code.
    /// </summary>
    private void PartRemGroupCorrectRow_NextPressed(object sender, EventArgs e)
    {
        _partnerContractContainer.PartnerCode.Code = "";
        _partnerContractContainer.ContractCurrCode.Code = _partnerGroupCorrectWindow._currCode.Code;
        _partnerContractContainer.ContractCurrCode.IsReadOnly = true;
        _summa.EditValue = 0m;
        _summaNCC.EditValue = 0m;
        ControlsHelper.SetFocus(_partnerContractContainer.PartnerCode, true);
    }
    /// <summary>
    /// For a currency other than AMD with a nonzero rate base, NCC = Summa * Rate / Base rounded to
    /// 2 places; for example, Summa 10, Rate 400, Base 1 gives 4000. Otherwise the sum is copied
    /// unchanged.
    /// </summary>
    private void Summa_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        if (
            _partnerGroupCorrectWindow._currCode.Code != "AMD"
            && _partnerGroupCorrectWindow._currExChngRate.Base != 0
        )
        {
            _summaNCC.EditValue =
                (Convert.ToDecimal(_summa.EditValue)
                    * _partnerGroupCorrectWindow._currExChngRate.Rate
                    / _partnerGroupCorrectWindow._currExChngRate.Base)
                    .RoundAs(2);
        }
        else
        {
            _summaNCC.EditValue = Convert.ToDecimal(_summa.EditValue);
        }
    }

    /// <summary>
    /// Reverse of the Summa conversion: Summa = SummaNCC * Base / Rate rounded to 2 places; for
    /// example, 4000 * 1 / 400 gives 10. AMD or a zero base copies the value unchanged.
    /// </summary>
    private void SummaNCC_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        if (
            _partnerGroupCorrectWindow._currCode.Code != "AMD"
            && _partnerGroupCorrectWindow._currExChngRate.Base != 0
        )
        {
            _summa.Value =
                (Convert.ToDecimal(_summaNCC.EditValue)
                    * _partnerGroupCorrectWindow._currExChngRate.Base
                    / _partnerGroupCorrectWindow._currExChngRate.Rate)
                    .RoundAs(2);
        }
        else
        {
            _summa.Value = Convert.ToDecimal(_summaNCC.EditValue);
        }
    }

    private void PartnerContractContainer_ContractCodeEditValueChanged(
        object sender,
        EventArgs e
    )
    {
        // If the contract fails validation, the contract currency is reset to the document
        // currency, locked, and focus returns to the contract.
        if (!_partnerContractContainer.Contract.DoValidate())
        {
            _partnerContractContainer.ContractCurrCode.Code =
                _partnerGroupCorrectWindow._currCode.Code;
            _partnerContractContainer.ContractCurrCode.IsReadOnly = true;
            ControlsHelper.SetFocus(_partnerContractContainer.Contract, true);
        }
    }

    private void PartnerContractContainer_PartnerCodeEditValueChanged(
        object sender,
        EventArgs e
    )
    {
        // For a valid partner, the contract list is limited to that partner and the document
        // currency, with the last flag set only for bonus group corrections. A contract becomes
        // required, and the partner's default contract is preselected, or null when there is none.
        if (_partnerContractContainer.PartnerCode.DoValidate())
        {
            PartnerCacheRow partnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(
                _partnerContractContainer.PartnerCode.Code
            );
            if (partnerCacheRow != null)
            {
                _partnerContractContainer.Contract.DataView = new Contracts(
                    partnerCacheRow.PartCode,
                    _partnerGroupCorrectWindow._currCode.Code,
                    false,
                    false,
                    false,
                    false,
                    _partnerGroupCorrectWindow.PO.POType
                        == DocumentTypeSE.BonusGroupCorrect.Value
                );
                _partnerContractContainer.Contract.IsRequired = true;
                _partnerContractContainer.Contract.Code = TradeSettings
                    .TradeCacheService
                    .Partner.GetDefaultContract(
                        partnerCacheRow,
                        _partnerGroupCorrectWindow._currCode.Code
                    )?.Contract;
            }
        }
    }
}
