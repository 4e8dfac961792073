/*
 * Groups signature rows; Rows has no initializer, so it is null until a caller assigns a list.
 */
using QuataVik.OnlineBanking.Common.Enums;
using System.Collections.Generic;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class RequiredSignaturesGroup
    {
        public List<RequiredSignatureRow> Rows { get => _Rows; set => _Rows = value; }

        private List<RequiredSignatureRow> _Rows;
    }
}
