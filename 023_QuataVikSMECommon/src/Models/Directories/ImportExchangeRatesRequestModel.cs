/*
 * Carries a DateOnly StartDate and EndDate and a list of RatesOfExchangeDataRow entries, which
 * starts null.
 */
using System;
using System.Collections.Generic;

namespace QuataVik.SME.Common.Models.Directories
{
    public class ImportExchangeRatesRequestModel
    {
        public DateOnly StartDate { get; set; }
        public DateOnly EndDate { get; set; }
        public List<RatesOfExchangeDataRow> RatesOfExchange { get; set; }
    }
}
