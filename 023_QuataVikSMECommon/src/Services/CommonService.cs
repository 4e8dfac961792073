/*
 * Normalises a tax code to an eight-character numeric string. On bad input it throws
 * RESTException, or returns an empty string when throwException is false.
 */
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Common.Extensions;

namespace QuataVik.SME.Common.Services
{
    public class CommonService
    {
        public static string FormatTaxCodeForB2B(string taxCode, bool throwException = true)
        {
            if (string.IsNullOrWhiteSpace(taxCode))
            {
                if (throwException)
                    throw new RESTException(string.Format(Resources.FieldIsEmpty, Resources.OptionsTaxCode));

                return string.Empty;
            }

            if (taxCode.Length != 8)
            {
                // Ten-character codes, and eleven-character ones with a dash at index 2, are cut
                // down with Right(8). Any other length is rejected.
                if (taxCode.Length == 10 || (taxCode.Length == 11 && taxCode.IndexOf('-') == 2))
                    taxCode = taxCode.Right(8);
                else
                {
                    if (throwException)
                        throw new RESTException(string.Format(Resources.FieldLengthMustBeEqualTo, Resources.OptionsTaxCode, 8)
                                                + ": " + taxCode);

                    // The empty value then fails int.TryParse and ends at the last return.
                    taxCode = string.Empty;
                }
            }

            // Eight digits stay below int.MaxValue (99,999,999 < 2,147,483,647), so a digits-only
            // code never fails here through overflow.
            if (int.TryParse(taxCode, out _))
                return taxCode;

            if (throwException)
                throw new RESTException(string.Format(Resources.FieldContainInvalidSymbol, Resources.OptionsTaxCode));

            return string.Empty;
        }
    }
}
