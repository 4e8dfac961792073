using System;

namespace QuataVik.SME.Common.Models.Data
{
    /// <summary>
    /// Asks for the next part of a data view result, or cancels the fetch when Cancel is set.
    /// </summary>
    public class DPResultPartRequest
    {
        /// <summary>Identifies the DataView instance for whose result set a row
        /// is to be fetched.
        /// </summary>
        public Guid FetchID { get; set; }

        public bool Cancel { get; set; }
    }
}
