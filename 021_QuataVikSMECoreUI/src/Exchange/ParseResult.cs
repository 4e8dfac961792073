/*
 * Holds the outcome of parsing one entity: its XML, name and caption, a line number and position,
 * an error message and any exception.
 */
using System;
using System.Security;
using System.Security.Principal;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;

namespace QuataVik.SME.Core.UI.Exchange
{
    public class ParseResult
    {
        public Exception Exception;

        public string EntityXML { get; set; }
        public string EntityName { get; set; }
        public string Caption { get; set; }
        public int LineNumber { get; set; }
        public int LinePosition { get; set; }

        /// <summary>
        /// Empty when no exception is set; otherwise only the first line of its message.
        /// </summary>
        public string ExceptionMessageFirstLine => Exception == null ? string.Empty : Exception.Message.FirstLine();

        /// <summary>
        /// Returns "Permission Denied" when reading the machine name raises SecurityException. Only
        /// that exception type is caught.
        /// </summary>
        private static string GetMachineName()
        {
            try
            {
                return Environment.MachineName;
            }
            catch (SecurityException)
            {
                return "Permission Denied";
            }
        }

        /// <summary>
        /// Uses the same "Permission Denied" fallback for the current Windows user name.
        /// </summary>
        private static string GetWindowsIdentity()
        {
            try
            {
                return WindowsIdentity.GetCurrent().Name;
            }
            catch (SecurityException)
            {
                return "Permission Denied";
            }
        }

        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        public string ErrorMessage { get; set; } = "";
    }
}
