
/*
 * Closed two-member smart enum with byte values 1 and 2. The private constructor means no
 * instances beyond the two static fields can exist, and captions are read from Resources lazily.
 */
namespace QuataVik.SME.Common.SmartEnums;

[SmartEnumProviderSupport(1, "Print")]
public class PrintPreviewSelectedModeSE : ASSmartEnum<PrintPreviewSelectedModeSE, byte>
{
    private PrintPreviewSelectedModeSE(string name, byte value, Func<string> captionDelegate) : base(name, value, captionDelegate)
    {
    }

    public static readonly PrintPreviewSelectedModeSE CurrentRow = new(nameof(CurrentRow), 1, () => Resources.CurrentRowMode);
    public static readonly PrintPreviewSelectedModeSE SelectedRows = new(nameof(SelectedRows), 2, () => Resources.SelectedRowsMode);
}
