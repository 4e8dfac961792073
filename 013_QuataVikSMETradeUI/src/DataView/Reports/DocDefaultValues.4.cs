/*
 * Collects the settings changed in the default-values dialog into a list of store requests. Each
 * of the three methods reads the current state of dialog controls or grid rows and compares it
 * with the value held for the selected user in _paramsBySelectedUser. Only when the two differ
 * does it append a ParameterStoreRequestModel, carrying the parameter Id and the new value as
 * text, to the shared _editedParameters list. Boolean settings are compared after the stored value
 * is converted with CBool, while code-valued settings compare the control's Code with the stored
 * value directly. The grid-based methods rely on fixed row positions, so a row's meaning comes
 * from its index rather than from anything in the row.
 */
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Parameter;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Common.Parameters;
using System;

namespace QuataVik.SME.Trade.UI.DataView.Reports;

public partial class DocDefaultValues : DialogWindow
{
    /// <summary>
    /// Handles the check-printing options: nine check boxes and four code selectors. Each is
    /// compared against the selected user's stored value, and a request is added only for those
    /// that differ, so an untouched dialog adds nothing. Requests are appended in the order the
    /// checks appear here.
    /// </summary>
    private void FillECRCheckOptions()
    {
        // Convert.ToBoolean on the check state treats a null value as false, so an unset box is
        // compared as unchecked against the stored value run through CBool.
        if (Convert.ToBoolean(_ecrCheckOnCheckPrinter.IsChecked) !=
            _paramsBySelectedUser[(Definitions.PrintECRCheckOnCheckPrinter.Id)].CBool())
        {
            // The value is saved as the check state's text, for example "True" or "False" for a
            // set box. Example: the box is checked and the stored value gives false through CBool,
            // so the comparison is true and a request with Value "True" is added.
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.PrintECRCheckOnCheckPrinter.Id,
                Value = _ecrCheckOnCheckPrinter.IsChecked.ToString()
            });
        }

        // Same pattern as the previous option; each option is independent, so one changed box
        // never causes another to be saved.
        if (Convert.ToBoolean(_printECRCheckAndNew.IsChecked) !=
            _paramsBySelectedUser[(Definitions.PrintECRCheckAndNew.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.PrintECRCheckAndNew.Id,
                Value = _printECRCheckAndNew.IsChecked.ToString()
            });
        }

        // Credit-as-cash and credit-as-partial are kept as two separate parameters and saved
        // independently. Nothing here stops both from being set at once.
        if (Convert.ToBoolean(_ecrCheckPrintCreditAsCash.IsChecked) !=
            _paramsBySelectedUser[(Definitions.ECRCheckPrintCreditAsCash.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.ECRCheckPrintCreditAsCash.Id,
                Value = _ecrCheckPrintCreditAsCash.IsChecked.ToString()
            });
        }

        // Saved only when this box's state differs from the stored flag for the partial-credit
        // option.
        if (Convert.ToBoolean(_ecrCheckPrintCreditAsPartial.IsChecked) !=
            _paramsBySelectedUser[(Definitions.ECRCheckPrintCreditAsPartial.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.ECRCheckPrintCreditAsPartial.Id,
                Value = _ecrCheckPrintCreditAsPartial.IsChecked.ToString()
            });
        }

        // The bonus print type is stored as a code, not a flag, so the selector's Code is compared
        // with the stored value as is, without CBool, and written back unchanged as the Value.
        if (_ecrCheckPrintBonusAsCash.Code != _paramsBySelectedUser[(Definitions.ECRCheckPrintBonusType.Id)])
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.ECRCheckPrintBonusType.Id,
                Value = _ecrCheckPrintBonusAsCash.Code
            });
        }

        // The prepayment-check option follows the same boolean compare-and-add pattern as the
        // check boxes above.
        if (Convert.ToBoolean(_printPrepaymentCheckSeparately.IsChecked) !=
            _paramsBySelectedUser[(Definitions.PrintPrepaymentCheckSeparately.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.PrintPrepaymentCheckSeparately.Id,
                Value = _printPrepaymentCheckSeparately.IsChecked.ToString()
            });
        }

        // The discount check box and the discount type selector below are separate parameters;
        // changing only one of them produces only one request.
        if (Convert.ToBoolean(_ecrCheckPrintDiscount.IsChecked) !=
            _paramsBySelectedUser[(Definitions.PrintECRCheckDiscount.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.PrintECRCheckDiscount.Id,
                Value = _ecrCheckPrintDiscount.IsChecked.ToString()
            });
        }

        // Code comparison, like the bonus type: the request carries the selector's Code exactly as
        // selected.
        if (_ecrDiscountType.Code != _paramsBySelectedUser[(Definitions.ECRDiscountType.Id)])
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.ECRDiscountType.Id,
                Value = _ecrDiscountType.Code
            });
        }

        // The item code and item name selectors are each compared with their own stored parameter
        // and saved independently.
        if (_asECRCheckItemCode.Code != _paramsBySelectedUser[(Definitions.ASECRCheckItemCode.Id)])
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.ASECRCheckItemCode.Id,
                Value = _asECRCheckItemCode.Code
            });
        }

        // Same code comparison as the item code selector, for the item name parameter.
        if (_asECRCheckItemName.Code != _paramsBySelectedUser[(Definitions.ASECRCheckItemName.Id)])
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.ASECRCheckItemName.Id,
                Value = _asECRCheckItemName.Code
            });
        }


        // Last option in this method; its request, if any, is appended after all the others.
        if (Convert.ToBoolean(_allowChangeECRCheckNum.IsChecked) !=
            _paramsBySelectedUser[(Definitions.AllowChangeECRCheckNum.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.AllowChangeECRCheckNum.Id,
                Value = _allowChangeECRCheckNum.IsChecked.ToString()
            });
        }
    }

    /// <summary>
    /// Maps the bill-field grid back to parameters. Each row has a Show and an Edit flag, and most
    /// rows map to two parameters, one per flag. The mapping is purely positional, so the rows must
    /// be in this exact order and there must be at least eleven of them (indices 0 to 10), or
    /// indexing fails.
    /// </summary>
    private void FillBillFields()
    {
        // i walks the rows in order and is advanced once per row, never per flag, so both flags of
        // a row read the same index.
        var i = 0;
        // Row 0 holds the date field: Show maps to the show-date parameter and Edit to the
        // allow-change-date parameter.
        if (_mtBillFieldsRows[i].Show !=
            _paramsBySelectedUser[(Definitions.ShowDateInMTBill.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.ShowDateInMTBill.Id,
                Value = _mtBillFieldsRows[i].Show.ToString()
            });
        }

        // The Edit flag is saved separately from Show, so a row whose visibility is unchanged can
        // still produce an edit-permission request.
        if (_mtBillFieldsRows[i].Edit !=
            _paramsBySelectedUser[(Definitions.AllowChangeDateInBill.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.AllowChangeDateInBill.Id,
                Value = _mtBillFieldsRows[i].Edit.ToString()
            });
        }

        // Row 1 holds the document number field.
        i++;
        if (_mtBillFieldsRows[i].Show !=
            _paramsBySelectedUser[(Definitions.ShowDocNumInMTBill.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.ShowDocNumInMTBill.Id,
                Value = _mtBillFieldsRows[i].Show.ToString()
            });
        }

        if (_mtBillFieldsRows[i].Edit !=
            _paramsBySelectedUser[(Definitions.AllowChangeDocNumberInBill.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.AllowChangeDocNumberInBill.Id,
                Value = _mtBillFieldsRows[i].Edit.ToString()
            });
        }

        // Row 2 holds the discount field; rows 3, 4 and 5 follow for storage, cash and cashier
        // shift number.
        i++;
        if (_mtBillFieldsRows[i].Show !=
            _paramsBySelectedUser[(Definitions.ShowDiscountInMTBill.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.ShowDiscountInMTBill.Id,
                Value = _mtBillFieldsRows[i].Show.ToString()
            });
        }

        if (_mtBillFieldsRows[i].Edit !=
            _paramsBySelectedUser[(Definitions.AllowChangeDiscountInBill.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.AllowChangeDiscountInBill.Id,
                Value = _mtBillFieldsRows[i].Edit.ToString()
            });
        }

        i++;
        if (_mtBillFieldsRows[i].Show !=
            _paramsBySelectedUser[(Definitions.ShowStorageInMTBill.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.ShowStorageInMTBill.Id,
                Value = _mtBillFieldsRows[i].Show.ToString()
            });
        }

        if (_mtBillFieldsRows[i].Edit !=
            _paramsBySelectedUser[(Definitions.AllowChangeStorageInBill.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.AllowChangeStorageInBill.Id,
                Value = _mtBillFieldsRows[i].Edit.ToString()
            });
        }

        i++;
        if (_mtBillFieldsRows[i].Show !=
            _paramsBySelectedUser[(Definitions.ShowCashInMTBill.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.ShowCashInMTBill.Id,
                Value = _mtBillFieldsRows[i].Show.ToString()
            });
        }

        if (_mtBillFieldsRows[i].Edit !=
            _paramsBySelectedUser[(Definitions.AllowChangeCashInBill.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.AllowChangeCashInBill.Id,
                Value = _mtBillFieldsRows[i].Edit.ToString()
            });
        }

        i++;
        if (_mtBillFieldsRows[i].Show !=
            _paramsBySelectedUser[(Definitions.ShowCashierShiftNumInMTBill.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.ShowCashierShiftNumInMTBill.Id,
                Value = _mtBillFieldsRows[i].Show.ToString()
            });
        }

        if (_mtBillFieldsRows[i].Edit !=
            _paramsBySelectedUser[(Definitions.AllowChangeCashierShiftNumInMTBill.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.AllowChangeCashierShiftNumInMTBill.Id,
                Value = _mtBillFieldsRows[i].Edit.ToString()
            });
        }

        // Row 6 holds the buyer field, which maps only its Edit flag. Its Show value is never
        // compared or saved here.
        i++;
        // Even without a Show check, i must still be incremented past this row so the following
        // rows keep their positions.
        if (_mtBillFieldsRows[i].Edit !=
            _paramsBySelectedUser[(Definitions.AllowChangeBuyerInBill.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.AllowChangeBuyerInBill.Id,
                Value = _mtBillFieldsRows[i].Edit.ToString()
            });
        }

        // Row 7 holds the field whose parameters refer to printing the justifying expense check.
        i++;
        if (_mtBillFieldsRows[i].Show !=
            _paramsBySelectedUser[(Definitions.ShowPrintExpJustifyingCheckInMTBill.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.ShowPrintExpJustifyingCheckInMTBill.Id,
                Value = _mtBillFieldsRows[i].Show.ToString()
            });
        }

        if (_mtBillFieldsRows[i].Edit !=
            _paramsBySelectedUser[(Definitions.AllowChangePrintExpJustifyingCheckInMTBill.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.AllowChangePrintExpJustifyingCheckInMTBill.Id,
                Value = _mtBillFieldsRows[i].Edit.ToString()
            });
        }

        // Row 8 holds the sales consultant field; row 9 follows for the comment.
        i++;
        if (_mtBillFieldsRows[i].Show !=
            _paramsBySelectedUser[(Definitions.ShowSalesConsultantInMTBill.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.ShowSalesConsultantInMTBill.Id,
                Value = _mtBillFieldsRows[i].Show.ToString()
            });
        }

        if (_mtBillFieldsRows[i].Edit !=
            _paramsBySelectedUser[(Definitions.AllowChangeSaleConsultantInBill.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.AllowChangeSaleConsultantInBill.Id,
                Value = _mtBillFieldsRows[i].Edit.ToString()
            });
        }

        i++;
        if (_mtBillFieldsRows[i].Show !=
            _paramsBySelectedUser[(Definitions.ShowCommentInMTBill.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.ShowCommentInMTBill.Id,
                Value = _mtBillFieldsRows[i].Show.ToString()
            });
        }

        if (_mtBillFieldsRows[i].Edit !=
            _paramsBySelectedUser[(Definitions.AllowChangeCommentInMTBill.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.AllowChangeCommentInMTBill.Id,
                Value = _mtBillFieldsRows[i].Edit.ToString()
            });
        }

        // Row 10 holds the owner field and is the highest index read, which sets the eleven-row
        // minimum.
        i++;
        if (_mtBillFieldsRows[i].Show !=
            _paramsBySelectedUser[(Definitions.ShowOwnerInMTBill.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.ShowOwnerInMTBill.Id,
                Value = _mtBillFieldsRows[i].Show.ToString()
            });
        }

        // Final request of this method, added only when the owner row's edit permission differs
        // from the stored flag.
        if (_mtBillFieldsRows[i].Edit !=
            _paramsBySelectedUser[(Definitions.AllowChangeOwnerInMTBill.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.AllowChangeOwnerInMTBill.Id,
                Value = _mtBillFieldsRows[i].Edit.ToString()
            });
        }
    }

    /// <summary>
    /// Maps the bill column grid back to parameters. The auto-width check box is handled first,
    /// then one ParamValue flag per row. Rows are positional, indices 0 to 8, so the grid must hold
    /// at least nine rows in this order.
    /// </summary>
    private void FillBillColumns()
    {
        // The auto-width option comes from a check box, not the grid, so it uses the same
        // null-as-false Convert.ToBoolean comparison as the check-printing options.
        if (Convert.ToBoolean(_mtBillGridAutoWidth.IsChecked) !=
            _paramsBySelectedUser[(Definitions.MTBillGridAutoWidth.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.MTBillGridAutoWidth.Id,
                Value = _mtBillGridAutoWidth.IsChecked.ToString()
            });
        }

        // Unlike the bill fields, each column row carries a single ParamValue flag, so every
        // increment of i corresponds to exactly one parameter.
        var i = 0;
        // Row 0 is the unit code column; its ParamValue is compared with the stored flag and saved
        // as text when it differs.
        if (_mtBillColsRows[i].ParamValue !=
            _paramsBySelectedUser[(Definitions.ShowUnitCodeColInBill.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.ShowUnitCodeColInBill.Id,
                Value = _mtBillColsRows[i].ParamValue.ToString()
            });
        }

        i++;
        if (_mtBillColsRows[i].ParamValue !=
            _paramsBySelectedUser[(Definitions.ShowDiscountPercentColInBill.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.ShowDiscountPercentColInBill.Id,
                Value = _mtBillColsRows[i].ParamValue.ToString()
            });
        }

        i++;
        if (_mtBillColsRows[i].ParamValue !=
            _paramsBySelectedUser[(Definitions.ShowDiscountedPriceColInBill.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.ShowDiscountedPriceColInBill.Id,
                Value = _mtBillColsRows[i].ParamValue.ToString()
            });
        }
        // Row 3 is the discount sum column; rows 1 to 3 together cover the discount percent,
        // discounted price and discount sum columns.
        i++;
        if (_mtBillColsRows[i].ParamValue !=
            _paramsBySelectedUser[(Definitions.ShowDiscountSummColInBill.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.ShowDiscountSummColInBill.Id,
                Value = _mtBillColsRows[i].ParamValue.ToString()
            });
        }

        i++;
        if (_mtBillColsRows[i].ParamValue !=
            _paramsBySelectedUser[(Definitions.ShowVATColInBill.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.ShowVATColInBill.Id,
                Value = _mtBillColsRows[i].ParamValue.ToString()
            });
        }

        // Rows 5 and 6 are the accumulated and used bonus columns, each saved independently.
        i++;
        if (_mtBillColsRows[i].ParamValue !=
            _paramsBySelectedUser[(Definitions.ShowAccumulatedBonusColInBill.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.ShowAccumulatedBonusColInBill.Id,
                Value = _mtBillColsRows[i].ParamValue.ToString()
            });
        }

        i++;
        if (_mtBillColsRows[i].ParamValue !=
            _paramsBySelectedUser[(Definitions.ShowUsedBonusColInBill.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.ShowUsedBonusColInBill.Id,
                Value = _mtBillColsRows[i].ParamValue.ToString()
            });
        }

        i++;
        if (_mtBillColsRows[i].ParamValue !=
            _paramsBySelectedUser[(Definitions.ShowPartyColInBill.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.ShowPartyColInBill.Id,
                Value = _mtBillColsRows[i].ParamValue.ToString()
            });
        }
        // Row 8, the row description column, is the last index read and sets the nine-row minimum
        // for this grid.
        i++;
        if (_mtBillColsRows[i].ParamValue !=
            _paramsBySelectedUser[(Definitions.ShowRowDescrColInBill.Id)].CBool())
        {
            _editedParameters.Add(new ParameterStoreRequestModel
            {
                Id = Definitions.ShowRowDescrColInBill.Id,
                Value = _mtBillColsRows[i].ParamValue.ToString()
            });
        }
    }
}
