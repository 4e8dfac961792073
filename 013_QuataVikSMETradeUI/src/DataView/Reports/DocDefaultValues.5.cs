/*
 * Collects the hot-key and show-button settings a user changed in the bill operations grid, so
 * they can be saved as parameter edits. Each grid row is matched to one or two parameters by its
 * position alone. The row index moves through a fixed sequence, and some rows are skipped when
 * bonus, substitute-item or marking features are off. For each row, the grid value is compared
 * with the value stored for the selected user, and only differing values are added to
 * _editedParameters as strings. The grid must have been filled with the same order and the same
 * feature flags, or rows will be paired with the wrong parameters.
 */
using System;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Common.Parameters;
using ParameterDefinitions = QuataVik.SME.Trade.Common.Parameters.Definitions;

namespace QuataVik.SME.Trade.UI.DataView.Reports;

public partial class DocDefaultValues : DialogWindow
{
    /// <summary>
    /// Walks _mtBillOperAdjustmentsRows with a running index and pairs each position with a fixed
    /// hot-key parameter and, for some rows, a show-button parameter. No parameter ID is stored on
    /// a row, so the sequence of increments below is the only link between a grid row and its
    /// parameter. Entries are only appended and _editedParameters is never cleared here, so earlier
    /// entries stay in the list. With every optional feature off the sequence reaches index 26 (27
    /// rows); with all three on it reaches index 31 (32 rows).
    /// </summary>
    private void FillBillHotKeys()
    {
        // Index 0 is the first row. Each later row is reached by an explicit increment, so
        // inserting or removing a row in the grid means adding or removing one increment at the
        // matching place here.
        var i = 0;
        // The hot key is compared with the stored value as it is, with no conversion, and
        // Convert.ToString turns the grid value into the text that is saved. The null-forgiving
        // operators only silence nullable warnings and do nothing at run time.
        if (_mtBillOperAdjustmentsRows[i].HotKey != _paramsBySelectedUser[ParameterDefinitions.MTBillInputValueHotKey!.Id])
            _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillInputValueHotKey!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].HotKey)! });
        // Rows 1 to 6 store only a hot key, so each of them takes a single comparison before the
        // index moves on.
        i++;
        if (_mtBillOperAdjustmentsRows[i].HotKey != _paramsBySelectedUser[ParameterDefinitions.MTBillSummaCashHotKey!.Id])
            _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillSummaCashHotKey!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].HotKey)! });
        i++;
        if (_mtBillOperAdjustmentsRows[i].HotKey != _paramsBySelectedUser[ParameterDefinitions.MTBillBarCodeEnterHotKey!.Id])
            _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillBarCodeEnterHotKey!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].HotKey)! });
        i++;
        if (_mtBillOperAdjustmentsRows[i].HotKey != _paramsBySelectedUser[ParameterDefinitions.MTBillCodeEnterHotKey!.Id])
            _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillCodeEnterHotKey!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].HotKey)! });
        i++;
        if (_mtBillOperAdjustmentsRows[i].HotKey != _paramsBySelectedUser[ParameterDefinitions.MTBillMTListLikeNameHotKey!.Id])
            _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillMTListLikeNameHotKey!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].HotKey)! });
        i++;
        if (_mtBillOperAdjustmentsRows[i].HotKey != _paramsBySelectedUser[ParameterDefinitions.MTBillQtyEnterHotKey!.Id])
            _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillQtyEnterHotKey!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].HotKey)! });
        i++;
        if (_mtBillOperAdjustmentsRows[i].HotKey != _paramsBySelectedUser[ParameterDefinitions.MTBillSalePriceHotKey!.Id])
            _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillSalePriceHotKey!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].HotKey)! });
        i++;
        // From this row on, some rows also carry a ShowButton flag that is stored as its own
        // parameter, and both values are read from the same row before the index advances.
        if (_mtBillOperAdjustmentsRows[i].HotKey != _paramsBySelectedUser[ParameterDefinitions.MTBillUsePrePaymentHotKey!.Id])
            _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillUsePrePaymentHotKey!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].HotKey)! });
        // The stored parameter is text-like and goes through CBool before it is compared with the
        // boolean flag. The saved value is Convert.ToString of a bool, which gives "True" or
        // "False".
        if (_mtBillOperAdjustmentsRows[i].ShowButton != _paramsBySelectedUser[ParameterDefinitions.MTBillUsePrePaymentShowButton!.Id].CBool())
            _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillUsePrePaymentShowButton!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].ShowButton)! });
        i++;
        if (_mtBillOperAdjustmentsRows[i].HotKey != _paramsBySelectedUser[ParameterDefinitions.MTBillPlCardPaymentHotKey!.Id])
            _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillPlCardPaymentHotKey!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].HotKey)! });
        if (_mtBillOperAdjustmentsRows[i].ShowButton != _paramsBySelectedUser[ParameterDefinitions.MTBillPlCardPaymentShowButton!.Id].CBool())
            _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillPlCardPaymentShowButton!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].ShowButton)! });
        i++;
        if (_mtBillOperAdjustmentsRows[i].HotKey != _paramsBySelectedUser[ParameterDefinitions.MTBillCreditHotKey!.Id])
            _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillCreditHotKey!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].HotKey)! });
        if (_mtBillOperAdjustmentsRows[i].ShowButton != _paramsBySelectedUser[ParameterDefinitions.MTBillCreditShowButton!.Id].CBool())
            _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillCreditShowButton!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].ShowButton)! });

        // The bonus row exists in the grid only when UseBonus is on for the selected user. The
        // flag is read from the stored parameters, not from the edited grid, so it has to match
        // the state used when the grid was built. With bonus on, the use-bonus row is index 10 and
        // the ECR-check row below is index 11; with bonus off, the ECR-check row is index 10.
        if (_paramsBySelectedUser[ParameterDefinitions.UseBonus!.Id].CBool())
        {
            i++;
            if (_mtBillOperAdjustmentsRows[i].HotKey != _paramsBySelectedUser[ParameterDefinitions.MTBillUseBonusHotKey!.Id])
                _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillUseBonusHotKey!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].HotKey)! });
        }

        // This increment runs whatever the bonus setting is, because the ECR-check row is always
        // present.
        i++;
        if (_mtBillOperAdjustmentsRows[i].HotKey != _paramsBySelectedUser[ParameterDefinitions.MTBillPrintECRCheckHotKey!.Id])
            _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillPrintECRCheckHotKey!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].HotKey)! });
        if (_mtBillOperAdjustmentsRows[i].ShowButton != _paramsBySelectedUser[ParameterDefinitions.MTBillPrintECRCheckShowButton!.Id].CBool())
            _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillPrintECRCheckShowButton!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].ShowButton)! });
        i++;
        if (_mtBillOperAdjustmentsRows[i].HotKey != _paramsBySelectedUser[ParameterDefinitions.MTBillPrintBillHotKey!.Id])
            _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillPrintBillHotKey!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].HotKey)! });
        if (_mtBillOperAdjustmentsRows[i].ShowButton != _paramsBySelectedUser[ParameterDefinitions.MTBillPrintBillShowButton!.Id].CBool())
            _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillPrintBillShowButton!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].ShowButton)! });
        i++;
        // The weight row stores only a hot key, with no show-button flag.
        if (_mtBillOperAdjustmentsRows[i].HotKey != _paramsBySelectedUser[ParameterDefinitions.MTBillWeightHotKey!.Id])
            _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillWeightHotKey!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].HotKey)! });
        i++;
        if (_mtBillOperAdjustmentsRows[i].HotKey != _paramsBySelectedUser[ParameterDefinitions.MTBillComplectHotKey!.Id])
            _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillComplectHotKey!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].HotKey)! });
        if (_mtBillOperAdjustmentsRows[i].ShowButton != _paramsBySelectedUser[ParameterDefinitions.MTBillComplectShowButton!.Id].CBool())
            _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillComplectShowButton!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].ShowButton)! });
        i++;
        if (_mtBillOperAdjustmentsRows[i].HotKey != _paramsBySelectedUser[ParameterDefinitions.MTBillDiscountHotKey!.Id])
            _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillDiscountHotKey!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].HotKey)! });

        // The second bonus-dependent row sits between discount and prices. It moves every later
        // row down by one when UseBonus is on. With bonus on, discount is index 15, calc-bonus is
        // 16 and prices is 17; with bonus off, prices is index 15.
        if (_paramsBySelectedUser[ParameterDefinitions.UseBonus!.Id].CBool())
        {
            i++;
            if (_mtBillOperAdjustmentsRows[i].HotKey != _paramsBySelectedUser[ParameterDefinitions.MTBillCalcBonusHotKey!.Id])
                _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillCalcBonusHotKey!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].HotKey)! });
        }

        i++;
        if (_mtBillOperAdjustmentsRows[i].HotKey != _paramsBySelectedUser[ParameterDefinitions.MTBillPricesHotKey!.Id])
            _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillPricesHotKey!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].HotKey)! });
        if (_mtBillOperAdjustmentsRows[i].ShowButton != _paramsBySelectedUser[ParameterDefinitions.MTBillPricesShowButton!.Id].CBool())
            _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillPricesShowButton!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].ShowButton)! });

        // The grid-focus row has no show-button flag, so only its hot key is compared.
        i++;
        if (_mtBillOperAdjustmentsRows[i].HotKey != _paramsBySelectedUser[ParameterDefinitions.MTBillSetFocusOnGridHotKey!.Id])
            _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillSetFocusOnGridHotKey!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].HotKey)! });

        i++;
        if (_mtBillOperAdjustmentsRows[i].HotKey != _paramsBySelectedUser[ParameterDefinitions.MTBillFilteredSearchHotKey!.Id])
            _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillFilteredSearchHotKey!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].HotKey)! });
        if (_mtBillOperAdjustmentsRows[i].ShowButton != _paramsBySelectedUser[ParameterDefinitions.MTBillFilteredSearchShowButton!.Id].CBool())
            _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillFilteredSearchShowButton!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].ShowButton)! });
        i++;
        if (_mtBillOperAdjustmentsRows[i].HotKey != _paramsBySelectedUser[ParameterDefinitions.MTBillFavoritesHotKey!.Id])
            _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillFavoritesHotKey!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].HotKey)! });
        if (_mtBillOperAdjustmentsRows[i].ShowButton != _paramsBySelectedUser[ParameterDefinitions.MTBillFavoritesShowButton!.Id].CBool())
            _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillFavoritesShowButton!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].ShowButton)! });
        i++;
        // The erase-payments row is index 19 with bonus off or 21 with bonus on, and it takes only
        // a hot key.
        if (_mtBillOperAdjustmentsRows[i].HotKey != _paramsBySelectedUser[ParameterDefinitions.MTBillErasePaymentsHotKey!.Id])
            _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillErasePaymentsHotKey!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].HotKey)! });

        // The third bonus-dependent row comes right after erase payments. Because all three bonus
        // checks read the same stored flag, either all three rows are counted or none are, which
        // keeps the offset at 0 or 3.
        if (_paramsBySelectedUser[ParameterDefinitions.UseBonus!.Id].CBool())
        {
            i++;
            if (_mtBillOperAdjustmentsRows[i].HotKey != _paramsBySelectedUser[ParameterDefinitions.MTBillAddToBonusHotKey!.Id])
                _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillAddToBonusHotKey!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].HotKey)! });
        }

        i++;
        // The next group of rows is saved under POS-prefixed parameters rather than MTBill ones,
        // but it keeps the same index sequence and the same pattern of two values per row.
        if (_mtBillOperAdjustmentsRows[i].HotKey != _paramsBySelectedUser[ParameterDefinitions.POSContinueHotKey!.Id])
            _editedParameters.Add(new() { Id = ParameterDefinitions.POSContinueHotKey!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].HotKey)! });
        if (_mtBillOperAdjustmentsRows[i].ShowButton != _paramsBySelectedUser[ParameterDefinitions.POSContinueShowButton!.Id].CBool())
            _editedParameters.Add(new() { Id = ParameterDefinitions.POSContinueShowButton!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].ShowButton)! });
        i++;
        if (_mtBillOperAdjustmentsRows[i].HotKey != _paramsBySelectedUser[ParameterDefinitions.POSDeferSaleHotKey!.Id])
            _editedParameters.Add(new() { Id = ParameterDefinitions.POSDeferSaleHotKey!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].HotKey)! });
        if (_mtBillOperAdjustmentsRows[i].ShowButton != _paramsBySelectedUser[ParameterDefinitions.POSDeferSaleShowButton!.Id].CBool())
            _editedParameters.Add(new() { Id = ParameterDefinitions.POSDeferSaleShowButton!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].ShowButton)! });
        i++;
        if (_mtBillOperAdjustmentsRows[i].HotKey != _paramsBySelectedUser[ParameterDefinitions.POSPartnerCardHotKey!.Id])
            _editedParameters.Add(new() { Id = ParameterDefinitions.POSPartnerCardHotKey!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].HotKey)! });
        if (_mtBillOperAdjustmentsRows[i].ShowButton != _paramsBySelectedUser[ParameterDefinitions.POSPartnerCardShowButton!.Id].CBool())
            _editedParameters.Add(new() { Id = ParameterDefinitions.POSPartnerCardShowButton!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].ShowButton)! });
        i++;
        if (_mtBillOperAdjustmentsRows[i].HotKey != _paramsBySelectedUser[ParameterDefinitions.POSReturnHotKey!.Id])
            _editedParameters.Add(new() { Id = ParameterDefinitions.POSReturnHotKey!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].HotKey)! });
        // The hot key of this row is saved under POSReturnHotKey, while its show-button flag is
        // saved under MTBillReturnBillShowButton. Both are still taken from the same grid row.
        if (_mtBillOperAdjustmentsRows[i].ShowButton != _paramsBySelectedUser[ParameterDefinitions.MTBillReturnBillShowButton!.Id].CBool())
            _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillReturnBillShowButton!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].ShowButton)! });
        i++;
        if (_mtBillOperAdjustmentsRows[i].HotKey != _paramsBySelectedUser[ParameterDefinitions.ActualQuantitiesCheckHotKey!.Id])
            _editedParameters.Add(new() { Id = ParameterDefinitions.ActualQuantitiesCheckHotKey!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].HotKey)! });
        if (_mtBillOperAdjustmentsRows[i].ShowButton != _paramsBySelectedUser[ParameterDefinitions.ActualQuantitiesCheckShowButton!.Id].CBool())
            _editedParameters.Add(new() { Id = ParameterDefinitions.ActualQuantitiesCheckShowButton!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].ShowButton)! });
        // The substitute-items row depends on EnableSubstituteItems in the stored parameters, and
        // its increment sits inside the block. When the feature is off, the QR row takes the index
        // this row would have used. With bonus off and substitutes on, actual quantities is index
        // 24, substitute items is 25 and QR is 26.
        if (_paramsBySelectedUser[ParameterDefinitions.EnableSubstituteItems!.Id].CBool())
        {
            i++;
            if (_mtBillOperAdjustmentsRows[i].HotKey != _paramsBySelectedUser[ParameterDefinitions.MTBillSubstituteItemsHotKey!.Id])
                _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillSubstituteItemsHotKey!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].HotKey)! });
            if (_mtBillOperAdjustmentsRows[i].ShowButton != _paramsBySelectedUser[ParameterDefinitions.MTBillSubstituteItemsShowButton!.Id].CBool())
                _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillSubstituteItemsShowButton!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].ShowButton)! });
        }

        // The QR row is always present. Its index is 25 plus one for the substitute row and three
        // for the bonus rows when those are on.
        i++;
        if (_mtBillOperAdjustmentsRows[i].HotKey != _paramsBySelectedUser[ParameterDefinitions.MTBillQRHotKey!.Id])
            _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillQRHotKey!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].HotKey)! });
        if (_mtBillOperAdjustmentsRows[i].ShowButton != _paramsBySelectedUser[ParameterDefinitions.MTBillQRShowButton!.Id].CBool())
            _editedParameters.Add(new() { Id = ParameterDefinitions.MTBillQRShowButton!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].ShowButton)! });
        i++;
        // This row stores only a hot key. It is the last row when marking is off, at index 26 with
        // every feature off or 30 with bonus and substitutes on.
        if (_mtBillOperAdjustmentsRows[i].HotKey != _paramsBySelectedUser[ParameterDefinitions.UnitCodeSwitchHotKey!.Id])
            _editedParameters.Add(new() { Id = ParameterDefinitions.UnitCodeSwitchHotKey!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].HotKey)! });

        // The marking row depends on the parameters service rather than on _paramsBySelectedUser,
        // unlike the other optional rows. The service must be set before this method runs, and the
        // grid must have been built with the same result from UseMarking().
        if (Settings.ParametersService!.UseMarking())
        {
            i++;
            // As the last row in the sequence, it sets the highest index this method reads. With
            // every optional feature on that is 31, so the grid needs 32 rows.
            if (_mtBillOperAdjustmentsRows[i].HotKey != _paramsBySelectedUser[ParameterDefinitions.EMarkReceiptHotKey!.Id])
                _editedParameters.Add(new() { Id = ParameterDefinitions.EMarkReceiptHotKey!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].HotKey)! });
            if (_mtBillOperAdjustmentsRows[i].ShowButton != _paramsBySelectedUser[ParameterDefinitions.EMarkReceiptShowButton!.Id].CBool())
                _editedParameters.Add(new() { Id = ParameterDefinitions.EMarkReceiptShowButton!.Id, Value = Convert.ToString(_mtBillOperAdjustmentsRows[i].ShowButton)! });
        }
    }
}
