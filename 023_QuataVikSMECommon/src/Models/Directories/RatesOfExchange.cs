/*
 * Directory entry that adds a DateOnly Date and decimal Rate and Base values.
 */
using System;

namespace QuataVik.SME.Common.Models.Directories
{
    public class RatesOfExchange : Directory
    {
        public DateOnly Date { get; set; }
        public decimal Rate { get; set; }
        public decimal Base { get; set; }
    }
}
