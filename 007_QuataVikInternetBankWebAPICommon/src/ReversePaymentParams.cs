/*
 * Identifies an order by its Guid for a payment reversal; it is Guid.Empty until set.
 */
using System;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class ReversePaymentParams
    {
        private Guid _OrderId;

        public ReversePaymentParams()
        {
        }

        #region Public Properties

        public Guid OrderId { get => _OrderId; set => _OrderId = value; }
        #endregion
    }
}
