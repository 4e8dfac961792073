/*
 * Appends two columns to a grid supplied by the caller: a partner code column built as a
 * PartnerFieldDefinition and a 50-character partner name column. Being internal, it can only be
 * reached from this assembly.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Trade.Common.PersistableObject;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.Common.Documents.Definition;

public static class PartnerBonusGroupCorrectBase
{
    /// <summary>
    /// Добавление полей в грид
    /// </summary>
    internal static void AddDefToPartBonusGroupCorrectGrid(GridDefinition grid)
    {
        grid.AddFieldDefinition(new PartnerFieldDefinition("PartCode", () => Resources.PartnerCode, false, false, true));
        grid.AddFieldDefinition(new StringFieldDefinition("PartName", () => CommonResources.Name, 50, false, true));
    }
}
