/*
 * Row model for a user with a name, a description, and Login and Admin flags.
 */
using QuataVik.SME.Client.Data;
using System;

namespace QuataVik.SME.Trade.Client.Models
{
    public class User : ExtendableRow
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public bool Login { get; set; }
        public bool Admin { get; set; }
        /// <summary>
        /// LocalUserId is nullable but CloudUserId is not, so only the local id can be absent.
        /// </summary>
        public Int32? LocalUserId { get; set; }
        public Int32 CloudUserId { get; set; }
    }
}
