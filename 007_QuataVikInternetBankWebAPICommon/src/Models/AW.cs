/*
 * Holds the data of one AW payment as a plain model: it extends AccountPayment, so it carries
 * PayerAcc and everything Payment defines, and adds vehicle, third-party, insurance and contract
 * fields. Each field is a public property over a private field with no checks. Nothing is computed
 * or validated here, so unset strings stay null, the ids and InsuranceDuration stay 0, and
 * InsuranceStartDate stays DateTime.MinValue.
 */
using System;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class AW: AccountPayment
    {
        public string VehicleLicensePlateNumber { get => _VehicleLicensePlateNumber; set => _VehicleLicensePlateNumber = value; }
        public string ThirdPartyName { get => _ThirdPartyName; set => _ThirdPartyName = value; }
        public string ThirdPartyPassportOrTaxCode { get => _ThirdPartyPassportOrTaxCode; set => _ThirdPartyPassportOrTaxCode = value; }
        public string AswaContractEmail { get => _AswaContractEmail; set => _AswaContractEmail = value; }
        public string AswaContractMobile { get => _AswaContractMobile; set => _AswaContractMobile = value; }
        public string AswaContractDefaultAccount { get => _AswaContractDefaultAccount; set => _AswaContractDefaultAccount = value; }
        /// <summary>
        /// Ids are kept beside their display names (InsuranceCompany, VehicleUseType), and nothing
        /// here keeps each pair in step, so a caller must set both.
        /// </summary>
        public int InsuranceCompanyId { get => _InsuranceCompanyId; set => _InsuranceCompanyId = value; }
        public string InsuranceCompany { get => _InsuranceCompany; set => _InsuranceCompany = value; }
        public int VehicleUseTypeId { get => _VehicleUseTypeId; set => _VehicleUseTypeId = value; }
        public string VehicleUseType { get => _VehicleUseType; set => _VehicleUseType = value; }
        /// <summary>
        /// JSON reading and writing of this date goes through DateConverter instead of the default
        /// Newtonsoft date handling, so its wire format is whatever that converter defines.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(DateConverter))]
        public DateTime InsuranceStartDate { get => _InsuranceStartDate; set => _InsuranceStartDate = value; }
        public int InsuranceDuration { get => _InsuranceDuration; set => _InsuranceDuration = value; }
        public string ContractToken { get => _ContractToken; set => _ContractToken = value; }
        public string DisplayContractNumber { get => _DisplayContractNumber; set => _DisplayContractNumber = value; }
        public string AswaVehicleModel { get => _AswaVehicleModel; set => _AswaVehicleModel = value; }

        private string _VehicleLicensePlateNumber;
        private string _ThirdPartyName;
        private string _ThirdPartyPassportOrTaxCode;
        private string _AswaContractEmail;
        private string _AswaContractMobile;
        private string _AswaContractDefaultAccount;
        private int _InsuranceCompanyId;
        private string _InsuranceCompany;
        private int _VehicleUseTypeId;
        private string _VehicleUseType;
        private DateTime _InsuranceStartDate;
        private int _InsuranceDuration;
        private string _ContractToken;
        private string _DisplayContractNumber;
        private string _AswaVehicleModel;
    }
}
