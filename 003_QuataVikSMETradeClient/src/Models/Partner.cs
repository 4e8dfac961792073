/*
 * Row model for a partner record that takes part in filtering through FilterKey and FilterMatched.
 * A partner passes a filter when its Type equals the given key. Failing that, it passes when its
 * group's Path starts with the given path plus a ! separator.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Trade.Client.Data;
using System;

namespace QuataVik.SME.Trade.Client.Models
{
    public class Partner : ExtendableRow, IMatchedFilterKey
    {
        public int PartID { get; set; }
        public string PartCode { get; set; }
        public string Caption { get; set; }
        public string FullCaption { get; set; }
        public string Type { get; set; }
        public PartnerGroup PartnerGroup { get; set; }
        public bool Supplier { get; set; }
        public bool Customer { get; set; }
        public bool Foreign { get; set; }
        public string TaxCode { get; set; }
        public string SettlAcc { get; set; }
        public string Passport { get; set; }
        public string Email { get; set; }
        public string PartStateRegister { get; set; }
        public string Address { get; set; }
        public string BusinessAddress { get; set; }
        public string ManagerFIO { get; set; }
        public string ManagerPost { get; set; }
        public string ChiefaccFIO { get; set; }
        public string ChiefaccPost { get; set; }
        public string MainAIM { get; set; }
        public string Phone { get; set; }
        public string Contract { get; set; }
        public DateOnly? ContractDate { get; set; }
        public string NextContractNumber { get; set; }
        public int ActorId { get; set; }
        public DateOnly? Birthday { get; set; }
        /// <summary>
        /// The setter is private, so only code inside Partner can assign this value.
        /// </summary>
        public string Sex { get; private set; }
        public byte B2BStatusCode { get; set; }
        public string B2BStatusName { get; set; }
        public int B2BUserCount { get; set; }
        public int B2BProductCount { get; set; }
        /// <summary>
        /// PartCode is the value exposed as this row's filter key.
        /// </summary>
        public object FilterKey => PartCode;

        /// <summary>
        /// Both arguments are cast to string, so non-string values throw InvalidCastException. A
        /// null key or Type throws on Trim.
        /// </summary>
        public bool FilterMatched(object key, object path)
        {
            // Both sides are trimmed, so surrounding spaces do not block a match.
            if (((String)key).Trim() == Type.Trim()) return true;
            // The appended ! keeps sibling codes apart. Path 01 gives the prefix 01!, which
            // matches a Path such as 01!05! but not 010!05!. A null PartnerGroup or Path throws
            // NullReferenceException.
            return PartnerGroup.Path.StartsWith(((String)path).Trim() + "!");
        }
    }
}
