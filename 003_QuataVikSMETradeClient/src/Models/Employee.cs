/*
 * Row model for an employee record with identity, contact and audit fields plus a TS byte array.
 */
using QuataVik.SME.Client.Data;
using System;

namespace QuataVik.SME.Trade.Client.Models
{
    public class Employee : ExtendableRow
    {
        public int Id { get; set; }
        public string EmployeeCode { get; set; }
        public string Caption { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }
        public string Passport { get; set; }
        public string EmployeeCard { get; set; }
        public bool IsSalesConsultant { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// Both dates are nullable, so either may be missing.
        /// </summary>
        public DateTime? ChangeDate { get; set; }
        public DateTime? CreationDate { get; set; }
        /// <summary>
        /// A public field rather than a property. Each new instance starts with its own array of
        /// eight zero bytes.
        /// </summary>
        public byte[] TS = new byte[8];
    }
}
