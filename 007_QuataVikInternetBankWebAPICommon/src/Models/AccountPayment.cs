/*
 * Adds the payer account to Payment.
 */
using System;
using System.Runtime.InteropServices;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// AutoDual builds the COM interface from the public members, so changing them changes what COM
    /// clients bind to.
    /// </summary>
    [ComVisible(true)]
    [Guid("6A442133-493A-4EBC-A804-6219E0E45746")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class AccountPayment : Payment
    {
        public string PayerAcc { get => _PayerAcc; set => _PayerAcc = value; }
        private string _PayerAcc;
    }
}
