/*
 * Defines three string-valued storage-type choices: All "0", WholeSale "1" and Retail "2".
 * Captions are read on demand, All from Res and the others from Resources, and constants repeat
 * the codes.
 */
using QuataVik.SME.Common.SmartEnums;
using System;
using static Ardalis.SmartEnum.SmartEnum<
    QuataVik.SME.Trade.Common.SmartEnums.StoragesTypeSE, string>;
using Res = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.Common.SmartEnums
{
    [SmartEnumProviderSupport(1, "TypeWord")]
    public class StoragesTypeSE : ASSmartEnum<StoragesTypeSE, string>
    {
        /// <summary>
        /// The constants must stay equal to the literals given to the instances below, because the
        /// instances do not reference them. All is "0", below the two specific types.
        /// </summary>
        public const string AllConst = "0";
        public const string WholeSaleConst = "1";
        public const string RetailConst = "2";

        #region constructors
        public StoragesTypeSE(string name, string value, Func<string> caption)
            : base(name, value, caption) { }
        #endregion

        #region instances
        public static readonly StoragesTypeSE All = new StoragesTypeSE("All", "0", () => Res.All);
        public static readonly StoragesTypeSE WholeSale = new StoragesTypeSE("WholeSale", "1", () => Resources.WholeSaleWord);
        public static readonly StoragesTypeSE Retail = new StoragesTypeSE("Retail", "2", () => Resources.RetailWord);
        #endregion
    }
}
