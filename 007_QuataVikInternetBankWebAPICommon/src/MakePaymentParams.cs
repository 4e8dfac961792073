/*
 * Links a payment to an order Guid and an attached card id. Unset, these are Guid.Empty and zero.
 */
using System;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class MakePaymentParams
    {
        private Guid _OrderId;

        private int _AttachedCardId;

        public MakePaymentParams()
        {
        }

        #region Public Properties

        public Guid OrderId { get => _OrderId; set => _OrderId = value; }
        public int AttachedCardId { get => _AttachedCardId; set => _AttachedCardId = value; }
        #endregion
    }
}
