namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum ViolationType : byte
    {
        /// <summary>
        /// Only Speed 1 is defined beyond the zero default.
        /// </summary>
        NotSet,
        /// <summary>
        /// Нарушение скорости вождения в городе
        /// </summary>
        Speed = 1,
    }
}
