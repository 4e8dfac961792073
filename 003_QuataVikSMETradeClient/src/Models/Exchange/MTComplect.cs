/*
 * Exchange model that adds a list of parts to ExchangeBase. Each part carries quantities, sums and
 * codes.
 */
using QuataVik.SME.Client.Models;
using QuataVik.SME.Common.Models;
using System;
using System.Collections.Generic;

namespace QuataVik.SME.Trade.Client.Models.Exchange
{
    public class MTComplect : ExchangeBase
    {
        /// <summary>
        /// No initializer, so the list is null until assigned.
        /// </summary>
        public List<ComplectPart> ComplectParts { get; set; }
    }

    public class ComplectPart
    {
        public Decimal Quantity { get; set; }
        public Decimal ComplectQuantity { get; set; }
        public Decimal SummPart { get; set; }
        public Decimal Summ { get; set; }
        /// <summary>
        /// The string members start as empty strings, so none of them is null unless set to null.
        /// </summary>
        public String DestCode { get; set; } = string.Empty;
        public String ItemType { get; set; } = string.Empty;
        public String SourceCode { get; set; } = string.Empty;
        public String Unit { get; set; } = string.Empty;
    }
}
