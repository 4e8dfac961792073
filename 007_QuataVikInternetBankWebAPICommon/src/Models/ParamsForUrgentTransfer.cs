/*
 * Carries the urgent-transfer settings: two permission flags, a time window kept as strings, a
 * ready-made "allowed now" flag and a description.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class ParamsForUrgentTransfer
    {
        private bool _AllowUrgentTransfers;
        private bool _AllowUrgentBudgetaryTransfers;
        private string _UrgentTransferStartTime;
        private string _UrgentTransferEndTime;
        /// <summary>
        /// This flag is stored, not computed from the start and end times, so it is only as current
        /// as the moment it was set.
        /// </summary>
        private bool _IsUrgentTransferAllowedNow;
        private string _UrgentTransferDescription;

        public bool AllowUrgentTransfers { get => _AllowUrgentTransfers; set => _AllowUrgentTransfers = value; }
        public bool AllowUrgentBudgetaryTransfers { get => _AllowUrgentBudgetaryTransfers; set => _AllowUrgentBudgetaryTransfers = value; }
        public string UrgentTransferStartTime { get => _UrgentTransferStartTime; set => _UrgentTransferStartTime = value; }
        public string UrgentTransferEndTime { get => _UrgentTransferEndTime; set => _UrgentTransferEndTime = value; }
        public bool IsUrgentTransferAllowedNow { get => _IsUrgentTransferAllowedNow; set => _IsUrgentTransferAllowedNow = value; }
        public string UrgentTransferDescription { get => _UrgentTransferDescription; set => _UrgentTransferDescription = value; }
    }
}
