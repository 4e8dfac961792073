/*
 * Grades a result as none, error or warning in one byte. The attributes expose the enum to COM
 * under a fixed GUID.
 */
using System;
using System.Runtime.InteropServices;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    [ComVisible(true)]
    [Guid("DB3551E9-7788-4CBF-B937-B752B8D04309")]
    public enum ErrorType: byte
    {
        None = 0,
        Error = 1,
        Warning = 2
    }
}
