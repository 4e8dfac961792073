 /*
  * Declares smart enums for a list option, bank operation types and best-seller criteria. Each
  * instance passes a name, a stored value and a caption delegate to its base. The delegate reads a
  * Resources property only when it is invoked, so captions follow the language active at that
  * moment. The static fields are initialized in declaration order when the type is first used.
  */
 using System;
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.SmartEnums
{
    [SmartEnumProviderSupport(1, "MinQtys")]
    public class AvailabilityMinQtysSE : ASSmartEnum<AvailabilityMinQtysSE, string>
    {
        /// <summary>
        /// "1" and "2" are the stored values. As const fields they can be used in switch labels and
        /// attribute arguments, where only compile-time constants are allowed.
        /// </summary>
        public const string ShowMinQtyConst = "1";
        public const string ShowAllConst = "2";

        public static readonly AvailabilityMinQtysSE ShowMinQty = new(nameof(ShowMinQty), ShowMinQtyConst, () => Resources.ShowMinCounts);
        /// <summary>
        /// Unqualified Resources resolves to the trade-level class in this namespace, while
        /// SME.Common.Resources reaches the shared class in the common namespace.
        /// </summary>
        public static readonly AvailabilityMinQtysSE ShowAll = new(nameof(ShowAll), ShowAllConst, () => SME.Common.Resources.ShowAll);

        public AvailabilityMinQtysSE(string name, string value, Func<string> caption) : base(name, value, caption) { }
    }

    [SmartEnumProviderSupport(1, "OpType")]
    public class BankInOpTypeSE : ASSmartEnum<BankInOpTypeSE, string>
    {
        public const string FromPartnerConst = "1";
        public const string FromSettlementAccConst = "2";

        public static readonly BankInOpTypeSE FromPartner = new(nameof(FromPartner), FromPartnerConst, () => Resources.OpTypeFromPartner);
        public static readonly BankInOpTypeSE FromSettlementAcc = new(nameof(FromSettlementAcc), FromSettlementAccConst, () => Resources.OpTypeFromSettlAcc);

        public BankInOpTypeSE(string name, string value, Func<string> caption) : base(name, value, caption) { }
    }

    /// <summary>
    /// Uses the same codes "1" and "2" and the same "OpType" key as BankInOpTypeSE, so only the
    /// type tells an inbound operation from an outbound one.
    /// </summary>
    [SmartEnumProviderSupport(1, "OpType")]
    public class BankOutOpTypeSE : ASSmartEnum<BankOutOpTypeSE, string>
    {
        public const string ToPartnerConst = "1";
        public const string ToSettlementAccConst = "2";

        public static readonly BankOutOpTypeSE ToPartner = new(nameof(ToPartner), ToPartnerConst, () => Resources.OpTypeToPartner);
        public static readonly BankOutOpTypeSE ToSettlementAcc = new(nameof(ToSettlementAcc), ToSettlementAccConst, () => Resources.OpTypeToSettlAcc);

        public BankOutOpTypeSE(string name, string value, Func<string> caption) : base(name, value, caption) { }
    }

    [SmartEnumProviderSupport(1, "CategorizationCriteria")]
    public class BestSellersClassificationCriteriaSE : GoodClassificationCriteriaSE
    {
        /// <summary>
        /// Adds the int value 3 to the criteria declared by its base GoodClassificationCriteriaSE,
        /// and its constructor forwards straight to that base.
        /// </summary>
        public static readonly BestSellersClassificationCriteriaSE ProfitPercent = new(nameof(ProfitPercent), 3, () => SME.Common.Resources.ProfitPercent);

        public BestSellersClassificationCriteriaSE(string name, int value, Func<string> captionDelegate) : base(name, value, captionDelegate) { }
    }
}
