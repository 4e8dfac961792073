/*
 * Retail stock-taking document that inherits MTStockTaking unchanged.
 */
namespace QuataVik.SME.Trade.Common.Models.Documents;

public class MTStockTakingRetail : MTStockTaking
{
}
