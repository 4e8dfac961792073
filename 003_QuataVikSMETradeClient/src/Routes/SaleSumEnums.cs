namespace QuataVik.SME.Trade.Client.Routes;

/// <summary>
/// Which amount of a partner's goods sales the sales-sum routes of CommonServicesRoutes return; it
/// travels as its number.
/// </summary>
public enum SummaTypes : short
{
    SumDoc,
    VAT
}

/// <summary>
/// Which sales the sales-sum routes add up; it travels as its number.
/// </summary>
public enum SaleSumTypes : short
{
    Tot
}
