/*
 * String codes for a pass-over direction. Empty is the blank string and is a separate value from
 * None, which is "0".
 */
namespace QuataVik.OnlineBanking.Common.Constants
{
    public static class PassOverDirection
    {
        public const string Empty = "";
        public const string None = "0";
        public const string Previous = "1";
        public const string Next = "2";
        public const string Nearest = "3";
    }
}
