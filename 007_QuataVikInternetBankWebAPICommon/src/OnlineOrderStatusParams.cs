/*
 * Identifies an online order by its Guid for a status query; it is Guid.Empty until set.
 */
using System;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class OnlineOrderStatusParams
    {
        private Guid _OrderId;

        public OnlineOrderStatusParams()
        {
        }

        #region Public Properties

        public Guid OrderId { get => _OrderId; set => _OrderId = value; }
        #endregion
    }
}
