namespace QuataVik.TaxService.Enums;

/// <summary>
/// Invoice procedure codes that are not a behalf-of role (those are in XMLTaxInvProcedureType).
/// </summary>
public enum InvoiceProcedure
{
    /// <summary>
    /// Leasing invoice
    /// </summary>
    Leasing = 5
}
