/*
 * Request to change tax invoice fields. It carries exported invoice strings, correction Guids, an
 * export type and a log comment, all nullable.
 */
using System;
using System.Collections.Generic;

namespace QuataVik.SME.Trade.Common.Models.DPR
{
    public class ChangeTaxInvoiceFieldsRequestModel
    {
        public List<string>? ExportedInvoicesWithRowISNDict { get; set; }
        public List<Guid>? Corrections { get; set; }
        public string? ExportedType { get; set; }
        public string? LogComment { get; set; }
    }
}
