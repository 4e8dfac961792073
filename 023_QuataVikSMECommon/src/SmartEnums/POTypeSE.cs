
/*
 * Two-member smart enum with short values 1 and 2. Captions come from Resources each time the
 * delegate is called, not at construction.
 */
namespace QuataVik.SME.Common.SmartEnums;

[SmartEnumProviderSupport(1, "TypeWord")]
public class POTypeSE : ASSmartEnum<POTypeSE, short>
{
    public POTypeSE(string name, short value, Func<string> caption) : base(name, value, caption)
    {
    }

    public static readonly POTypeSE Directory = new(nameof(Directory), 1, () => Resources.Directory);
    public static readonly POTypeSE Document = new(nameof(Document), 2, () => Resources.Document);
}
