/*
 * One rate row holding a DateOnly Date, a Curr string, and decimal Rate and Base values.
 */
using System;

namespace QuataVik.SME.Common.Models.Directories
{
    public class RatesOfExchangeDataRow
    {
        public DateOnly Date { get; set; }
        public string Curr { get; set; }
        public decimal Rate { get; set; }
        public decimal Base { get; set; }
    }
}
