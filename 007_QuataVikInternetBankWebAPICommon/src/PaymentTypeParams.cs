/*
 * Wraps one Guid Id, which reads as Guid.Empty until a caller sets it.
 */
using System;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class PaymentTypeParams
    {
        #region Fields & Properties
        private Guid _Id;
        public Guid Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        
        #endregion
    }
}
