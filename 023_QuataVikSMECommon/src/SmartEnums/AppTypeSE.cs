/*
 * Lists the kinds of client application as short-valued instances. Each caption comes from
 * Resources, except Excel, Api and ACS, which use fixed literals that do not change with
 * resources.
 */
namespace QuataVik.SME.Common.SmartEnums {
    /// <summary>
    /// nameof passes the identifier ApplicationType as text, not the resource's value.
    /// </summary>
    [SmartEnumProviderSupport(1, nameof(Resources.ApplicationType))]
    public class AppTypeSE : ASSmartEnum<AppTypeSE, short> {
        /// <summary>
        /// The constructor is public, so callers must supply the caption delegate; a null one makes
        /// Caption throw when it is read.
        /// </summary>
        public AppTypeSE(string name, short value, Func<string> caption) : base(name, value, caption) { }

        /// <summary>
        /// Անհատական համակարգչի get34.exe տարբերակ
        /// </summary>
        public static readonly AppTypeSE OldDesktop = new AppTypeSE(nameof(OldDesktop), 0, () => Resources.Desktop7);
        /// <summary>
        /// Բջջային հեռախոս
        /// </summary>
        public static readonly AppTypeSE Mobile = new AppTypeSE(nameof(Mobile), 1, () => Resources.MobileApp);
        /// <summary>
        /// Ինտերնետային կայք
        /// </summary>
        public static readonly AppTypeSE Web = new AppTypeSE(nameof(Web), 2, () => Resources.WebSite);
        /// <summary>
        /// Անհատական համակարգչի main.exe տարբերակ
        /// </summary>
        public static readonly AppTypeSE Desktop = new AppTypeSE(nameof(Desktop), 3, () => Resources.Desktop);
        /// <summary>
        /// Excel
        /// </summary>
        public static readonly AppTypeSE Excel = new AppTypeSE(nameof(Excel), 4, () => "Excel");
        /// <summary>
        /// API
        /// </summary>
        public static readonly AppTypeSE Api = new AppTypeSE(nameof(Api), 5, () => "Api");
        /// <summary>
        /// ACS
        /// </summary>
        public static readonly AppTypeSE ACS = new AppTypeSE(nameof(ACS), 6, () => "ACS");
        /// <summary>
        /// Values run from 0 to 7 without gaps and Other jumps to 100, so a lookup by any value
        /// from 8 to 99 matches no instance.
        /// </summary>
        public static readonly AppTypeSE FinMobile = new AppTypeSE(nameof(FinMobile), 7, () => Resources.FinMobile);
        /// <summary>
        /// Other
        /// </summary>
        public static readonly AppTypeSE Other = new AppTypeSE(nameof(Other), 100, () => Resources.Other);
    }
}
