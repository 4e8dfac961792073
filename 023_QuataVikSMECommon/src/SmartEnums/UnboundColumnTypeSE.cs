/*
 * Lists the data types an unbound column can have. Each has a value from UnboundColumnType and a
 * separate Order, set 0 through 4 in declaration order.
 */
using Ardalis.SmartEnum;
using QuataVik.SME.Common.Enums;

namespace QuataVik.SME.Common.SmartEnums
{
    [SmartEnumProviderSupport(1, "Types")]
    public class UnboundColumnTypeSE : ASSmartEnum<UnboundColumnTypeSE, short>
    {
        public short Order { get; }

        public UnboundColumnTypeSE(
            string name,
            short value,
            Func<string> caption,
            short order) :
                base(name, value, caption) =>
                Order = order;

        /// <summary>
        /// Inside this class, the names String, Decimal, Boolean, DateOnly and DateTime used in
        /// expressions resolve to these fields, so the System types must be written fully qualified
        /// there.
        /// </summary>
        public static readonly UnboundColumnTypeSE String =
            new(nameof(String), (short)UnboundColumnType.String, () => Resources.String, 0);

        public static readonly UnboundColumnTypeSE Decimal =
            new(nameof(Decimal), (short)UnboundColumnType.Decimal, () => Resources.NumberWord, 1);

        public static readonly UnboundColumnTypeSE Boolean =
            new(nameof(Boolean), (short)UnboundColumnType.Boolean, () => Resources.Boolean, 2);

        public static readonly UnboundColumnTypeSE DateOnly =
            new(nameof(DateOnly), (short)UnboundColumnType.DateOnly, () => Resources.DateTime, 3);

        public static readonly UnboundColumnTypeSE DateTime =
            new(nameof(DateTime), (short)UnboundColumnType.DateTime, () => Resources.DateTimeWithHours, 4);
    }

}
