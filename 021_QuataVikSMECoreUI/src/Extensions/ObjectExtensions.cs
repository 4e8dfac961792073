/*
 * Succeeds only when input is a string and puts it in result; null or any other type returns false
 * with result null, whatever checkNull is.
 */
namespace QuataVik.SME.Core.UI.Extensions
{
    public static class ObjectExtensions
    {
        public static bool TryParseToString(this object? input, out string? result, bool checkNull = true)
        {
            result = null;
            if (checkNull && input == null)
            {
                return false;
            }
            if(input is string strValue)
            {
                result = strValue ?? (checkNull ? null : "");
                return true;
            }
            return false;
        }
	}
}
