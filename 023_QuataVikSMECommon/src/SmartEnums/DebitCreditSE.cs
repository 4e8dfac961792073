/*
 * Debit and credit sides keyed by the letters "D" and "C"; the captions come from nameof, so they
 * equal the names and are not localised.
 */
namespace QuataVik.SME.Common.SmartEnums {
    public class DebitCreditSE : ASSmartEnum<DebitCreditSE, string> {
        protected DebitCreditSE(string name, string value, Func<string> caption) : base(name, value, caption) { }
        public static readonly DebitCreditSE Debit = new DebitCreditSE(nameof(Debit), "D", () => nameof(Debit));
        public static readonly DebitCreditSE Credit = new DebitCreditSE(nameof(Credit), "C", () => nameof(Credit));
    }
}
