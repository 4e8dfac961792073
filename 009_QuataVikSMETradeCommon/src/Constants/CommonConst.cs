namespace QuataVik.SME.Trade.Common;

public static class CommonConst
{
    /// <summary>
    /// The kind of account a T-account statement covers.
    /// </summary>
    public enum AccountingsTypes : short
    {
        Part = 1,
        Cash = 2,
        Bank = 3,
        Bonus = 4
    }

    /// <summary>
    /// Which amount of a partner's goods sales the sales-sum routes return; it travels as its
    /// number.
    /// </summary>
    public enum SummaTypes : short
    {
        SumDoc,
        VAT,
        // The windows' own amount choices (overhead-expense distribution, revaluation prices).
        Summa,
        DistributedSumma,
        DistributedVATSumma,
        DistributedCurrSumma,
        s1PU,
        s2NNCWNDS,
        s3PUvPU
    }

    /// <summary>
    /// Which sales the sales-sum routes add up; it travels as its number.
    /// </summary>
    public enum SaleSumTypes : short
    {
        Tot
    }

    /// <summary>
    /// The amount the sales analyses add up, in the order of the amount-type list the dialogs
    /// show (index = value); it travels as its number.
    /// </summary>
    public enum SalesSumType : short
    {
        NCC = 0,
        VAT = 1,
        Currency = 2
    }

    /// <summary>
    /// What the best-sellers analysis ranks by, in the order of its list (index = value); it
    /// travels as a byte.
    /// </summary>
    public enum BestSellersCompareMode : byte
    {
        Quantity = 0,
        Sales = 1,
        SalesCost = 2,
        SalesProfit = 3,
        Weight = 4
    }

    /// <summary>
    /// A local row compared with the discount server's: Green matches, Blue differs, Red is
    /// missing on the server.
    /// </summary>
    public enum b2bComparisonResult
    {
        Green,
        Blue,
        Red
    }

    /// <summary>
    /// The keys of a cash desk's non-cash (POS terminal) settings; the bill windows take type 5 as
    /// the first card terminal.
    /// </summary>
    public enum CashDeskNonCashTye : short
    {
        POS1 = 5,
        POS2 = 6,
        POS3 = 7,
        POS4 = 8
    }

    /// <summary>
    /// Which discount field the user changed, so the others are worked out from it: the whole
    /// document, the percent, the discounted price or the sum.
    /// </summary>
    public enum JSDiscType
    {
        JSDT_CO,
        JSDT_IN,
        JSDT_DP,
        JSDT_SM
    }
}
