/*
 * Lists the ways a bank connection can be set up, as a string-valued smart enum with captions from
 * Resources and an OrderID for each mode.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Core.UI.SmartEnums
{
    [SmartEnumProviderSupport((short)3, "ConnectionMode")]
    public class IBConnectionModesSE : ASSmartEnum<IBConnectionModesSE, string>
    {
        /// <summary>
        /// In the four entries below, OrderID matches the numeric form of the Value, from "0" for
        /// NotConnected to "3" for BankDefault.
        /// </summary>
        public short OrderID { get; }

        public static readonly IBConnectionModesSE NotConnected = new IBConnectionModesSE(nameof(NotConnected), "0", () => Resources.IsNotConnected, 0);
        public static readonly IBConnectionModesSE InternetBank = new IBConnectionModesSE(nameof(InternetBank), "1", () => Resources.InternetBankWithoutAS, 1);
        public static readonly IBConnectionModesSE OpenBank = new IBConnectionModesSE(nameof(OpenBank), "2", () => Resources.InternetBankNewProtocol, 2);
        public static readonly IBConnectionModesSE BankDefault = new IBConnectionModesSE(nameof(BankDefault), "3", () => Resources.DefaultValue, 3);

        /// <summary>
        /// The constructor is private, so these four modes are the only ones.
        /// </summary>
        private IBConnectionModesSE(string name, string value, Func<string> caption, short orderId) : base(name, value, caption)
        {
            OrderID = orderId;
        }
    }
}
