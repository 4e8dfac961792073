/*
 * Collects a template id, a client code, a username, a new password, a token serial and six
 * per-product permission lists in one mutable object. It matches LegalUserTemplateParams field for
 * field, except that it has no name, passport, mobile or email fields. Its constructor defaults
 * only NewPassword, to an empty string. Every other reference field, including each permission
 * list, starts null, so readers must check for null before enumerating.
 */
using System.Collections.Generic;
using QuataVik.InternetBank.Web.API.Common.Models;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class NaturalUserTemplateParams
    {
        #region Fields & Properties

        /// <summary>
        /// Starts at zero if it is never assigned.
        /// </summary>
        private int _TemplateId;
        public int TemplateId
        {
            get { return _TemplateId; }
            set { _TemplateId = value; }
        }

        private string _ClientCode;
        public string ClientCode
        {
            get { return _ClientCode; }
            set { _ClientCode = value; }
        }

        private string _Username;
        public string Username
        {
            get { return _Username; }
            set { _Username = value; }
        }

        private string _NewPassword;
        public string NewPassword
        {
            get { return _NewPassword; }
            set { _NewPassword = value; }
        }

        private string _TokenSerial;
        public string TokenSerial
        {
            get { return _TokenSerial; }
            set { _TokenSerial = value; }
        }

        /// <summary>
        /// Each permission list is stored by reference from the setter, so later changes to the
        /// caller's list show through this property.
        /// </summary>
        private List<AccountPermission> _AccountPermissions;
        public List<AccountPermission> AccountPermissions
        {
            get { return _AccountPermissions; }
            set { _AccountPermissions = value; }
        }

        private List<CardPermission> _CardPermissions;
        public List<CardPermission> CardPermissions
        {
            get { return _CardPermissions; }
            set { _CardPermissions = value; }
        }

        private List<CreditPermission> _CreditPermissions;
        public List<CreditPermission> CreditPermissions
        {
            get { return _CreditPermissions; }
            set { _CreditPermissions = value; }
        }

        private List<DepositPermission> _DepositPermissions;
        public List<DepositPermission> DepositPermissions
        {
            get { return _DepositPermissions; }
            set { _DepositPermissions = value; }
        }

        private List<BondPermission> _BondPermissions;
        public List<BondPermission> BondPermissions
        {
            get { return _BondPermissions; }
            set { _BondPermissions = value; }
        }

        private List<PurchasedSecurityPermission> _PurchasedSecurityPermissions;
        public List<PurchasedSecurityPermission> PurchasedSecurityPermissions
        {
            get { return _PurchasedSecurityPermissions; }
            set { _PurchasedSecurityPermissions = value; }
        }

        #endregion

        #region Constructors

        public NaturalUserTemplateParams()
        {
            // NewPassword is the only string given a non-null start; Username and TokenSerial stay
            // null until set.
            NewPassword = string.Empty;
        }

        #endregion
    }
}
