namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Values start at 1, so zero is not a named payment type.
/// </summary>
public enum PaymentTypes : byte
{
    /// <summary>
    /// VXSoft property tax service payment type
    /// </summary>
    VXSoftPropertyTaxService = 1,

    /// <summary>
    /// Municipality property tax service payment type
    /// </summary>
    MunicipalityPropertyTaxService = 2,

    /// <summary>
    /// Road Police payment type
    /// </summary>
    RoadPolice = 3,

    /// <summary>
    /// ASWA payment type
    /// </summary>
    ASWA = 4,

    /// <summary>
    /// Compulsory enforcement payment type
    /// </summary>
    CompulsoryEnforcement = 5,

    /// <summary>
    /// Intrabank payment type
    /// </summary>
    Intrabank = 6,

    /// <summary>
    /// Other non budgetary payment type
    /// </summary>
    OtherNonBudgetary = 7,

    /// <summary>
    /// Other budgetary payment type
    /// </summary>
    OtherBudgetary = 8,
}
