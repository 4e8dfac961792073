namespace QuataVik.SME.Common.Constants;

/// <summary>
/// Names of the server's report data-processing routines; each product adds its own in a derived
/// class (the trade part in TradeDPRReport).
/// </summary>
public class DPRReport
{
}

/// <summary>
/// Names of the server's other data-processing routines; the trade part adds its own in
/// TradeDPROther.
/// </summary>
public class DPROther
{
}
