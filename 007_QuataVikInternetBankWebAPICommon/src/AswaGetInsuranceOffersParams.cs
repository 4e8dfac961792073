/*
 * Parameters for requesting insurance offers: vehicle use type, contact phone and email, a start
 * date with a duration in months, a default account, and a public Token field.
 */
#region

using Newtonsoft.Json;
using System;

#endregion

namespace QuataVik.InternetBank.Web.API.Common
{
    public class AswaGetInsuranceOffersParams
    {
        private int _VehicleUseTypeId;
        private string _PhoneNumber;
        private string _Email;
        private DateTime _StartDate;
        /// <summary>
        /// An int has no null, so an omitted duration arrives as zero.
        /// </summary>
        private int _DurationInMonths;
        private string _DefaultAccount;
        /// <summary>
        /// This is a public field rather than a property, but Json.NET serializes public fields by
        /// default, so it travels with the other values.
        /// </summary>
        public string Token;

        public AswaGetInsuranceOffersParams()
        {
        }

        public int VehicleUseTypeId
        {
            get { return this._VehicleUseTypeId; }
            set { this._VehicleUseTypeId = value; }
        }

        public string PhoneNumber
        {
            get { return this._PhoneNumber; }
            set { this._PhoneNumber = value; }
        }

        public string Email
        {
            get { return this._Email; }
            set { this._Email = value; }
        }

        /// <summary>
        /// DateConverter writes this as year-month-day only, so any time part is dropped on output.
        /// </summary>
        [JsonConverter(typeof(DateConverter))]
        public DateTime StartDate
        {
            get { return this._StartDate; }
            set { this._StartDate = value; }
        }

        public int DurationInMonths
        {
            get { return this._DurationInMonths; }
            set { this._DurationInMonths = value; }
        }

        public string DefaultAccount
        {
            get { return this._DefaultAccount; }
            set { this._DefaultAccount = value; }
        }
        
    }
}
