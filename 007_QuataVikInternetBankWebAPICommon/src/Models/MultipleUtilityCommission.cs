/*
 * Pairs the per-utility commissions with one total. Nothing here keeps TotalAmount equal to the
 * sum of the list.
 */
using System.Collections.Generic;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class MultipleUtilityCommission
    {
        public List<Commission> UtilityCommisions;
        public decimal TotalAmount;
    }
}
