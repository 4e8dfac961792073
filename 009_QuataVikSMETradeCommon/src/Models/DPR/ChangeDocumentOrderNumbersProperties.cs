/*
 * Pairs one document, identified by ISN and DocDate, with the order number to set for it.
 */
using System;

namespace QuataVik.SME.Trade.Common.Models.DPR
{
    public class ChangeDocumentOrderNumbersProperties
    {
        public Guid ISN { get; set; }
        public DateOnly DocDate { get; set; }
        public int DocOrderNum { get; set; }
    }
}
