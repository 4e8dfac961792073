/*
 * Lists the three document states, each with a byte code for lookup and a separate string ValueUI
 * used as the value shown in the interface.
 */
using Ardalis.SmartEnum;

namespace QuataVik.SME.Common.SmartEnums;

/// <summary> Состояние документа </summary>
[SmartEnumProviderSupport(2, "DocumentStates")]
[SmartEnumPartial(SmartEnumType.Base)]
public class DocumentStateSE : ASSmartEnum<DocumentStateSE, byte>
{
    /// <summary>
    /// Has a public setter. Only the four-argument constructor fills it; the other constructor
    /// leaves it null.
    /// </summary>
    public string ValueUI { get; set; }

    protected DocumentStateSE(string name, byte value, Func<string> caption) : base(name, value, caption)
    {}
    
    protected DocumentStateSE(string name, byte value, string valueUI, Func<string> caption) : base(name, value, caption) {
        ValueUI = valueUI;
    }
    
    public static readonly DocumentStateSE Draft = new DocumentStateSE(nameof(Draft), 1, "1", () => Resources.Draft);
    public static readonly DocumentStateSE Processed = new DocumentStateSE(nameof(Processed), 2, "2", () => Resources.Processed);
    /// <summary>
    /// The code here is 99 while ValueUI is "3", so neither can be derived from the other. Draft
    /// and Processed happen to match (1 and "1", 2 and "2").
    /// </summary>
    public static readonly DocumentStateSE Deleted = new DocumentStateSE(nameof(Deleted), 99, "3", () => Resources.DeletedState);
}
