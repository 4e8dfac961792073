/*
 * Holds a country code and name in public fields, exposed to COM under a fixed Guid.
 */
using System;
using System.Runtime.InteropServices;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    [ComVisible(true)]
    [Guid("FE560B8A-97FF-41D8-ABA6-AD252C36138C")]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public class Country
    {

        public string Code;

        public string Name;
    }
}
