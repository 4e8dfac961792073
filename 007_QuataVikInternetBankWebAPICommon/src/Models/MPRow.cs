/*
 * Holds one row of an MP payment, made up of a receiver name, account, legal status and amount. It
 * is COM-visible with a dual class interface and its own fixed Guid.
 */
using QuataVik.OnlineBanking.Common.Enums;
using Newtonsoft.Json;
using System;
using System.Runtime.InteropServices;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    [ComVisible(true)]
    [Guid("31BA7A63-9AEA-4ACA-8E4D-7ABDDA6481D2")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class MPRow
    {
        private decimal mAmount;

        // Methods
        public MPRow()
            : base()
        {
        }

        private string _Receiver;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Receiver
        {
            get { return _Receiver; }
            set { _Receiver = value; }
        }

        private string _ReceiverAccount;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ReceiverAccount
        {
            get { return _ReceiverAccount; }
            set { _ReceiverAccount = value; }
        }

        /// <summary>
        /// An enum, so it is never null and the null-ignore mark on its property never drops it;
        /// the same holds for the decimal Amount.
        /// </summary>
        private ReceiverLegalStatus _ReceiverLegalStatus;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ReceiverLegalStatus ReceiverLegalStatus
        {
            get { return _ReceiverLegalStatus; }
            set { _ReceiverLegalStatus = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal Amount
        {
            // When used through COM, Amount crosses as the COM Currency type, a 64-bit integer
            // scaled by 10,000. So only four decimal places survive, and the magnitude must fit
            // within about 922 trillion.
            [return: MarshalAs(UnmanagedType.Currency)]
            get { return mAmount; }
            [param: MarshalAs(UnmanagedType.Currency)]
            set { mAmount = value; }
        }
    }

}
