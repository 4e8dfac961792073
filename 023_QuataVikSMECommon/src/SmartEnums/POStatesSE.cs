
/*
 * Defines five states, each pairing a member name with a one-character string value from "0" to
 * "4" and a caption that is read from Resources only when its delegate is called. The provider
 * attribute records the value length 1 and the resource id b2bExportState.
 */
namespace QuataVik.SME.Common.SmartEnums;

[SmartEnumProviderSupport(1, "b2bExportState")]
public class POStatesSE : ASSmartEnum<POStatesSE, string>
{
    /// <summary>
    /// The values are also public constants so they can be used where a compile-time constant is
    /// required, such as case labels. Each constant must stay equal to the value of its member
    /// below.
    /// </summary>
    public const string ForSendConst = "0";
    public const string SendedByEMailStateConst = "1";
    public const string SendedByB2BStateConst = "2";
    public const string EmptySupplierConst = "3";
    public const string NoLinesInPOConst = "4";

    public POStatesSE(string name, string value, Func<string> caption) : base(name, value, caption)
    {
    }

    public static readonly POStatesSE ForSend = new(nameof(ForSend), ForSendConst,() => Resources.ForSend);
    public static readonly POStatesSE SendedByEMailState = new(nameof(SendedByEMailState), SendedByEMailStateConst,() => Resources.SendedbyEMail);
    public static readonly POStatesSE SendedByB2BState = new(nameof(SendedByB2BState), SendedByB2BStateConst, () => Resources.Sendedbyb2b);
    public static readonly POStatesSE EmptySupplier = new(nameof(EmptySupplier), EmptySupplierConst, () => Resources.EmptySupplier);
    public static readonly POStatesSE NoLinesInPO = new(nameof(NoLinesInPO), NoLinesInPOConst, () => Resources.NoLinesINPO);
}
