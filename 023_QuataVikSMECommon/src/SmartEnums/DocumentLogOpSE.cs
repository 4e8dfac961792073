/*
 * Defines a closed set of byte-coded document log operations, each pairing a stable name, a
 * numeric code and a caption that is looked up only when needed. Ardalis SmartEnum picks up the
 * public static readonly fields of the type, so every field declared here becomes a member for
 * lookup by value or by name. The byte code identifies the operation. The caption lambda runs only
 * when display text is asked for.
 */
using Ardalis.SmartEnum;

namespace QuataVik.SME.Common.SmartEnums;

/// <summary>  Определения по видам операций с документом, выполняемых  с ним (таблица LOGOPS) </summary>
public class DocumentLogOpSE : ASSmartEnum<DocumentLogOpSE, byte>
{
    /// <summary>
    /// Protected, so members can only be added inside this class or a subclass. The caption is
    /// passed as a delegate, so the resource string is read on each call rather than fixed when the
    /// static field is created.
    /// </summary>
    protected DocumentLogOpSE(string name, byte value, Func<string> caption) : base(name, value, caption)
    {}

    /// <summary>
    /// Codes run from 1 to 15 without gaps. A new operation needs an unused byte value, at most
    /// 255, because the code, not the name, is what a value lookup matches.
    /// </summary>
    public static readonly DocumentLogOpSE Created = new DocumentLogOpSE(nameof(Created), 1, () => Resources.Created);
    public static readonly DocumentLogOpSE Edited = new DocumentLogOpSE(nameof(Edited), 2, () => Resources.Edited);
    public static readonly DocumentLogOpSE ExportedToBank = new DocumentLogOpSE(nameof(ExportedToBank), 3, () => Resources.ExportedToBank);
    public static readonly DocumentLogOpSE Imported = new DocumentLogOpSE(nameof(Imported), 4, () => Resources.Imported);
    public static readonly DocumentLogOpSE Converted = new DocumentLogOpSE(nameof(Converted), 5, () => Resources.Converted);
    public static readonly DocumentLogOpSE MadeDraft = new DocumentLogOpSE(nameof(MadeDraft), 6, () => Resources.MadeDraft);
    /// <summary>
    /// The member name and the resource key differ here (MadeProcessed), as they do for codes 10
    /// and 11. Searching the resources by member name will not find the caption.
    /// </summary>
    public static readonly DocumentLogOpSE Processed = new DocumentLogOpSE(nameof(Processed), 7, () => Resources.MadeProcessed);
    public static readonly DocumentLogOpSE EntriesDeleted = new DocumentLogOpSE(nameof(EntriesDeleted), 8, () => Resources.EntriesDeleted);
    public static readonly DocumentLogOpSE SystemEntriesGenerated = new DocumentLogOpSE(nameof(SystemEntriesGenerated), 9, () => Resources.SystemEntriesGenerated);
    public static readonly DocumentLogOpSE EditedOnlyCodeOfDirectories = new DocumentLogOpSE(nameof(EditedOnlyCodeOfDirectories), 10, () => Resources.EditedCodeOfDirectories); 
    public static readonly DocumentLogOpSE OrderNumberChanged = new DocumentLogOpSE(nameof(OrderNumberChanged), 11, () => Resources.DayOrderNumberChanged); 
    public static readonly DocumentLogOpSE VersionUpgraded = new DocumentLogOpSE(nameof(VersionUpgraded), 12, () => Resources.VersionUpgraded); 
    public static readonly DocumentLogOpSE ExportedToXML = new DocumentLogOpSE(nameof(ExportedToXML), 13, () => Resources.ExportedToXML);    
    public static readonly DocumentLogOpSE DateChanged = new DocumentLogOpSE(nameof(DateChanged), 14, () => Resources.DateChanged);
    public static readonly DocumentLogOpSE Deleted = new DocumentLogOpSE(nameof(Deleted), 15, () => Resources.Deleted);
}
