/*
 * Response object carrying one payment type as a free string. It is null until set, and no set of
 * allowed values is enforced here.
 */
#region

using System;

#endregion

namespace QuataVik.InternetBank.Web.API.Common
{
    public class PaymentTypeResponse
    {
        private string _Type;

        public PaymentTypeResponse()
        {
        }

        public string Type
        {
            get { return this._Type; }
            set { this._Type = value; }
        }
    }
}
