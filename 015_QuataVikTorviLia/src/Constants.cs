/*
 * Operation names are sent in the request model's operation field, and the terminal's reply must
 * carry the same name, or the client raises TorviLiaException. Report codes and the currency code
 * are also sent in that model.
 */
namespace QuataVik.TorviLia
{
    public class Constants
    {
        internal struct FinancialOperationType
        {
            public const string sale = "sale";
            public const string cash = "cash";
            public const string saleCash = "saleCash";
            public const string @void = "void";
            public const string refund = "refund";
            public const string settlement = "settlement";
        }

        internal struct AdministrativeOperationType
        {
            public const string getMerchantList = "getMerchantList";
            public const string getRecord = "getRecord";
            public const string report = "report";

            public const string test = "test";

            public const string ping = "ping";
        }

        /// <summary>
        /// A response whose operation is wait is not returned to callers. The client resets its
        /// cancellation deadline from that response's timeout and reads again.
        /// </summary>
        internal struct ManagingOperationType
        {
            public const string wait = "wait";
        }

        /// <summary>
        /// Cast to long and sent as functionCode in report requests.
        /// </summary>
        public enum FunctionCodes : long
        {
            Brief=1,
            Detailed=2,
            CopyLastReport=3
        }

        /// <summary>
        /// Sent as the currency field of sale, refund, cash and saleCash requests.
        /// </summary>
        public const int amdISONumeric = 51;
    }
}
