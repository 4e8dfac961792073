/*
 * Holds one order identifier as a Guid behind a plain get/set property.
 */
using System;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class ArcaOrderResponse
    {
        private Guid _OrderId;

        public Guid OrderId { get => _OrderId; set => _OrderId = value; }
    }
}
