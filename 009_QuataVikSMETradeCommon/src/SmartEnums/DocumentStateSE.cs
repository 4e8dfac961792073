/*
 * Defines document states as byte-valued smart enums that also carry a ValueUI string alongside
 * the stored value.
 */
#nullable disable
using QuataVik.SME.Common.SmartEnums;
using System;

namespace QuataVik.SME.Trade.Common.SmartEnums
{
    [SmartEnumPartial(SmartEnumType.Construct)]
    [SmartEnumProviderSupport(2, "DocumentStates")]
    [SmartEnumPartial(SmartEnumType.Export)]
    public class DocumentStateSE : ASSmartEnum<DocumentStateSE, byte>
    {
        /// <summary>
        /// Has a public setter on shared static instances, so assigning it changes the text for
        /// every user of that state. Instances built with the three-argument constructor leave it
        /// null.
        /// </summary>
        public string ValueUI { get; set; }

        protected DocumentStateSE(string name, byte value, Func<string> caption) : base(name, value, caption)
        {
        }

        protected DocumentStateSE(string name, byte value, string valueUI, Func<string> caption) : base(name, value, caption) { ValueUI = valueUI; }

        public static readonly DocumentStateSE DraftOrProcessed = new DocumentStateSE("DraftOrProcessed", 0, "0", () => { return SME.Common.Resources.DraftOrProcessed; });
        public static readonly DocumentStateSE Draft = new DocumentStateSE("Draft", 1, "1", () => { return SME.Common.Resources.Draft; });
        public static readonly DocumentStateSE Processed = new DocumentStateSE("Processed", 2, "2", () => { return SME.Common.Resources.Processed; });
        /// <summary>
        /// Has value 99 but ValueUI "3", so ValueUI is not the value rendered as text, and mapping
        /// between the two has to go through this instance.
        /// </summary>
        public static readonly DocumentStateSE Deleted = new DocumentStateSE("Deleted", 99, "3", () => { return SME.Common.Resources.DeletedState; });
    }
}
