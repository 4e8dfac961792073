/*
 * Carries one utility debt record as a plain mutable data object. It names the utility and
 * location the debt belongs to, the subscriber's details, the amount owed and the search context
 * that produced the record. Every property only reads or writes its private backing field, with no
 * parsing or validation, so callers must fill it consistently themselves. Unset strings and lists
 * read as null, and Debt reads as 0.
 */
using QuataVik.InternetBank.Web.API.Common;
using QuataVik.OnlineBanking.Common.Enums;
using System.Collections.Generic;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class CommunalDebt
    {
        private string _Utility;
        /// <summary>
        /// The utility is held both as the Utility string and as the UtilityType enum. The two are
        /// set independently, and nothing keeps them in agreement.
        /// </summary>
        private UtilityType _UtilityType;
        private string _UtilityName;
        private string _Location;
        private string _LocationName;
        private string _AbonentCode;
        private string _AbonentID;
        private string _Name;
        private string _Address;
        private decimal _Debt;
        private string _ComDetails;
        private string _Special;
        private bool _IsAbonentTypeNatural;
        /// <summary>
        /// DebtDate is a string, not a DateTime, so no date parsing or format check happens here.
        /// </summary>
        private string _DebtDate;
        /// <summary>
        /// SpecialSearchFields stays null until assigned, and the setter keeps the caller's list
        /// reference rather than copying it.
        /// </summary>
        private List<UtilitySpecialSearchFieldValue> _SpecialSearchFields;
        /// <summary>
        /// SearchResult holds an AbonentSearchResult alongside the debt. It is not derived from the
        /// other fields here.
        /// </summary>
        private AbonentSearchResult _SearchResult;

        public string Utility
        {
            get { return _Utility; }
            set { _Utility = value; }
        }

        public UtilityType UtilityType
        {
            get { return _UtilityType; }
            set { _UtilityType = value; }
        }

        public string UtilityName
        {
            get { return _UtilityName; }
            set { _UtilityName = value; }
        }

        public string Location
        {
            get { return _Location; }
            set { _Location = value; }
        }

        public string LocationName
        {
            get { return _LocationName; }
            set { _LocationName = value; }
        }

        public string AbonentCode
        {
            get { return _AbonentCode; }
            set { _AbonentCode = value; }
        }

        public string AbonentID
        {
            get { return _AbonentID; }
            set { _AbonentID = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string Address
        {
            get { return _Address; }
            set { _Address = value; }
        }

        public decimal Debt
        {
            get { return _Debt; }
            set { _Debt = value; }
        }

        public string ComDetails
        {
            get { return _ComDetails; }
            set { _ComDetails = value; }
        }

        public string Special
        {
            get { return _Special; }
            set { _Special = value; }
        }

        public bool IsAbonentTypeNatural
        {
            get { return _IsAbonentTypeNatural; }
            set { _IsAbonentTypeNatural = value; }
        }

        public string DebtDate
        {
            get { return _DebtDate; }
            set { _DebtDate = value; }
        }

        public List<UtilitySpecialSearchFieldValue> SpecialSearchFields
        {
            get { return _SpecialSearchFields; }
            set { _SpecialSearchFields = value; }
        }

        public AbonentSearchResult SearchResult
        {
            get { return _SearchResult; }
            set { _SearchResult = value; }
        }
    }
}
