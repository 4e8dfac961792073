/*
 * Lists the program's subsystems as a smart enum with short values 1 to 9 plus UserAWP at 100.
 * Instances take their values from the constants declared above them, so each code is written only
 * once. The protected constructor means only this class or a subclass can create entries. Captions
 * are delegates read from Res or Resources whenever they are invoked.
 */
using QuataVik.SME.Common.SmartEnums;
using System;
using Res = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.Common.SmartEnums
{
    /// <summary>
    /// Список подсистем
    /// </summary>
    [SmartEnumPartial(SmartEnumType.LoadFromClient)]
    [SmartEnumPartial(SmartEnumType.LoadFromDatabase)]
    [SmartEnumProviderSupport(8, "TreeDefs")]
    public class SubsystemTypesSE : ASSmartEnum<SubsystemTypesSE, short>
    {
        /// <summary>
        /// Instance values are read from these constants, unlike the string lists nearby. Changing
        /// a constant therefore changes the instance too, but code compiled against the old
        /// constant keeps its old number.
        /// </summary>
        public const short PurchasesConst = 1;
        public const short SalesConst = 2;
        public const short StorageConst = 3;
        public const short CashBankConst = 4;
        public const short AnalysisReportsConst = 5;
        public const short B2BConst = 6;
        public const short PointOfSaleConst = 7;
        public const short EInvoicingConst = 8;
        public const short AdminToolsConst = 9;
        public const short UserAWPConst = 100;

        #region constructors
        /// <summary>
        /// Protected rather than public, so outside code cannot add subsystems; new entries must be
        /// declared in this class or a derived one.
        /// </summary>
        protected SubsystemTypesSE(string name, short value, Func<string> caption)
            : base(name, value, caption) {
        }
        #endregion

        #region instance
        /// <summary>
        /// Field order is not value order: PointOfSale (7) and EInvoicing (8) are declared before
        /// B2B (6).
        /// </summary>
        public static readonly SubsystemTypesSE Purchases = new SubsystemTypesSE("Purchases", PurchasesConst, () => Resources.Purchases);
        public static readonly SubsystemTypesSE Sales = new SubsystemTypesSE("Sales", SalesConst, () => Res.Sales);
        public static readonly SubsystemTypesSE Storage = new SubsystemTypesSE("Storage", StorageConst, () => Res.Storage);
        public static readonly SubsystemTypesSE CashBank = new SubsystemTypesSE("CashBank", CashBankConst, () => Resources.CashBank);
        public static readonly SubsystemTypesSE AnalysisReports = new SubsystemTypesSE("AnalysisReports", AnalysisReportsConst, () => Res.AnalysisCaption);
        public static readonly SubsystemTypesSE PointOfSale = new SubsystemTypesSE("PointOfSale", PointOfSaleConst, () => Resources.PointOfSalePOS);
        public static readonly SubsystemTypesSE EInvoicing = new SubsystemTypesSE("EInvoicing", EInvoicingConst, () => Res.EInvoicing);
        public static readonly SubsystemTypesSE B2B = new SubsystemTypesSE("B2B", B2BConst, () => Res.b2bSystem);
        public static readonly SubsystemTypesSE AdminTools = new SubsystemTypesSE("AdminTools", AdminToolsConst, () => Res.AdministrativeTools);
        public static readonly SubsystemTypesSE UserAWP = new SubsystemTypesSE("UserAWP", UserAWPConst, () => Res.UserAWP);
        #endregion
    }
}
