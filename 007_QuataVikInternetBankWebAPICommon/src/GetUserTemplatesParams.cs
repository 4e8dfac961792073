/*
 * Filter for looking up user templates by template name and client attributes: status, residence,
 * branch, groups, departments, employee and bank-relation flags, and several country fields. Each
 * field is a nullable type or a string. The constructor sets all twelve to null, so a fresh
 * instance carries no criterion. Nothing here validates or parses the strings.
 */
#region

using QuataVik.InternetBank.Web.API.Common.Models;
using QuataVik.OnlineBanking.Common.Enums;

#endregion

namespace QuataVik.InternetBank.Web.API.Common
{
    public class GetUserTemplatesParams
    {
        private string _TemplateName;
        /// <summary>
        /// Nullable enums, so an absent status or residence is null rather than the enum's zero
        /// member.
        /// </summary>
        private ClientStatus? _ClientStatus;
        private ResidenceType? _ClientResidence;
        private string _ClientBranch;
        /// <summary>
        /// Groups and departments are each a single string, and this class does not parse any list
        /// format inside them.
        /// </summary>
        private string _ClientGroups;
        private string _ClientDepartments;
        /// <summary>
        /// Three-state flags: null leaves the criterion unset, while true and false are separate
        /// values.
        /// </summary>
        private bool? _IsBankEmployee;
        private bool? _IsRelatedToBank;
        private string _ClientResidenceCountry;
        private string _ClientBirthplaceCountry;
        private string _ClientCitizenCountry;
        /// <summary>
        /// A second citizenship country, kept as its own field beside ClientCitizenCountry.
        /// </summary>
        private string _ClientCitizenCountry2;


        /// <summary>
        /// Every assignment here restates the language default for its type. They change nothing at
        /// run time, but they list the full set of filters in one place.
        /// </summary>
        public GetUserTemplatesParams()
        {
            this.TemplateName = null;
            this.ClientStatus = null;
            this.ClientResidence = null;
            this.ClientBranch = null;
            this.ClientGroups = null;
            this.ClientDepartments = null;
            this.IsBankEmployee = null;
            this.IsRelatedToBank = null;
            this.ClientResidenceCountry = null;
            this.ClientBirthplaceCountry = null;
            this.ClientCitizenCountry = null;
            this.ClientCitizenCountry2 = null;

        }

        public string TemplateName
        {
            get { return this._TemplateName; }
            set { this._TemplateName = value; }
        }

        public ClientStatus? ClientStatus
        {
            get { return this._ClientStatus; }
            set { this._ClientStatus = value; }
        }

        public ResidenceType? ClientResidence
        {
            get { return this._ClientResidence; }
            set { this._ClientResidence = value; }
        }

        public string ClientBranch
        {
            get { return this._ClientBranch; }
            set { this._ClientBranch = value; }
        }

        public string ClientGroups
        {
            get { return this._ClientGroups; }
            set { this._ClientGroups = value; }
        }

        public string ClientDepartments
        {
            get { return this._ClientDepartments; }
            set { this._ClientDepartments = value; }
        }

        public bool? IsBankEmployee
        {
            get { return this._IsBankEmployee; }
            set { this._IsBankEmployee = value; }
        }

        public bool? IsRelatedToBank
        {
            get { return this._IsRelatedToBank; }
            set { this._IsRelatedToBank = value; }
        }

        public string ClientResidenceCountry
        {
            get { return this._ClientResidenceCountry; }
            set { this._ClientResidenceCountry = value; }
        }

        public string ClientBirthplaceCountry
        {
            get { return this._ClientBirthplaceCountry; }
            set { this._ClientBirthplaceCountry = value; }
        }

        public string ClientCitizenCountry
        {
            get { return this._ClientCitizenCountry; }
            set { this._ClientCitizenCountry = value; }
        }

        public string ClientCitizenCountry2
        {
            get { return this._ClientCitizenCountry2; }
            set { this._ClientCitizenCountry2 = value; }
        }
    }
}
