/*
 * Row of a property list identified by DestCode and Code, with a caption and TS bytes.
 */
namespace QuataVik.SME.Trade.Client.Models
{
    public class PropertiesList
    {
        public string DestCode { get; set; }
        public string Code { get; set; }
        public string Caption { get; set; }
        /// <summary>
        /// No initializer, so it is null until assigned.
        /// </summary>
        public byte[] TS { get; set; }

        /// <summary>
        /// Pairs the two identifying fields. With no equality override, instances compare by
        /// reference.
        /// </summary>
        public class PropertyListRowKey
        {
            public string DestCode { get; set; }
            public string Code { get; set; }
        }
    }
}
