using QuataVik.SME.Common.Extensions;
using Ardalis.SmartEnum;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.Helpers;
public static class PriceHelper
{
    /// <param name="sum">Գումար</param>
    /// <param name="vatType">Փաստաթղթի վրա նշված ԱԱՀ-ի տեսակը</param>
    /// <param name="rowVATType">Գույքի տողի հարկման տեսակը<br></br>
    ///                             1 <see cref="VATTradeTypeSE.VATNoFree"/>՝ առանց ազատման<br></br>
    ///                             2 <see cref="VATTradeTypeSE.VATIncluded"/>՝ ԱԱՀ-ի հաշվարկման համակարգում<br></br>
    ///                             5 <see cref="VATTradeTypeSE.VATKCT"/>՝ ԱԱՀ-ի նվազեցված դրույքաչափի հաշվարկման կարգով
    /// </param>
    /// <param name="itemVAT">Գործընկերը ԱԱՀ-ի վճարողն է թե ոչ</param>
    /// <param name="constVAT">20 տոկոս</param>
    /// <param name="vatIncluded">10 տոկոս</param>
    public static decimal CalcSumDependOnVATType(decimal sum, string vatType, string rowVATType,
         bool itemVAT, decimal constVAT, decimal vatIncluded)
    {
        // A rowVATType other than "1", "2" or "5" returns 0, not the sum.
        decimal res = 0M;

        switch (rowVATType)
        {
            case "1":
                // Document VAT types "1", "3" and "4" keep VAT inside the sum. A type "1" row
                // stays as it is, and any other document type adds VAT on top: 1000 at 20% gives
                // 1200.
                if (vatType.InList("1", "3", "4"))
                {
                    res = sum;
                }
                else
                {
                    res = sum + CalcVATAmountByType(sum, rowVATType, itemVAT, constVAT, vatIncluded);
                }
                break;
            case "2":
                // Included-VAT rows have their VAT taken off for document types "1", "3" and "4":
                // 1200 at 20% gives 1200 - 200 = 1000.
                if (vatType.InList("1", "3", "4"))
                {
                    res = sum - CalcVATAmountByType(sum, rowVATType, itemVAT, constVAT, vatIncluded);
                }
                else
                {
                    res = sum;
                }
                break;
            case "5":
                if (vatType.InList("1", "3", "4"))
                {
                    res = sum - CalcVATAmountByType(sum, rowVATType, itemVAT, constVAT, vatIncluded);
                }
                else
                {
                    res = sum;
                }
                break;
        }
        return res;
    }

    /// <summary>
    /// Returns the VAT amount for the full sum, depending on its VATType.
    /// </summary>
    /// <param name="sum">Գույքի տողի գումարը</param>
    /// <param name="vatType">Գույքի տողի հարկման տեսակը
    ///                       1 <see cref="VATTradeTypeSE.VATNoFree"/>՝ առանց ազատման<br></br>
    ///                       2 <see cref="VATTradeTypeSE.VATIncluded"/>՝ ԱԱՀ-ի հաշվարկման համակարգում<br></br>
    ///                       5 <see cref="VATTradeTypeSE.VATKCT"/>՝ ԱԱՀ-ի նվազեցված դրույքաչափի հաշվարկման կարգով
    /// </param>
    public static decimal CalcVATAmountByType(decimal sum, string vatType, bool itemVAT, decimal constVAT, decimal vatIncluded)
    {
        // A party that doesn't pay VAT always gives zero VAT, whatever the type.
        if (!itemVAT)
        {
            return 0;
        }

        switch (vatType)
        {
            case "1":
                return (sum * constVAT / 100).RoundAs(2);
            case "2":
                // Type "2" takes VAT out of a gross amount: 1200 * 20 / 120 = 200.
                return (sum * constVAT / (100 + constVAT)).RoundAs(2);
            case "5":
                // Type "5" uses the reduced rate on top of the sum: 1000 at 10% gives 100.
                return (sum * vatIncluded / 100).RoundAs(2);
            default:
                return 0;
        }
    }
    public static decimal GetSumCurr(decimal sumNNC, ExchangeRate exchangeRate, bool roundResult = true, int roundPrecision = 2)
    {
        // A zero rate or base gives 0 rather than a division error.
        if (exchangeRate.Rate == 0 || exchangeRate.Base == 0)
        {
            return 0;
        }
        // The sum is multiplied by Base and divided by Rate. With Rate 400 and Base 1, 4000 gives
        // 10.
        decimal res = sumNNC * exchangeRate.Base / exchangeRate.Rate;
        if (roundResult)
        {
            res = res.RoundAs(roundPrecision);
        }
        return res;
    }
    public static decimal GetSumNNC(decimal sumCurr, ExchangeRate exchangeRate, bool roundResult = true, int roundPrecision = 2)
    {
        if (exchangeRate.Rate == 0 || exchangeRate.Base == 0)
        {
            return 0;
        }
        // This is the inverse of GetSumCurr: 10 * 400 / 1 = 4000.
        decimal res = sumCurr * exchangeRate.Rate / exchangeRate.Base;
        if (roundResult)
        {
            res = res.RoundAs(roundPrecision);
        }
        return res;
    }
    public static void CalcNNCAndCurWithoutVATSumAndVATSum(
        decimal sum, string vatType, bool itemVAT, decimal constVAT, decimal vatIncluded,
        string currCode, ExchangeRate exchangeRate, string optionCurrCode, ExchangeRate optionExchangeRate,
        out decimal sumWithoutVATNCC, out decimal sumWithoutVATCurr, out decimal vatSumNCC, out decimal vatSumCurr
        )
    {
        // Every output starts at zero, so unknown VAT types leave the results at zero.
        sumWithoutVATNCC = 0;
        sumWithoutVATCurr = 0;
        vatSumNCC = 0;
        vatSumCurr = 0;

        //Եթե փաստաթուղթը ՀՀ դրամի վրա է
        if (currCode == "AMD")
        {
            //ԱԱՀ-ի գումարը ՀՀ դրամով
            vatSumNCC = CalcVATAmountByType(sum, vatType, itemVAT, constVAT, vatIncluded);
            //ԱԱՀ-ի գումարը արտաարժույթով
            vatSumCurr = GetSumCurr(vatSumNCC, optionExchangeRate);
            // Only type "2" has VAT inside the sum. For other types, the foreign-currency amount
            // adds VAT to the sum.
            if (!vatType.InList("2"))
            {
                //Առանց ԱԱՀ-ի գումարը ՀՀ դրամով
                sumWithoutVATNCC = sum;
                //Առանց ԱԱՀ-ի գումարը արտարժույթով
                sumWithoutVATCurr = GetSumCurr(sum, optionExchangeRate) + vatSumCurr;
            }
            else //Տվյալ տեսակի գումարը հանելով ԱԱՀ-ի գումարը
            {
                //Առանց ԱԱՀ-ի գումարը ՀՀ դրամով
                sumWithoutVATNCC = sum - vatSumNCC;
                //Առանց ԱԱՀ-ի գումարը արտարժույթով
                sumWithoutVATCurr = GetSumCurr(sum, optionExchangeRate);
            }
        }
        else if (currCode == optionCurrCode)
        {
            //ԱԱՀ-ի գումարը արտարժույթով
            vatSumCurr = CalcVATAmountByType(sum, vatType, itemVAT, constVAT, vatIncluded);
            //ԱԱՀ-ի գումարը ՀՀ դրամով
            vatSumNCC = GetSumNNC(vatSumCurr, exchangeRate);
            if (!vatType.InList("2"))
            {
                //Առանց ԱԱՀ-ի գումարը ՀՀ դրամով
                sumWithoutVATNCC = GetSumNNC(sum, exchangeRate);
                //Առանց ԱԱՀ-ի գումարը արտարժույթով
                sumWithoutVATCurr = sum + vatSumCurr;
                //Տվյալ տեսակի գումարը հանելով ԱԱՀ-ի գումարը
            }
            else
            {
                //Առանց ԱԱՀ-ի գումարը ՀՀ դրամով
                sumWithoutVATNCC = GetSumNNC(sum, exchangeRate) - vatSumNCC;
                //Առանց ԱԱՀ-ի գումարը արտարժույթով
                sumWithoutVATCurr = sum;
            }
        }
        else
        {
            //ԱԱՀ-ի գումարը արտաարժույթի ԿՓ դուսանալու միջոցով
            vatSumNCC = GetSumNNC(CalcVATAmountByType(sum, vatType, itemVAT, constVAT, vatIncluded), exchangeRate);
            //ԱԱՀ-ի գումարը արտարժույթով
            vatSumCurr = GetSumCurr(vatSumNCC, optionExchangeRate);
            // Converting straight across the two rates with a single rounding avoids compounding
            // two rounded conversions. A zero rate or base would throw here, because this path has
            // no guard.
            if (!vatType.InList("2"))
            {
                //Առանց ԱԱՀ-ի գումարը ՀՀ դրամով
                sumWithoutVATNCC = GetSumNNC(sum, exchangeRate);
                //Առանց ԱԱՀ-ի գումարը արտարժույթով
                sumWithoutVATCurr = (sum * exchangeRate.Rate / exchangeRate.Base / optionExchangeRate.Rate * optionExchangeRate.Base + vatSumCurr)
                    .RoundAs(2);
            }
            else //Տվյալ տեսակի գումարը հանելով ԱԱՀ-ի գումարը
            {
                //Առանց ԱԱՀ-ի գումարը ՀՀ դրամով
                sumWithoutVATNCC = GetSumNNC(sum, exchangeRate) - vatSumNCC;
                //Առանց ԱԱՀ-ի գումարը արտարժույթով
                sumWithoutVATCurr = (sum * exchangeRate.Rate / exchangeRate.Base / optionExchangeRate.Rate * optionExchangeRate.Base).RoundAs(2);
            }
        }
    }

    public static decimal GetEnvironmentalFeeAmount(decimal saleSumma, decimal envFeePercent, bool vat, string vatType,
        decimal constVAT, decimal VATIncluded)
    {
        var res = decimal.Zero;
        // A zero sale amount or a zero percentage gives a zero fee.
        if ((saleSumma != decimal.Zero) && (envFeePercent != decimal.Zero))
        {
            var salSum = saleSumma;
            if (vat && vatType == "2")
                salSum = salSum - CalcVATAmountByType(saleSumma, vatType, vat, constVAT, VATIncluded);
            // The fee sits inside the amount: 1050 at 5% gives 1050 - 1000 = 50. For type "2" with
            // VAT, VAT is removed first.
            res = salSum - (salSum / (decimal.One + envFeePercent / 100)).RoundAs(2);
        }
        return res;
    }
}
