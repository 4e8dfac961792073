namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum StringSymbolPattern
    {
        /// <summary>
        /// Codes follow declaration order, so Swift is 4 and VisaB2B is 8; inserting a member
        /// shifts every later code.
        /// </summary>
        NotSet = 0,

        /// <summary> [0-9] </summary>
        Numeric,

        /// <summary> [a-zA-Z] </summary>
        Latin,

        /// <summary> [0-9a-zA-Z] </summary>
        AlphaNumeric,

        /// <summary> Латинские, цифры, точка, запятая, слеш, круглые скобки, двоеточие </summary>
        Swift,

        /// <summary> Латинские, армянские, цифры, точка, запятая, слеш, круглые скобки, двоеточие </summary>
        LatArm,

        LatArmWithQuotationMark,

        LatArmMemo,

        VisaB2B
    }
}
