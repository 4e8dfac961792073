/*
 * Holds a passport record: its type, number, issuing authority and two optional dates.
 */
using System;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class Passport
    {
        private string _Type;
        private string _Number;
        private string _Authority;
        /// <summary>
        /// Both dates are nullable, so an unknown issue or expiry date is null rather than
        /// DateTime.MinValue. Nothing checks that ExpirationDate falls after DateOfIssue.
        /// </summary>
        private DateTime? _DateOfIssue;
        private DateTime? _ExpirationDate;



        public string Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        public string Number
        {
            get { return _Number; }
            set { _Number = value; }
        }
        public string Authority
        {
            get { return _Authority; }
            set { _Authority = value; }
        }
        public DateTime? DateOfIssue
        {
            get { return _DateOfIssue; }
            set { _DateOfIssue = value; }
        }
        public DateTime? ExpirationDate
        {
            get { return _ExpirationDate; }
            set { _ExpirationDate = value; }
        }
    }
}
