/*
 * Holds one shared item-list grid definition for invoices and the routine that fills any grid with
 * the standard invoice columns. The static constructor builds Grid and passes it to
 * AddDefinitionsToMTInvoiceGrid, so the columns are in place before Grid is first read. Other
 * definitions in this assembly can call the same method on their own grids to get identical
 * columns.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;
using Ardalis.SmartEnum;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.Common.Documents.Definition;

public static class InvoiceBase
{
    /// <summary>
    /// Стандартный грид товаров.
    /// </summary>
    public static GridDefinition Grid;

    static InvoiceBase()
    {
        #region Товары, Товарный перечень
        // The grid is named with nameof on MTList, so its name follows that property if the
        // property is renamed.
        Grid = new GridDefinition(nameof(Models.Documents.MTInvoiceBase.MTList), () => CommonResources.ItemList, true, true);

        AddDefinitionsToMTInvoiceGrid(Grid);
        #endregion
    }

    #region AddDefinitionToGrid
    internal static void AddDefinitionsToMTInvoiceGrid(GridDefinition grid)
    {
        #region Общие поля
        // The width is the digit count of int.MaxValue: "2147483647".Length is 10, cast to short,
        // so any int row number fits.
        grid.AddFieldDefinition(new NumberFieldDefinition("RowID", () => Resources.RowID,
              (short)int.MaxValue.ToString().Length, 0, true, false, typeof(int), true, null, "RowId"));
        #endregion
        // ItemType is backed by the GoodsTypesSE smart enum rather than a plain string.
        grid.AddFieldDefinition(new SmartEnumFieldDefinition("ItemType", () => CommonResources.TypeWord,
          typeof(GoodsTypesSE), true, true, default, null, null, "Type", false, '0'));
        grid.AddFieldDefinition(new StringFieldDefinition("ItemCode", () => CommonResources.Code, 20,
              true, true, null, "Code"));

        grid.AddFieldDefinition(new StringFieldDefinition("ItemName", () => CommonResources.Name, 200, false, true, null, "Name"));
        grid.AddFieldDefinition(new StringFieldDefinition("UnitCode", () => CommonResources.Unit, 3,
              true, true, null, "Unit"));
        grid.AddFieldDefinition(new StringFieldDefinition("UnitBrief", () => CommonResources.Brief, 6, false, true, null, "UnitAbbreviation"));
        grid.AddFieldDefinition(new PercentFieldDefinition("Discount", () => CommonResources.DiscountPercent, false, false, true, null, "DiscountPercent"));
        grid.AddFieldDefinition(new PriceFieldDefinition("DiscountPrice", () => CommonResources.DiscountedPrice, false, true, null, "DiscountedPrice"));
        grid.AddFieldDefinition(new SumFieldDefinition("Summa", () => CommonResources.Summa, false, true, true, null, "DiscountedAmount"));
        grid.AddFieldDefinition(new BoolFieldDefinition("VAT", () => CommonResources.OptionsVAT, true, true, null, "VAT"));
    }
    #endregion
}
