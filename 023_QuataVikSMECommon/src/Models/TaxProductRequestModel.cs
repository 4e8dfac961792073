/*
 * Identifies a document row and item by int ids, with an optional DocISN and an operation string.
 */
namespace QuataVik.SME.Common.Models;

public class TaxProductRequestModel
{
    public Guid? DocISN { get; set; }

    public int RowId { get; set; }

    public int ItemId { get; set; }

    public string Operation { get; set; }
}
