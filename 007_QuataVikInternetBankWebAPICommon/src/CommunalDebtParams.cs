/*
 * Collects the search keys for a communal debt query: utility, location, abonent code, id and
 * phone, an abonent type flag, and a list of utility-specific search field values. Nothing is
 * assigned at construction, so strings and the list start null and the flag starts false.
 */
using System.Collections.Generic;
using QuataVik.InternetBank.Web.API.Common.Models;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class CommunalDebtParams
    {
        private string _Utility;
        private string _Location;
        private string _AbonentCode;
        private string _AbonentId;
        private string _AbonentPhone;
        private bool _AbonentType;
        private List<UtilitySpecialSearchFieldValue> _UtilitySpecialSearchFields;

        public CommunalDebtParams()
        {
        }

        #region Public Properties

        public string Utility { get => _Utility; set => _Utility = value; }
        public string Location { get => _Location; set => _Location = value; }
        public string AbonentCode { get => _AbonentCode; set => _AbonentCode = value; }
        public string AbonentId { get => _AbonentId; set => _AbonentId = value; }
        public string AbonentPhone { get => _AbonentPhone; set => _AbonentPhone = value; }
        public bool AbonentType { get => _AbonentType; set => _AbonentType = value; }
        /// <summary>
        /// This list is never created here, so code that reads it must handle null as well as an
        /// empty list.
        /// </summary>
        public List<UtilitySpecialSearchFieldValue> UtilitySpecialSearchFields { get => _UtilitySpecialSearchFields; set => _UtilitySpecialSearchFields = value; }
        #endregion
    }
}
