/*
 * Collects client-targeting criteria: client codes, statuses, residence, branch, groups,
 * departments, roles, two tri-state flags and a client version range. It only stores values, and
 * nothing here applies or checks the filter. Every list starts null because the constructor
 * creates none.
 */
using QuataVik.OnlineBanking.Common.Enums;
using System.Collections.Generic;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class ModelWithClientFilter
    {
        // Fields
        private List<string> _ClientCodes;
        private List<ClientStatus> _ClientStatuses;
        /// <summary>
        /// A non-nullable enum, so it cannot express unset, and until assigned it holds the enum's
        /// zero value.
        /// </summary>
        private ResidenceType _ClientResidence;
        private string _ClientBranch;
        private List<string> _ClientGroups;
        private List<string> _ClientDepartment;
        /// <summary>
        /// Nullable bool with three states: null means not given, which stays distinct from an
        /// explicit false. IsRelatedToBank works the same way.
        /// </summary>
        private bool? _IsBankEmployee;
        private List<string> _UserRoles;
        private bool? _IsRelatedToBank;
        /// <summary>
        /// Both bounds are plain strings, and no format or ordering between MinClientVersion and
        /// MaxClientVersion is enforced here.
        /// </summary>
        private string _MinClientVersion;
        private string _MaxClientVersion;

        // Methods
        public ModelWithClientFilter()
        {
        }

        // Properties
        public List<string> ClientCodes
        {
            get { return _ClientCodes; }
            set { _ClientCodes = value; }
        }

        public List<ClientStatus> ClientStatuses
        {
            get { return _ClientStatuses; }
            set { _ClientStatuses = value; }
        }

        public ResidenceType ClientResidence
        {
            get { return _ClientResidence; }
            set { _ClientResidence = value; }
        }

        public string ClientBranch
        {
            get { return _ClientBranch; }
            set { _ClientBranch = value; }
        }

        public List<string> ClientGroups
        {
            get { return _ClientGroups; }
            set { _ClientGroups = value; }
        }

        public List<string> ClientDepartment
        {
            get { return _ClientDepartment; }
            set { _ClientDepartment = value; }
        }

        public bool? IsBankEmployee
        {
            get { return _IsBankEmployee; }
            set { _IsBankEmployee = value; }
        }

        public List<string> UserRoles
        {
            get { return _UserRoles; }
            set { _UserRoles = value; }
        }

        public bool? IsRelatedToBank
        {
            get { return _IsRelatedToBank; }
            set { _IsRelatedToBank = value; }
        }

        public string MinClientVersion
        {
            get { return _MinClientVersion; }
            set { _MinClientVersion = value; }
        }

        public string MaxClientVersion
        {
            get { return _MaxClientVersion; }
            set { _MaxClientVersion = value; }
        }
    }

}
