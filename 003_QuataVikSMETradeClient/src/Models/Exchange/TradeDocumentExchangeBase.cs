/*
 * Adds draft and deleted flags to trade exchange models, plus an Owner string that [NotMapped]
 * keeps out of Entity Framework mapping.
 */
using QuataVik.SME.Client.Models;
using QuataVik.SME.Common.Data;
using System.ComponentModel.DataAnnotations.Schema;

namespace QuataVik.SME.Trade.Client.Models.Exchange
{
    public abstract class TradeDocumentExchangeBase : ExchangeBase
    {
        [NotMapped]
        public string Owner { get; set; } = string.Empty;

        public bool IsDraft { get; set; }
        public bool IsDeleted { get; set; }
    }
}
