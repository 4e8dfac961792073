/*
 * Describes one loan product as a plain mutable record, with a nested list of AlronorLoanData
 * entries in Types. Its properties only wrap their backing fields.
 */
using System.Collections.Generic;
namespace QuataVik.InternetBank.Web.API.Common.Models.Alronor
{
    public class AlronorLoan
    {
        private int _Id;
        private string _Text;
        private bool _IsOverdraft;
        private string _TermsURL;
        private string _AgreementsURL;
        /// <summary>
        /// Types is null, not an empty list, until assigned, so code that iterates it must handle
        /// null. The setter stores the caller's list reference as is, so later changes to that list
        /// show through here.
        /// </summary>
        private List<AlronorLoanData> _Types;

        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        public bool IsOverdraft
        {
            get { return _IsOverdraft; }
            set { _IsOverdraft = value; }
        }

        public string TermsURL
        {
            get { return _TermsURL; }
            set { _TermsURL = value; }
        }

        public string AgreementsURL
        {
            get { return _AgreementsURL; }
            set { _AgreementsURL = value; }
        }

        public List<AlronorLoanData> Types
        {
            get { return _Types; }
            set { _Types = value; }
        }
    }
}
