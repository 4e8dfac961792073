namespace QuataVik.SME.Common.Enums;

/// <summary>
/// Where tax documents are taken from: the e-invoicing service itself or a file exported from it.
/// </summary>
public enum TaxServiceSourceType : byte
{
    EInvoicing = 1,
    File = 2
}
