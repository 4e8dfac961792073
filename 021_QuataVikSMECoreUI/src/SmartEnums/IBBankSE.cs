/*
 * Lists the internet banks the UI offers, as a smart enum whose string values are bank codes. Each
 * entry links a code to the API client's Bank value, an icon file name, a localized caption, a
 * visibility flag, a "new" flag and an OrderID.
 */
using QuataVik.InternetBank.APIClient;
using QuataVik.SME.Common;
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Core.UI.SmartEnums
{
    [SmartEnumProviderSupport((short)3, "Banks")]
    public class IBBankSE : ASSmartEnum<IBBankSE, string>
    {
        /// <summary>
        /// A file name string such as "ameria.svg", not a loaded image.
        /// </summary>
        public string Icon { get; }

        public Bank IBBankId { get; }

        public bool ShowInList { get; }

        public bool IsNewAdded { get; }

        /// <summary>
        /// Values are not contiguous: they run 0 to 6, then 9 to 11.
        /// </summary>
        public short OrderID { get; }

        /// <summary>
        /// The two booleans are positional, in the order showInList then isNewAdded, followed by
        /// orderId. When adding an entry, check this order, since swapped flags still compile.
        /// </summary>
        private IBBankSE(string name, string value, Bank ibBankId, string icon, Func<string> caption, bool showInList, bool isNewAdded,
            short orderId) : base(name, value, caption)
        {
            Icon = icon;
            IBBankId = ibBankId;
            ShowInList = showInList;
            OrderID = orderId;
            IsNewAdded = isNewAdded;
        }

        public static readonly IBBankSE Ameria = new IBBankSE(nameof(Ameria), "157", Bank.Ameria, "ameria.svg", () => Resources.Bank_Ameria, true, false, 0);
        public static readonly IBBankSE Fentevex = new IBBankSE(nameof(Fentevex), "115", Bank.Fentevex, "fentevex.svg", () => Resources.Bank_Fentevex, true, false, 1);
        public static readonly IBBankSE Ararat = new IBBankSE(nameof(Ararat), "151", Bank.Ararat, "ararat.svg", () => Resources.Bank_AraratBank, true, false, 2);
        public static readonly IBBankSE ArmSwiss = new IBBankSE(nameof(ArmSwiss), "250", Bank.ArmSwiss, "armswiss.svg", () => Resources.Bank_ArmSwissBank, true, false, 3);
        public static readonly IBBankSE Byblos = new IBBankSE(nameof(Byblos), "214", Bank.Byblos, "byblos.svg", () => Resources.Bank_Byblos, true, false, 4);
        public static readonly IBBankSE Alronor = new IBBankSE(nameof(Alronor), "166", Bank.Alronor, "alronor.svg", () => Resources.Bank_Alronor, true, false, 5);
        public static readonly IBBankSE Converse = new IBBankSE(nameof(Converse), "193", Bank.Converse, "converse.svg", () => Resources.Bank_Converse, true, false, 6);
        /// <summary>
        /// AEB is the only entry with isNewAdded set to true, and its OrderID of 9 follows
        /// Converse's 6.
        /// </summary>
        public static readonly IBBankSE AEB = new IBBankSE(nameof(AEB), "163", Bank.AEB, "aeb.svg", () => Resources.Bank_ArmEconomBank, true, true, 9);
        /// <summary>
        /// Both demo entries share Bank.Demo and the default icon; only their values and captions
        /// tell them apart.
        /// </summary>
        public static readonly IBBankSE QuataVikDemo777 = new IBBankSE(nameof(QuataVikDemo777), "777", Bank.Demo, "default.svg", () => Resources.Bank_Demo777, true, false, 10);
        public static readonly IBBankSE QuataVikDemo888 = new IBBankSE(nameof(QuataVikDemo888), "888", Bank.Demo, "default.svg", () => Resources.Bank_Demo888, true, false, 11);
    }
}
