/*
 * Extends DocumentsDataRow with an order number, currency code and sum.
 */
using QuataVik.SME.Client.Data;

namespace QuataVik.SME.Client.Models;

public class TradeDocumentDataRow : DocumentsDataRow
{
    public int OrderNum { get; set; }
    public string? CurrCode { get; set; }
    public decimal Summ { get; set; }
}
