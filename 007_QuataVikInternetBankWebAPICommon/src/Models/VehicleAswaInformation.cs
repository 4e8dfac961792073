/*
 * Holds vehicle, owner and policy-holder details plus a token as a plain model of public
 * properties over private fields; its enum types come from the shared OnlineBanking enums
 * namespace.
 */
using QuataVik.OnlineBanking.Common.Enums;
using System;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class VehicleAswaInformation
    {
        public string Mark { get => _Mark; set => _Mark = value; }
        public string Model { get => _Model; set => _Model = value; }
        /// <summary>
        /// HorsePower is a string, so it is neither checked nor usable as a number until a caller
        /// parses it.
        /// </summary>
        public string HorsePower { get => _HorsePower; set => _HorsePower = value; }
        /// <summary>
        /// Serialized through DateConverter, like InsuranceStartDate in AW.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(DateConverter))]
        public DateTime SuggestedStartDate { get => _SuggestedStartDate; set => _SuggestedStartDate = value; }
        public string OwnerName { get => _OwnerName; set => _OwnerName = value; }
        public string OwnerIdNumber { get => _OwnerIdNumber; set => _OwnerIdNumber = value; }
        public short OwnerBonusMalus { get => _OwnerBonusMalus; set => _OwnerBonusMalus = value; }
        public ClientStatus PolicyHolderStatus { get => _PolicyHolderStatus; set => _PolicyHolderStatus = value; }
        public string Token { get => _Token; set => _Token = value; }

        private String _Mark;
        private String _Model;
        private string _HorsePower;
        private DateTime _SuggestedStartDate;
        private string _OwnerName;
        private string _OwnerIdNumber;
        private short _OwnerBonusMalus;
        private ClientStatus _PolicyHolderStatus;
        private string _Token;
    }
}
