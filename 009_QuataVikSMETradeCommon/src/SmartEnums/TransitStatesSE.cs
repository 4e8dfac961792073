/*
 * Defines two transit states with short values: InTransit 0 and Completed 1. It has no constants,
 * so comparisons go through the instances or their values.
 */
using QuataVik.SME.Common.SmartEnums;
using System;
using static Ardalis.SmartEnum.SmartEnum<
    QuataVik.SME.Trade.Common.SmartEnums.TransitStatesSE, short>;

namespace QuataVik.SME.Trade.Common.SmartEnums
{
    [SmartEnumProviderSupport(1, "State")]
    public class TransitStatesSE : ASSmartEnum<TransitStatesSE, short>
    {
		public TransitStatesSE(string name, short value, Func<string> caption)
            : base(name, value, caption) { }

		/// <summary>
		/// The zero value is InTransit, so a zero short maps to the in-transit state, not to
		/// completion.
		/// </summary>
		public static readonly TransitStatesSE InTransit = new TransitStatesSE("InTransit", 0, () => Resources.InTransit);
		public static readonly TransitStatesSE Completed = new TransitStatesSE("Completed", 1, () => Resources.Completed);
	}
}
