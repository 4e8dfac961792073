/*
 * Collects a template id, a client code, identity and contact fields, and six per-product
 * permission lists in one mutable object. The constructor sets only NewPassword, Passport, Mobile
 * and Email, giving each an empty string, so those four never start null. Username, the two names,
 * TokenSerial and every permission list start null, so code reading the lists must handle null as
 * well as empty. NaturalUserTemplateParams has the same layout without the name, passport and
 * contact fields.
 */
using System.Collections.Generic;
using QuataVik.InternetBank.Web.API.Common.Models;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class LegalUserTemplateParams
    {
        #region Fields & Properties

        /// <summary>
        /// TemplateId is an int and starts at zero when it is never assigned.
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

        private string _FirstName;
        public string FirstName
        {
            get { return _FirstName; }
            set { _FirstName = value; }
        }

        private string _LastName;
        public string LastName
        {
            get { return _LastName; }
            set { _LastName = value; }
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

        private string _Passport;
        public string Passport
        {
            get { return _Passport; }
            set { _Passport = value; }
        }

        private string _Mobile;
        public string Mobile
        {
            get { return _Mobile; }
            set { _Mobile = value; }
        }

        private string _Email;
        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }

        /// <summary>
        /// Each permission list setter stores the reference it is given, so a caller that keeps
        /// that list can still change what this object holds.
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

        public LegalUserTemplateParams()
        {
            // These four strings start empty rather than null. FirstName, LastName, TokenSerial,
            // Username and ClientCode get no such default.
            NewPassword = string.Empty;
            Passport = string.Empty;
            Mobile = string.Empty;
            Email = string.Empty;
        }

        #endregion
    }
}
