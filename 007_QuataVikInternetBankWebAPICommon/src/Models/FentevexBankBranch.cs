/*
 * Describes a bank branch through twelve string properties: codes, three name forms, two address
 * forms, a phone number and location parts from city up to country. Every value is a plain string
 * with no parsing or checks, so codes and phone numbers keep whatever format they are given.
 */
using System;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class FentevexBankBranch
    {
        private string _Code;
        private string _Ename;
        private string _ShortName;
        private string _Name;
        private string _BankCode;
        private string _Address;
        private string _EAddress;
        private string _PhoneNumber;
        private string _CompanyCity;
        private string _District;
        private string _Region;
        private string _Country;

        public string Code { get => _Code; set => _Code = value; }
        public string Ename { get => _Ename; set => _Ename = value; }
        /// <summary>
        /// ShortName is still read and written as before, but the Obsolete attribute makes the
        /// compiler warn at each use and point callers to Name; the two are separate fields and
        /// nothing copies one into the other.
        /// </summary>
        [Obsolete("Use Name instead.")]
        public string ShortName { get => _ShortName; set => _ShortName = value; }
        public string Name { get => _Name; set => _Name = value; }
        public string BankCode { get => _BankCode; set => _BankCode = value; }
        public string Address { get => _Address; set => _Address = value; }
        public string EAddress { get => _EAddress; set => _EAddress = value; }
        public string PhoneNumber { get => _PhoneNumber; set => _PhoneNumber = value; }
        public string CompanyCity { get => _CompanyCity; set => _CompanyCity = value; }
        public string District { get => _District; set => _District = value; }
        public string Region { get => _Region; set => _Region = value; }
        public string Country { get => _Country; set => _Country = value; }
    }
}
