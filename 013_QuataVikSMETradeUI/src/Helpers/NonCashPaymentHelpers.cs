/*
 * Supplies the non-cash payment choices shown in the UI and maps payment types to ECR
 * payment-system codes. GetNonCashPayments builds two lists on its first call and caches them in
 * static fields. GetPaymentItem looks items up in the full list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using static QuataVik.SME.Common.Constants.Common;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Helpers;

public static class NonCashPaymentHelpers
{
    #region Items

    /// <summary>
    /// Wraps one payment method; Caption and ItemImage are read from it on each access, and the
    /// image comes from the PaymentSystems/ folder.
    /// </summary>
    public class NonCashPaymentItem
    {
        public string Caption => PaymentType.Caption;

        public ImageSource ItemImage => ImageService.GetImage(PaymentType.ImagePath, false, "PaymentSystems/");

        public NonCashPaymentMethodsSE PaymentType { get; }

        public NonCashPaymentItem(NonCashPaymentMethodsSE paymentType)
        {
            PaymentType = paymentType;
        }
    }

    #endregion

    private static List<NonCashPaymentItem> nonCashPaymentItemsWithCardTypes;
    private static List<NonCashPaymentItem> nonCashPaymentItems;

    /// <summary>
    /// Both lists are filled together on the first call, which is detected only by the full list
    /// being null. The short list leaves out ARCA, VISA, MASTER, AMEX and MIR and shares the same
    /// item instances with the full list for every other method. The cached list itself is
    /// returned, so a caller that changes it changes what later calls see.
    /// </summary>
    public static List<NonCashPaymentItem> GetNonCashPayments(bool withCardTypes = true)
    {
        if (nonCashPaymentItemsWithCardTypes is null)
        {
            nonCashPaymentItemsWithCardTypes = [];
            nonCashPaymentItems = [];
            var item = new NonCashPaymentItem(NonCashPaymentMethodsSE.None);
            nonCashPaymentItemsWithCardTypes.Add(item);
            nonCashPaymentItems.Add(item);
            item = new NonCashPaymentItem(NonCashPaymentMethodsSE.CardPayment);
            nonCashPaymentItemsWithCardTypes.Add(item);
            nonCashPaymentItems.Add(item);
            nonCashPaymentItemsWithCardTypes.Add(new NonCashPaymentItem(NonCashPaymentMethodsSE.ARCA));
            nonCashPaymentItemsWithCardTypes.Add(new NonCashPaymentItem(NonCashPaymentMethodsSE.VISA));
            nonCashPaymentItemsWithCardTypes.Add(new NonCashPaymentItem(NonCashPaymentMethodsSE.MASTER));
            nonCashPaymentItemsWithCardTypes.Add(new NonCashPaymentItem(NonCashPaymentMethodsSE.AMEX));
            nonCashPaymentItemsWithCardTypes.Add(new NonCashPaymentItem(NonCashPaymentMethodsSE.MIR));

            item = new NonCashPaymentItem(NonCashPaymentMethodsSE.PayX);
            nonCashPaymentItemsWithCardTypes.Add(item);
            nonCashPaymentItems.Add(item);
            item = new NonCashPaymentItem(NonCashPaymentMethodsSE.Idram);
            nonCashPaymentItemsWithCardTypes.Add(item);
            nonCashPaymentItems.Add(item);
            item = new NonCashPaymentItem(NonCashPaymentMethodsSE.InecoPay);
            nonCashPaymentItemsWithCardTypes.Add(item);
            nonCashPaymentItems.Add(item);
            item = new NonCashPaymentItem(NonCashPaymentMethodsSE.Telcell);
            nonCashPaymentItemsWithCardTypes.Add(item);
            nonCashPaymentItems.Add(item);
        }
        if (!withCardTypes) return nonCashPaymentItems;
        return nonCashPaymentItemsWithCardTypes;
    }

    public static int? GetECRPaymentSystem(NonCashPaymentType paymentMethod)
    {
        // CardPayment, the card brands and BankCredit all map to 1, and the other listed types
        // each have their own code. Any other type reaches default, and because every other arm is
        // int, that default is 0.
        return paymentMethod switch
        {
            NonCashPaymentType.CardPayment or NonCashPaymentType.AMEX or NonCashPaymentType.MASTER
                or NonCashPaymentType.VISA or NonCashPaymentType.BankCredit or NonCashPaymentType.MIR => int.Parse("1"),
            NonCashPaymentType.ARCA => int.Parse("17"),
            NonCashPaymentType.AmeriaBranch => int.Parse("13"),
            NonCashPaymentType.Prasslor => int.Parse("18"),
            NonCashPaymentType.PayX => int.Parse("11"),
            NonCashPaymentType.Idram => int.Parse("10"),
            _ => default
        };
    }

    /// <summary>
    /// An unknown value returns null. A known value is searched in the full list, so a method
    /// absent from that list also returns null.
    /// </summary>
    public static NonCashPaymentItem GetPaymentItem(short nonCashPaymentMethod)
    {
        if (NonCashPaymentMethodsSE.TryFromValue(nonCashPaymentMethod, out var payment))
            return GetNonCashPayments().FirstOrDefault(x => x.PaymentType == payment);
        return null;
    }
}
