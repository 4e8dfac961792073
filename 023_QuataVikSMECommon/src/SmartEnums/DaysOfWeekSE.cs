/*
 * Days of the week as int-valued instances, numbered 1 for Monday to 7 for Sunday and captioned
 * from the numbered DayOfWeekString resources.
 */
namespace QuataVik.SME.Common.SmartEnums {
    [SmartEnumProviderSupport(1, nameof(Resources.DaysOfWeek))]
    public class DaysOfWeekSE : ASSmartEnum<DaysOfWeekSE, int> {
        /// <summary>
        /// This numbering differs from System.DayOfWeek, where Sunday is 0 and Monday is 1. Casting
        /// a DayOfWeek to int matches Monday to Saturday directly, but Sunday gives 0, which no
        /// instance has, so it must be mapped to 7. A lookup by 0 or 8 finds nothing.
        /// </summary>
        public DaysOfWeekSE(string name, int value, Func<string> caption) : base(name, value, caption) { }
        /// <summary>
        /// Երկուշաբթի
        /// </summary>
        public static readonly DaysOfWeekSE Monday = new DaysOfWeekSE(nameof(Monday), 1, () => Resources.DayOfWeekString1);
        /// <summary>
        /// Երեքշաբթի
        /// </summary>
        public static readonly DaysOfWeekSE Tuesday = new DaysOfWeekSE(nameof(Tuesday), 2, () => Resources.DayOfWeekString2);
        /// <summary>
        /// Չորեքշաբթի
        /// </summary>
        public static readonly DaysOfWeekSE Wednesday = new DaysOfWeekSE(nameof(Wednesday), 3, () => Resources.DayOfWeekString3);
        /// <summary>
        /// Հինգշաբթի
        /// </summary>
        public static readonly DaysOfWeekSE Thursday = new DaysOfWeekSE(nameof(Thursday), 4, () => Resources.DayOfWeekString4);
        /// <summary>
        /// Ուրբաթ
        /// </summary>
        public static readonly DaysOfWeekSE Friday = new DaysOfWeekSE(nameof(Friday), 5, () => Resources.DayOfWeekString5);
        /// <summary>
        /// Շաբաթ
        /// </summary>
        public static readonly DaysOfWeekSE Saturday = new DaysOfWeekSE(nameof(Saturday), 6, () => Resources.DayOfWeekString6);
        /// <summary>
        /// Կիրակի
        /// </summary>
        public static readonly DaysOfWeekSE Sunday = new DaysOfWeekSE(nameof(Sunday), 7, () => Resources.DayOfWeekString7);
    }
}
