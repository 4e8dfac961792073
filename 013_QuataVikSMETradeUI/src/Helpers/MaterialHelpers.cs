/*
 * Helpers for goods. GetGoodRemains gives a good's stock in a chosen unit and uses a cache
 * dictionary owned by the caller. GenerateInnerBarcode builds an internal 13-digit barcode that
 * ends in an EAN-13 check digit.
 */
using static QuataVik.SME.Common.Constants.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows;
using static QuataVik.SME.Core.UI.Settings;

namespace QuataVik.SME.Trade.UI.Helpers;

public class MaterialHelpers
{
    /// <summary>
    /// Availability is fetched from the trade server when update is true or the (goodId, storage)
    /// key is missing, then stored in the caller's dictionary. It is divided by the unit
    /// coefficient, which is 1 when the unit is unknown, and rounded to 3 places: 10 with Coef 4
    /// gives 2.5. Errors are reported and give 0.
    /// </summary>
    public static decimal GetGoodRemains(bool update, int goodId, string unit, ref Dictionary<(int, string), decimal> availabilityByGoodId, string storage = "")
    {
        try
        {
            MaterialCacheRow.QntUnitRow qntUnit = TradeSettings.TradeCacheService.Material.GetQntUnit(goodId, unit);
            decimal unitRatio = qntUnit is null ? 1 : qntUnit.Coef;
            decimal result;
            if (update || !availabilityByGoodId.TryGetValue((goodId, storage), out var availability))
            {
                result = TradeSettings.CreateTradeClient().CommonServices.GetGoodAvailability(goodId, storage);
                availabilityByGoodId[(goodId, storage)] = result;
            }
            else
            {
                result = availability;
            }
            result /= unitRatio;
            result = result.RoundAs(3);
            return result;
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex, true);
            return 0;
        }
    }

    public static string GenerateInnerBarcode()
    {
        string barcode;
        short grossSum = 0;

        barcode = ParametersService.InternalBarcodePrefix() + ParametersService.InternalBarcodeNext();

        // The prefix and the next number together must be exactly 12 characters, so that the
        // result has 13.
        if (barcode.Length != 12)
            throw new ASException(string.Format(Trade.Common.Resources.ErrInternalBarcodeLength, 12));

        // Odd positions weigh 1 and even positions 3, as in EAN-13. For 400638133393 the sum is 89
        // and the check digit is (10 - 9) % 10 = 1, giving 4006381333931. The outer % 10 turns a
        // sum that ends in 0 into the digit 0.
        for (int i = 1; i <= barcode.Length; i++)
        {
            if (short.TryParse(barcode.AsSpan(i - 1, 1), out var number))
            {
                if (i % 2 == 0)
                    grossSum += (short)(number * 3);
                else
                    grossSum += number;
            }
            else
                throw new ASException(Trade.Common.Resources.ErrInternalBarcodeNumeric);
        }

        grossSum = (short)((10 - grossSum % 10) % 10);

        return barcode + grossSum;
    }

}
