/*
 * Defines a string-valued smart enum with two trade spheres, each holding a name, a value and a
 * caption. The caption lambda reads localized resources at each call, so it follows the current
 * language. The Const fields expose the raw values wherever compile-time constants are needed.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.SmartEnums;
using System;

namespace QuataVik.SME.Trade.Common.SmartEnums
{
    [SmartEnumProviderSupport(1, "TypeWord")]
    public class SphereSE : ASSmartEnum<SphereSE, string>
    {
        public const string HouseholdAndGroceryConst = "1";
        public const string PharmacyProductsConst = "2";

        public SphereSE(string name, string value, Func<string> caption) : base(name, value, caption) { }

        public static readonly SphereSE HouseholdAndGrocery = new(nameof(HouseholdAndGrocery), HouseholdAndGroceryConst, () => QuataVik.SME.Common.Resources.HouseholdAndGrocery);
        public static readonly SphereSE PharmacyProducts = new(nameof(PharmacyProducts), PharmacyProductsConst, () => QuataVik.SME.Common.Resources.PharmacyProducts);        
    }
}
