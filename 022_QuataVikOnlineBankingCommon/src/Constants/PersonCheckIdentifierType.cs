/*
 * Integer codes 1 to 5 for the kind of identifier used in a person check. No member is 0, so an
 * int left at its default matches none of them.
 */
namespace QuataVik.OnlineBanking.Common.Constants
{
    public static class PersonCheckIdentifierType
    {
        public const int SocialCard = 1;
        public const int AbsenceOfSocialCard = 2;
        public const int ArmenianPassport = 3;
        public const int IDCard = 4;
        public const int ForeignPassport = 5;
    }
}
