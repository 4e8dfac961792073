/*
 * Plain data for a discount group.
 */
using System;

namespace QuataVik.SME.Trade.Client.Models
{
    public class DiscountGroup
    {
        /// <summary>
        /// These default initializers give null for the strings and 0 for Priority, the same values
        /// the properties would have without them.
        /// </summary>
        public string Code { get; set; } = default;
        public string Caption { get; set; } = default;
        public string Type { get; set; } = default;
        public string TypeCaption { get; set; } = default;
        public byte Priority { get; set; } = default;
    }
}
