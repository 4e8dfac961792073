/*
 * String codes for a pass-over type. Workday is "0", the weekdays run from "11" for Monday to "17"
 * for Sunday, and Empty is the blank string.
 */
namespace QuataVik.OnlineBanking.Common.Constants
{
    public static class PassOverType
    {
        public const string Empty = "";
        public const string Workday = "0";
        public const string Monday = "11";
        public const string Tuesday = "12";
        public const string Wednesday = "13";
        public const string Thursday = "14";
        public const string Friday = "15";
        public const string Saturday = "16";
        public const string Sunday = "17";
    }
}
