/*
 * Names the two device kinds ElScale and Terminal as string-valued smart enums.
 */
#nullable disable
using QuataVik.SME.Common.SmartEnums;
using System;

namespace QuataVik.SME.Trade.Common.SmartEnums
{
    [SmartEnumProviderSupport(1, "DeviceType")]
    public class DeviceTypesSE : ASSmartEnum<DeviceTypesSE, string>
    {
        /// <summary>
        /// The values are also public string constants so they can appear in switch case labels and
        /// attribute arguments, which static readonly instances cannot.
        /// </summary>
        public const string ElScaleConst = "1";
        public const string TerminalConst = "2";

        public static readonly DeviceTypesSE ElScale = new DeviceTypesSE("ElScale", ElScaleConst, () => { return Resources.ElScale; });
        public static readonly DeviceTypesSE Terminal = new DeviceTypesSE("Terminal", TerminalConst, () => { return Resources.Terminal; });

        public DeviceTypesSE(string name, string value, Func<string> captionDelegate) : base(name, value, captionDelegate)
        {
        }
    }
}
