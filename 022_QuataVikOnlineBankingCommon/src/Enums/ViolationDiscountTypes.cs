using System;

namespace QuataVik.OnlineBanking.Common.Enums
{
    /// <summary>
    /// DiscountPercentAll is 3, covering both discount bits; a bitwise AND with it is nonzero when
    /// either discount applies.
    /// </summary>
    [Flags]
    public enum ViolationDiscountTypes : byte
    {
        /// <summary>
        /// Без скидки
        /// </summary>
        NoDiscount = 0,

        /// <summary>
        /// Скидка составляет 30%
        /// </summary>
        DiscountPercentIs30 = 1,

        /// <summary>
        /// Скидка составляет 20%
        /// </summary>
        DiscountPercentIs20 = 2,

        /// <summary>
        /// Любая из скидок составляет
        /// </summary>
        DiscountPercentAll = DiscountPercentIs30 | DiscountPercentIs20
    }
}
