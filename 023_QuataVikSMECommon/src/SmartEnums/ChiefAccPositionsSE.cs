/*
 * Three chief accountant position choices with the string values "10" to "12" and captions taken
 * from Resources.
 */
namespace QuataVik.SME.Common.SmartEnums {
    [SmartEnumProviderSupport(1, nameof(Resources.ChAccFIO))]
    public class ChiefAccPositionsSE : ASSmartEnum<ChiefAccPositionsSE, string> {
        /// <summary>
        /// Values are strings, so comparing instances orders them lexically. These three sort as
        /// numbers only because each has two digits; a value such as "9" would sort after "12".
        /// </summary>
        public ChiefAccPositionsSE(string name, string value, Func<string> caption) : base(name, value, caption) { }
        /// <summary>
        /// Գլխավոր հաշվապահի պաշտոն 1
        /// </summary>
        public static readonly ChiefAccPositionsSE ChAccPost1 = new ChiefAccPositionsSE(nameof(ChAccPost1), "10", () => Resources.ChAccPost1);
        /// <summary>
        /// Գլխավոր հաշվապահի պաշտոն 2
        /// </summary>
        public static readonly ChiefAccPositionsSE ChAccPost2 = new ChiefAccPositionsSE(nameof(ChAccPost2), "11", () => Resources.ChAccPost2);
        /// <summary>
        /// Գլխավոր հաշվապահի պաշտոն 3
        /// </summary>
        public static readonly ChiefAccPositionsSE ChAccPost3 = new ChiefAccPositionsSE(nameof(ChAccPost3), "12", () => Resources.ChAccPost3);
    }
}
