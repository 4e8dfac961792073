/*
 * Summarizes a tax document: an optional ISN, optional supply, submit and co-sign dates, and a
 * decimal total. Its identifying text fields each start as an empty string, so a fresh instance
 * holds no null strings.
 */
namespace QuataVik.SME.Common.Models;

public class TaxDocInfo
{
    public Guid? ISN { get; set; }

    public DateOnly? SupplyDate { get; set; }

    public DateOnly? SubmitDate { get; set; }

    public DateOnly? CoSignDate { get; set; }

    public decimal TotalSum { get; set; }

    public string TaxDocInnerType { get; set; } = "";

    public string DocNumber { get; set; } = "";

    public string TaxSerialNumber { get; set; } = "";

    public string ParentSerialNumber { get; set; } = "";

    public string BusinessAddress { get; set; } = "";

    public string SupplierTin { get; set; } = "";

    public string BuyerTinOrPassport { get; set; } = "";

    public string FileName { get; set; } = "";
}
