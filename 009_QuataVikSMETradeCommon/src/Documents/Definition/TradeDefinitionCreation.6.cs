/*
 * Builds the document definition for the MTExpense document type, made of header fields and one
 * line-item grid named MTList. CreateMTExpense creates the definition with its settings and
 * registers the header fields on it. It then fills a GridDefinition with row fields, attaches it,
 * and returns the result as a DocDefinition. Each call builds a new object.
 */
using System;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.Documents.Definition;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;
using CommonResources = QuataVik.SME.Common.Resources;
namespace QuataVik.SME.Trade.Common.Documents.Definition;

public static partial class TradeDefinitionCreation
{

	#region RegionCreateDefinitionXXX
	public static DocDefinition CreateMTExpense()
	{
		// Fields and Grids use case-insensitive ordinal comparers, so keys that differ only in
		// letter case are treated as the same key. BaseDocTypes stores the two stock-taking
		// document types as short codes cast from their smart-enum values.
		TradeDocDefinition definition = new TradeDocDefinition(DocumentTypeSE.MTExpense)
		{
			AllowStoreAsDraft = true,
			IsDocNumberUnique = false,
			NextDocNumParamId = 71,
			HelpId = "Warehouse_Documents_WriteOff",
			Fields = new(StringComparer.OrdinalIgnoreCase),
			Grids = new(StringComparer.OrdinalIgnoreCase),
			IsExchangeable = true,
			RelatedProvidersAccessIds =
				[
						UserAccessIdSE.DocumentsJournal.Value,
						UserAccessIdSE.WarehouseDocumentsJournal.Value,
						UserAccessIdSE.MatRepOperationsJournal.Value,
						UserAccessIdSE.MatRepTAccount.Value
				],
			BaseDocTypes =
				[
						(short)DocumentTypeSE.MTStockTaking,
						(short)DocumentTypeSE.MTStockTakingRetail
				]
		};

		// Each label is passed as a lambda rather than a string. The resource text is therefore
		// read when the label is requested, not when the definition is built.
		definition.AddFieldDefinition(new DateFieldDefinition("DocDate", () => CommonResources.DateWord, true));
		definition.AddFieldDefinition(new StringFieldDefinition("DocNum", () => CommonResources.DocNumber, 12, true));
		definition.AddFieldDefinition(new StringFieldDefinition("Storage", () => CommonResources.Storage, 5, true));
		definition.AddFieldDefinition(new StringFieldDefinition("CurrCode", () => CommonResources.Curr, 3, true));
		definition.AddFieldDefinition(new StringFieldDefinition("Comment", () => CommonResources.Comment, 255));
		definition.AddFieldDefinition(new StringFieldDefinition("Owner", () => CommonResources.DocOwner, 50));
		definition.AddFieldDefinition(new StringFieldDefinition("Trust", () => CommonResources.Trust, 6));
		definition.AddFieldDefinition(new StringFieldDefinition("Mediator", () => CommonResources.Mediator, 50));
		definition.AddFieldDefinition(new StringFieldDefinition("Machine", () => CommonResources.Machine, 9));
		definition.AddFieldDefinition(new StringFieldDefinition("Chief", () => CommonResources.ChAccPost1, 100));
		definition.AddFieldDefinition(new StringFieldDefinition("Allower", () => CommonResources.Allower, 50));
		definition.AddFieldDefinition(new StringFieldDefinition("Demand", () => CommonResources.Demand, 255));

		// The grid gets all its row fields before AddGridDefinition receives it, so it is complete
		// when attached.
		GridDefinition MTList = new GridDefinition("MTList", () => Resources.MTLIST, true);
		// The width expression evaluates to 10, the digit count of int.MaxValue (2147483647), so
		// any positive int row identifier fits.
		MTList.AddFieldDefinition(new NumberFieldDefinition("RowID", () => Resources.RowID, (short)int.MaxValue.ToString().Length, 0, true));
		MTList.AddFieldDefinition(new StringFieldDefinition("MTCode", () => CommonResources.Code, 20, true));
		MTList.AddFieldDefinition(new StringFieldDefinition("MTName", () => CommonResources.Name, 200));
		MTList.AddFieldDefinition(new StringFieldDefinition("UnitCode", () => CommonResources.Unit, 3, true));
		MTList.AddFieldDefinition(new StringFieldDefinition("UnitBrief", () => CommonResources.Brief, 6));
		MTList.AddFieldDefinition(new QuantityFieldDefinition("Quantity", () => CommonResources.Quantity));
		MTList.AddFieldDefinition(new PriceFieldDefinition("SalePrice", () => CommonResources.MTTAccSalePrice));
		MTList.AddFieldDefinition(new SumFieldDefinition("Summa", () => CommonResources.Summa, false, false, true));
		definition.AddGridDefinition(MTList);

		// The method's return type is DocDefinition, so callers see the TradeDocDefinition only
		// through that base type unless they cast.
		return definition;
	}

	#endregion RegionCreateDefinitionXXX

}
