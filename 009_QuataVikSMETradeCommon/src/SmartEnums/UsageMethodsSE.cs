/*
 * Defines ten fixed instances of a string-valued smart enum. Each instance has a member name taken
 * from nameof, one of the codes "1" to "10", and a caption built from Resources. The constants
 * expose the same codes as compile-time values.
 */
using QuataVik.SME.Common.SmartEnums;
using System;

namespace QuataVik.SME.Trade.Common.SmartEnums
{
   [SmartEnumProviderSupport(2, "UsageMethods")]
   public class UsageMethodsSE : ASSmartEnum<UsageMethodsSE, string>
   {
      #region Constants

      /// <summary>
      /// Each constant is the value stored by the instance of the same name below. Because these
      /// are const rather than static readonly, they can be used as case labels in switch
      /// statements over raw codes.
      /// </summary>
      public const string GoodDiscountPercentConst = "1";
      public const string ScaleConst = "2";
      public const string PartnerCardConst = "3";
      public const string DiscountPriceTypeConst = "4";
      public const string DiscountPercentConst = "5";
      public const string ShowMessageConst = "6";
      public const string FixedDiscountAmountConst = "7";
      public const string GiftWithLowestPriceConst = "8";
      public const string GiftConst = "9";
      public const string GiftSetConst = "10";

      #endregion

      /// <summary>
      /// The constructor passes all three arguments straight to the base class and adds no checks
      /// of its own.
      /// </summary>
      public UsageMethodsSE(string name, string value, Func<string> caption) : base(name, value, caption)
      {
      }

      /// <summary>
      /// Captions are passed as delegates rather than strings, so Resources is read each time the
      /// delegate is invoked, not when this field is initialized.
      /// </summary>
      public static readonly UsageMethodsSE GoodDiscountPercent = new UsageMethodsSE(nameof(GoodDiscountPercent), GoodDiscountPercentConst, () => Resources.UseSelectedPercentDiscount);
      public static readonly UsageMethodsSE Scale = new UsageMethodsSE(nameof(Scale), ScaleConst, () => Resources.BonusAccumulationMethodScale);
      public static readonly UsageMethodsSE PartnerCard = new UsageMethodsSE(nameof(PartnerCard), PartnerCardConst, () => Resources.BonusAccumulationMethodPartnerCard);
      public static readonly UsageMethodsSE DiscountPriceType = new UsageMethodsSE(nameof(DiscountPriceType), DiscountPriceTypeConst, () => Resources.UseDiscountPriceType);
      public static readonly UsageMethodsSE DiscountPercent = new UsageMethodsSE(nameof(DiscountPercent), DiscountPercentConst, () => Resources.UseDiscountPercent);
      public static readonly UsageMethodsSE ShowMessage = new UsageMethodsSE(nameof(ShowMessage), ShowMessageConst, () => Resources.ShowMessage);
      public static readonly UsageMethodsSE FixedDiscountAmount = new UsageMethodsSE(nameof(FixedDiscountAmount), FixedDiscountAmountConst, () => Resources.FixedDiscountAmount);
      public static readonly UsageMethodsSE GiftWithLowestPrice = new UsageMethodsSE(nameof(GiftWithLowestPrice), GiftWithLowestPriceConst, () => Resources.GiftWithLowestPrice);
      /// <summary>
      /// The caption joins two resource strings with a single space, for example the Gift text
      /// followed by the DiscountByGiftSumm text.
      /// </summary>
      public static readonly UsageMethodsSE Gift = new UsageMethodsSE(nameof(Gift), GiftConst, () => $"{Resources.Gift} {Resources.DiscountByGiftSumm}");
      public static readonly UsageMethodsSE GiftSet = new UsageMethodsSE(nameof(GiftSet), GiftSetConst, () => $"{Resources.GiftSet} {Resources.DiscountByGiftSumm}");
   }
}
