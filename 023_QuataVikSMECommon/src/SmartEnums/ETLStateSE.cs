/*
 * Marks whether an object takes part in ETL exchange, using the string codes "0", "1" and "2".
 * These exist both as consts for case labels and as members for lookup.
 */
using Ardalis.SmartEnum;

namespace QuataVik.SME.Common.SmartEnums;

/// <summary> Состояние ETL объекта </summary>
[SmartEnumProviderSupport(1, "ETLStates")] 
public class ETLStateSE : ASSmartEnum<ETLStateSE, string>
{
    /// <summary>
    /// Values are compared as exact strings, so "00" or " 1" match no member.
    /// </summary>
    public const string NotForExportConst = "0"; // Не для обмена     
    public const string ForExportConst    = "1"; // Для обмена
    public const string ExportedConst     = "2"; // Перенесено

    protected ETLStateSE(string name, string value, Func<string> caption) : base(name, value, caption)
    {}
    
    public static readonly ETLStateSE NotForExport = new ETLStateSE(nameof(NotForExport), NotForExportConst, () => Resources.NotForETLExport);
    public static readonly ETLStateSE ForExport    = new ETLStateSE(nameof(ForExport), ForExportConst, () => Resources.ForETLExport);
    public static readonly ETLStateSE Exported     = new ETLStateSE(nameof(Exported), ExportedConst, () => Resources.ETLExported);
}
