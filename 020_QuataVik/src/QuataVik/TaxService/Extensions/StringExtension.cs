/*
 * Returns the trailing characters of a string.
 */
namespace QuataVik.TaxService.Extensions
{
    public static class StringExtension
    {
        public static string Right(this string str, int length)
        {
            if (length < 0)
            {
                throw new ArgumentException("Argument 'Length' must be greater or equal to zero.");
            }
            // Null input or zero length gives an empty string, and a length at or beyond the
            // string's length returns it whole, so "2024".Right(2) gives "24".
            return ((length != 0) && (str != null)) ? ((str.Length <= length) ? (str) : (str.Substring(str.Length - length, length))) : "";
        }
    }
}
