/*
 * Collects the selected user's edited settings from this dialog into _editedParameters. Each
 * control's current value is compared with the stored string in _paramsBySelectedUser, and a
 * ParameterStoreRequestModel is added only for values that differ. FillUserRights covers the
 * current-date flag, the default begin and end dates and a fixed-order grid of boolean rights.
 * FillMTBillUserRights covers bill check boxes and code lookups, and partway through it calls
 * FillMTCheckPrintOptions and other Fill methods, so their requests are appended at that point.
 * These methods only add to the shared list; none of them clears it or sends it anywhere.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Parameter;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Parameters;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using System;
using static QuataVik.SME.Common.Parameters.Definitions;
using static QuataVik.SME.Trade.Common.Parameters.Definitions;

namespace QuataVik.SME.Trade.UI.DataView.Reports
{
    /// <summary>
    /// Логика взаимодействия для DocDefaultValues.xaml
    /// </summary>
    public partial class DocDefaultValues : DialogWindow
    {
        #region Методы

        /// <summary>
        /// Appends a change request for each general setting and each rights row whose on-screen
        /// value differs from the stored value. Unchanged settings add nothing, so if nothing was
        /// edited the list stays as it was. Calling this twice without clearing _editedParameters
        /// adds the same changes twice.
        /// </summary>
        private void FillUserRights()
        {
            // Convert.ToBoolean turns a null IsChecked into false, so an indeterminate box is
            // compared as unchecked against the stored value read through CBool.
            if (Convert.ToBoolean(_useCurrentDateInDocs.IsChecked) != _paramsBySelectedUser[Trade.Common.Parameters.Definitions.UseCurrentDateInDocs.Id].CBool())
            {
                // The flag is saved as the text form of the nullable bool, so a checked box is
                // sent as True.
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Trade.Common.Parameters.Definitions.UseCurrentDateInDocs.Id, Value = Convert.ToString(_useCurrentDateInDocs.IsChecked) });
            }

            // The outer test skips the begin date entirely when the picker is empty and no begin
            // date is stored, so a blank-to-blank state produces no request.
            if (_dateBegin.EditValue is not null || !string.IsNullOrWhiteSpace(_paramsBySelectedUser[Trade.Common.Parameters.Definitions.DateBegin.Id]))
            {
                // Given the outer test, this adds a request when exactly one side is empty or when
                // both are present and the picked date differs from the stored string parsed by
                // YYYYMMDDToDateOnly. For example, a blank stored value with a picked date adds a
                // request, and so does clearing a date that was stored.
                if (_dateBegin.EditValue is null || string.IsNullOrWhiteSpace(_paramsBySelectedUser[Trade.Common.Parameters.Definitions.DateBegin.Id]) || _dateBegin.EditValue != _paramsBySelectedUser[Trade.Common.Parameters.Definitions.DateBegin.Id].YYYYMMDDToDateOnly())
                {
                    // IsDefault is true when the picked date equals the general value that
                    // ParametersService returns for the same Id, parsed the same way as the user's
                    // stored value.
                    _editedParameters.Add(new ParameterStoreRequestModel { Id = Trade.Common.Parameters.Definitions.DateBegin.Id, Value = Convertor.ConvertDateOnlyToString(_dateBegin.EditValue), IsDefault = _dateBegin.EditValue == ParametersService.GetGeneralValue(Trade.Common.Parameters.Definitions.DateBegin.Id).YYYYMMDDToDateOnly() });
                }
            }

            // The end date follows the same empty and compare rules as the begin date, using its
            // own stored and general values.
            if (_dateEnd.EditValue is not null || !string.IsNullOrWhiteSpace(_paramsBySelectedUser[Trade.Common.Parameters.Definitions.DateEnd.Id]))
            {
                if (_dateEnd.EditValue is null || string.IsNullOrWhiteSpace(_paramsBySelectedUser[Trade.Common.Parameters.Definitions.DateEnd.Id]) || _dateEnd.EditValue != _paramsBySelectedUser[Trade.Common.Parameters.Definitions.DateEnd.Id].YYYYMMDDToDateOnly())
                {
                    _editedParameters.Add(new ParameterStoreRequestModel { Id = Trade.Common.Parameters.Definitions.DateEnd.Id, Value = Convertor.ConvertDateOnlyToString(_dateEnd.EditValue), IsDefault = _dateEnd.EditValue == ParametersService.GetGeneralValue(Trade.Common.Parameters.Definitions.DateEnd.Id).YYYYMMDDToDateOnly() });
                }
            }

            // Rights rows are matched by position, not by key. Row 0 is AllowChangeSalePrices, row
            // 14 is AllowOpFromHistoryPanel, and row 15 is DenyAccessToOtherOwnerDocs for
            // non-admin users. The grid must list the rights in exactly this order, since
            // inserting or reordering a row shifts every later mapping.
            var index = 0;

            // Each row's boolean ParamValue is compared with the stored string read through CBool.
            // On a mismatch, the row value is stored as its bool text under the matching trade
            // Definitions Id.
            if (_userRightsRows[index].ParamValue != _paramsBySelectedUser[AllowChangeSalePrices.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Trade.Common.Parameters.Definitions.AllowChangeSalePrices.Id, Value = Convert.ToString(_userRightsRows[index].ParamValue) });
            }
            index++;
            if (_userRightsRows[index].ParamValue != _paramsBySelectedUser[AllowChangeDiscountPrice.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Trade.Common.Parameters.Definitions.AllowChangeDiscountPrice.Id, Value = Convert.ToString(_userRightsRows[index].ParamValue) });
            }
            index++;
            if (_userRightsRows[index].ParamValue != _paramsBySelectedUser[AllowChangePriceType.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Trade.Common.Parameters.Definitions.AllowChangePriceType.Id, Value = Convert.ToString(_userRightsRows[index].ParamValue) });
            }
            index++;
            if (_userRightsRows[index].ParamValue != _paramsBySelectedUser[AllowChangeDiscountPriceType.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Trade.Common.Parameters.Definitions.AllowChangeDiscountPriceType.Id, Value = Convert.ToString(_userRightsRows[index].ParamValue) });
            }
            index++;
            if (_userRightsRows[index].ParamValue != _paramsBySelectedUser[CalcDiscountAuto.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Trade.Common.Parameters.Definitions.CalcDiscountAuto.Id, Value = Convert.ToString(_userRightsRows[index].ParamValue) });
            }
            index++;
            if (_userRightsRows[index].ParamValue != _paramsBySelectedUser[AlwaysCalcDiscountAuto.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Trade.Common.Parameters.Definitions.AlwaysCalcDiscountAuto.Id, Value = Convert.ToString(_userRightsRows[index].ParamValue) });
            }
            index++;

            if (_userRightsRows[index].ParamValue != _paramsBySelectedUser[ShowMTInclInPrList.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Trade.Common.Parameters.Definitions.ShowMTInclInPrList.Id, Value = Convert.ToString(_userRightsRows[index].ParamValue) });
            }
            index++;

            if (_userRightsRows[index].ParamValue != _paramsBySelectedUser[ShowGoodsCostInReportsAndDocs.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Trade.Common.Parameters.Definitions.ShowGoodsCostInReportsAndDocs.Id, Value = Convert.ToString(_userRightsRows[index].ParamValue) });
            }
            index++;

            if (_userRightsRows[index].ParamValue != _paramsBySelectedUser[AllowExceedDebtLimit.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Trade.Common.Parameters.Definitions.AllowExceedDebtLimit.Id, Value = Convert.ToString(_userRightsRows[index].ParamValue) });
            }
            index++;

            // This key, like AllowOpFromHistoryPanel below, comes from the common Definitions,
            // both for the lookup and for the saved Id. The other rights rows here are saved under
            // trade Definitions ids.
            if (_userRightsRows[index].ParamValue != _paramsBySelectedUser[SME.Common.Parameters.Definitions.AllowEditCodeOfDirectories.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = SME.Common.Parameters.Definitions.AllowEditCodeOfDirectories.Id, Value = Convert.ToString(_userRightsRows[index].ParamValue) });
            }
            index++;

            if (_userRightsRows[index].ParamValue != _paramsBySelectedUser[AllowUse100PercentSale.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Trade.Common.Parameters.Definitions.AllowUse100PercentSale.Id, Value = Convert.ToString(_userRightsRows[index].ParamValue) });
            }
            index++;

            if (_userRightsRows[index].ParamValue != _paramsBySelectedUser[AllowPurchaseWith0PriceOr100Percent.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Trade.Common.Parameters.Definitions.AllowPurchaseWith0PriceOr100Percent.Id, Value = Convert.ToString(_userRightsRows[index].ParamValue) });
            }
            index++;

            if (_userRightsRows[index].ParamValue != _paramsBySelectedUser[Trade.Common.Parameters.Definitions.AddMaterialToPartnersMT.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Trade.Common.Parameters.Definitions.AddMaterialToPartnersMT.Id, Value = Convert.ToString(_userRightsRows[index].ParamValue) });
            }
            index++;

            if (_userRightsRows[index].ParamValue != _paramsBySelectedUser[AllowGroupDelete.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Trade.Common.Parameters.Definitions.AllowGroupDelete.Id, Value = Convert.ToString(_userRightsRows[index].ParamValue) });
            }
            index++;

            // No index++ follows this row, so for admins the walk ends at row 14; the extra step
            // happens only inside the non-admin branch.
            if (_userRightsRows[index].ParamValue != _paramsBySelectedUser[SME.Common.Parameters.Definitions.AllowOpFromHistoryPanel.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = SME.Common.Parameters.Definitions.AllowOpFromHistoryPanel.Id, Value = Convert.ToString(_userRightsRows[index].ParamValue) });
            }

            // Non-admin users get one more rights row, DenyAccessToOtherOwnerDocs at index 15. For
            // admins that row is neither read nor saved, so an admin's grid only needs 15 rows,
            // while other users need 16.
            if (!_isAdmin)
            {
                index++;

                if (_userRightsRows[index].ParamValue != _paramsBySelectedUser[DenyAccessToOtherOwnerDocs.Id].CBool())
                {
                    _editedParameters.Add(new ParameterStoreRequestModel { Id = Trade.Common.Parameters.Definitions.DenyAccessToOtherOwnerDocs.Id, Value = Convert.ToString(_userRightsRows[index].ParamValue) });
                }
            }
        }

        /// <summary>
        /// Appends change requests for bill settings. Check boxes are compared as booleans through
        /// CBool, and lookup editors are compared by their Code string against the stored value.
        /// </summary>
        private void FillMTBillUserRights()
        {
            if (Convert.ToBoolean(_mtBillSimpleMode.IsChecked) != _paramsBySelectedUser[Trade.Common.Parameters.Definitions.MTBillSimpleMode.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Trade.Common.Parameters.Definitions.MTBillSimpleMode.Id, Value = Convert.ToString(_mtBillSimpleMode.IsChecked) });
            }

            if (Convert.ToBoolean(_mtBillAllowDifferentStorages.IsChecked) != _paramsBySelectedUser[Trade.Common.Parameters.Definitions.MTBillAllowDifferentStorages.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Trade.Common.Parameters.Definitions.MTBillAllowDifferentStorages.Id, Value = Convert.ToString(_mtBillAllowDifferentStorages.IsChecked) });
            }

            if (Convert.ToBoolean(_showPoleDisplay.IsChecked) != _paramsBySelectedUser[Trade.Common.Parameters.Definitions.ShowPoleDisplay.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Trade.Common.Parameters.Definitions.ShowPoleDisplay.Id, Value = Convert.ToString(_showPoleDisplay.IsChecked) });
            }

            // Codes are compared as plain ordinal strings, so any difference, including letter
            // case, adds a request carrying the new Code as it is.
            if (_mtCheckPriceType.Code != _paramsBySelectedUser[DefaultMTCheckPriceType.Id])
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Trade.Common.Parameters.Definitions.DefaultMTCheckPriceType.Id, Value = _mtCheckPriceType.Code });
            }

            if (_mtCheckDiscountPriceType.Code != _paramsBySelectedUser[DefaultMTCheckDiscountPriceType.Id])
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Trade.Common.Parameters.Definitions.DefaultMTCheckDiscountPriceType.Id, Value = _mtCheckDiscountPriceType.Code });
            }

            if (Convert.ToBoolean(_allowChangeMTBillGoodRow.IsChecked) != _paramsBySelectedUser[Trade.Common.Parameters.Definitions.AllowChangeMTBillGoodRow.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Trade.Common.Parameters.Definitions.AllowChangeMTBillGoodRow.Id, Value = Convert.ToString(_allowChangeMTBillGoodRow.IsChecked) });
            }

            if (Convert.ToBoolean(_mtBillRecordAllEntries.IsChecked) != _paramsBySelectedUser[Trade.Common.Parameters.Definitions.MTBillRecordAllEntries.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Trade.Common.Parameters.Definitions.MTBillRecordAllEntries.Id, Value = Convert.ToString(_mtBillRecordAllEntries.IsChecked) });
            }

            if (Convert.ToBoolean(_allowToAddNewBuyerWithNotRegisteredBuyerCard.IsChecked) != _paramsBySelectedUser[Trade.Common.Parameters.Definitions.AllowToAddNewBuyerWithNotRegisteredBuyerCard.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Trade.Common.Parameters.Definitions.AllowToAddNewBuyerWithNotRegisteredBuyerCard.Id, Value = Convert.ToString(_allowToAddNewBuyerWithNotRegisteredBuyerCard.IsChecked) });
            }

            // The two marking options are compared only when the selected user's stored UseMarking
            // value is true. Otherwise edits to those boxes are not recorded, whatever their
            // state.
            if (_paramsBySelectedUser[Trade.Common.Parameters.Definitions.UseMarking.Id].CBool())
            {
                if (Convert.ToBoolean(_openMarkingWindowImmediatly.IsChecked) != _paramsBySelectedUser[Trade.Common.Parameters.Definitions.OpenMarkingWindowImmediatly.Id].CBool())
                {
                    _editedParameters.Add(new ParameterStoreRequestModel { Id = Trade.Common.Parameters.Definitions.OpenMarkingWindowImmediatly.Id, Value = Convert.ToString(_openMarkingWindowImmediatly.IsChecked) });
                }

                if (Convert.ToBoolean(_checkMarkingAndBarCode.IsChecked) != _paramsBySelectedUser[Trade.Common.Parameters.Definitions.CheckMarkingAndBarCode.Id].CBool())
                {
                    _editedParameters.Add(new ParameterStoreRequestModel { Id = Trade.Common.Parameters.Definitions.CheckMarkingAndBarCode.Id, Value = Convert.ToString(_checkMarkingAndBarCode.IsChecked) });
                }
            }

            // The rounding degree is stored as the editor's Code string, the same way as the
            // price-type lookups above, without parsing here.
            if (_mtBillRoundDegree.Code != _paramsBySelectedUser[Trade.Common.Parameters.Definitions.MTBillRoundDegree.Id])
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Trade.Common.Parameters.Definitions.MTBillRoundDegree.Id, Value = _mtBillRoundDegree.Code });
            }

            if (Convert.ToBoolean(_mtBillSummRoundUp.IsChecked) != _paramsBySelectedUser[Trade.Common.Parameters.Definitions.MTBillSummRoundUp.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Trade.Common.Parameters.Definitions.MTBillSummRoundUp.Id, Value = Convert.ToString(_mtBillSummRoundUp.IsChecked) });
            }

            // These Fill calls run after the round-up flag and before ShowASInfoInMTBill, so their
            // requests land in _editedParameters at that point in the sequence.
            FillMTCheckPrintOptions();
            FillECRCheckOptions();
            FillBillFields();
            FillBillColumns();
            FillBillHotKeys();
            FillInfoPanelRights();

            if (Convert.ToBoolean(_showASInfoInMTBill.IsChecked) != _paramsBySelectedUser[Trade.Common.Parameters.Definitions.ShowASInfoInMTBill.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Trade.Common.Parameters.Definitions.ShowASInfoInMTBill.Id, Value = Convert.ToString(_showASInfoInMTBill.IsChecked) });
            }
        }

        /// <summary>
        /// Appends requests for the print-after-check flag and the sale and return check templates.
        /// The return template editor is saved under RetCheckTemplate, and templates are compared
        /// and stored by their Code string.
        /// </summary>
        private void FillMTCheckPrintOptions()
        {
            if (Convert.ToBoolean(_printMTCheckAndNew.IsChecked) != _paramsBySelectedUser[Trade.Common.Parameters.Definitions.PrintMTCheckAndNew.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Trade.Common.Parameters.Definitions.PrintMTCheckAndNew.Id, Value = Convert.ToString(_printMTCheckAndNew.IsChecked) });
            }

            if (_mtCheckTemplate.Code != _paramsBySelectedUser[Trade.Common.Parameters.Definitions.MTCheckTemplate.Id])
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Trade.Common.Parameters.Definitions.MTCheckTemplate.Id, Value = _mtCheckTemplate.Code });
            }

            if (_mtRetCheckTemplate.Code != _paramsBySelectedUser[Trade.Common.Parameters.Definitions.RetCheckTemplate.Id])
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Trade.Common.Parameters.Definitions.RetCheckTemplate.Id, Value = _mtRetCheckTemplate.Code });
            }
        }

        #endregion Методы
    }
}
