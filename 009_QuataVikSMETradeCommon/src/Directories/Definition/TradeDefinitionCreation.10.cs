/*
 * Builds the definitions of several trade reference directories, one static factory method per
 * directory type. Each method creates a new TradeDirectoryDefinition, sets its help id, exchange
 * flag and a case-insensitive field map, records the user access ids and cache ids tied to it,
 * then adds its fields in a fixed order and returns it. The methods share no state, so a caller
 * may change a returned definition without affecting any other. Field captions are passed as
 * static lambdas, so the resource text is read each time a lambda is invoked, not when the
 * definition is built.
 */
using System;
using System.Collections.Generic;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.SmartEnums;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.Directories.Definition;

using Resources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

public static partial class TradeDefinitionCreation
{
	#region Внешние Товары

	public static TradeDirectoryDefinition CreatePartnersGood()
	{
		// Fields is set in the object initializer, so it already exists when the first
		// AddFieldDefinition call below runs. With OrdinalIgnoreCase, keys such as "code" and
		// "Code" address the same entry.
		var definition =
			new TradeDirectoryDefinition(DirectoryTypeSE.PartnersGood)
			{
				HelpId         = "Purchases_Lists_ProductsAndServicesSubList_SuppliersMaterials",
				IsExchangeable = true,
				Fields         = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase)
			};
		// Each call allocates new sets, so the access id and cache id sets are never shared
		// between definitions.
		definition.RelatedProvidersAccessIds = new HashSet<short> { UserAccessIdSE.PartnersMT.Value };
		definition.RelatedCacheIds           = new HashSet<short> { (short)CacheIdSE.PartnerGoods.Value };

		// The partner reference takes the key "Code", the key every other method here uses for its
		// own code field, so a lookup by "Code" in this definition reaches the partner field.
		definition.AddFieldDefinition(
			new PartnerFieldDefinition(
				"Code",
				static () => Resources.Partner,
				false,
				false,
				true));

		definition.AddFieldDefinition(
			new StringFieldDefinition(
				"PartTIN",
				static () => Resources.OptionsTaxCode,
				20));

		definition.AddFieldDefinition(
			new SmartEnumFieldDefinition(
				"Type",
				static () => Resources.TypeWord,
				typeof(GoodsTypesSE),
				true,
				true,
				ValueMember.Code));

		definition.AddFieldDefinition(
			new StringFieldDefinition(
				"PartItemCode",
				static () => Resources.ExternalCode,
				60,
				true));

		definition.AddFieldDefinition(
			new StringFieldDefinition(
				"PartItemCaption",
				static () => Resources.ExternalName,
				255,
				true));

		definition.AddFieldDefinition(
			new StringFieldDefinition(
				"PartItemUnitName",
				static () => Resources.ExternalUnit,
				50,
				true));

		// Coeff is the only NumberFieldDefinition among these methods.
		definition.AddFieldDefinition(
			new NumberFieldDefinition(
				"Coeff",
				static () => Resources.Coefficient,
				10,
				4,
				true,
				false,
				null,
				true));

		// The width 20 given here equals the width of Code in CreatePrice, whose caption is
		// Product.
		definition.AddFieldDefinition(
			new StringFieldDefinition(
				"ItemCode",
				static () => Resources.InternalCode,
				20));

		// The width 3 equals the Code width in CreateQntUnit.
		definition.AddFieldDefinition(
			new StringFieldDefinition(
				"ItemUnit",
				static () => Resources.InternalUnit,
				3));

		return definition;
	}

	#endregion

	#region Цена товара

	public static TradeDirectoryDefinition CreatePrice()
	{
		var definition =
			new TradeDirectoryDefinition(DirectoryTypeSE.Price)
			{
				HelpId         = "Purchases_Lists_Productsandservicessublist_Prices",
				IsExchangeable = true,
				Fields         = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase)
			};
		definition.RelatedProvidersAccessIds = new HashSet<short> { UserAccessIdSE.MTPrices.Value };
		definition.RelatedCacheIds           = new HashSet<short> { CacheIdSE.CurrentPrices.Value };

		definition.AddFieldDefinition(
			new StringFieldDefinition(
				"Code",
				static () => Resources.Product,
				20,
				true));

		// PriceDate is the only DateFieldDefinition among these methods.
		definition.AddFieldDefinition(
			new DateFieldDefinition(
				"PriceDate",
				static () => Resources.DateWord,
				true));

		// The width 2 equals the Code width in CreatePriceType, so keep the two equal when
		// changing either.
		definition.AddFieldDefinition(
			new StringFieldDefinition(
				"PriceType",
				static () => Resources.PriceListType,
				2,
				true));

		// The width 3 equals the Code width in CreateQntUnit.
		definition.AddFieldDefinition(
			new StringFieldDefinition(
				"QntUnit",
				static () => Resources.Unit,
				3,
				true));

		// The width 3 equals the width of Curr in CreatePriceType.
		definition.AddFieldDefinition(
			new StringFieldDefinition(
				"Curr",
				static () => Resources.Curr,
				3,
				true));

		// ItemPrice is the only SumFieldDefinition among these methods.
		definition.AddFieldDefinition(
			new SumFieldDefinition(
				"ItemPrice",
				static () => Resources.Price,
				true,
				true,
				true));

		definition.AddFieldDefinition(
			new StringFieldDefinition(
				"Comment",
				static () => Resources.Comment,
				255));

		return definition;
	}

	#endregion

	#region Виды цен

	public static TradeDirectoryDefinition CreatePriceType()
	{
		// From this method on, every definition sets NextCodeParamId, and each one passes a
		// different number; CreatePartnersGood and CreatePrice leave it unset.
		var definition =
			new TradeDirectoryDefinition(DirectoryTypeSE.PriceType)
			{
				NextCodeParamId = 133,
				HelpId          = "Purchases_Lists_Productsandservicessublist_PricelistTypes",
				IsExchangeable  = true,
				Fields          = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase)
			};
		definition.RelatedProvidersAccessIds = new HashSet<short> { UserAccessIdSE.PriceTypes.Value };
		definition.RelatedCacheIds           = new HashSet<short> { (short)CacheIdSE.PriceTypes.Value };

		// Code, Name and Curr here are the only fields in these methods that pass the
		// publicApiProperty named argument.
		definition.AddFieldDefinition(
			new StringFieldDefinition(
				"Code",
				static () => Resources.Code,
				2,
				true,
				true,
				publicApiProperty: "Code"));

		definition.AddFieldDefinition(
			new StringFieldDefinition(
				"Name",
				static () => Resources.Name,
				50,
				true,
				true,
				publicApiProperty: "Name"));

		// The field key is "Curr" while the public API name is "Currency". They are separate
		// strings, so renaming one does not rename the other.
		definition.AddFieldDefinition(
			new StringFieldDefinition(
				"Curr",
				static () => Resources.Curr,
				3,
				true,
				true,
				publicApiProperty: "Currency"));

		// The value of RoundDegreesSE is stored, not its name, because of ValueMember.Code.
		// Renumbering that enum changes the meaning of saved data.
		definition.AddFieldDefinition(
			new SmartEnumFieldDefinition(
				"RoundDegree",
				static () => Resources.DegreeOfRound,
				typeof(RoundDegreesSE),
				true,
				true,
				ValueMember.Code,
				null,
				null,
				"RoundingDegree"));

		// As with RoundDegree, a separate string, "IncludingVAT", is passed last, while the field
		// key stays "IsWithInVAT".
		definition.AddFieldDefinition(
			new BoolFieldDefinition(
				"IsWithInVAT",
				static () => Resources.CostWithInVAT,
				false,
				true,
				null,
				"IncludingVAT"));

		return definition;
	}

	#endregion

	#region Производители товара

	public static TradeDirectoryDefinition CreateProducer()
	{
		// Producers and CreateProperty declare the same two fields with the same widths, 4 and 50.
		// The two definitions differ only in directory type, ids and help id.
		var definition =
			new TradeDirectoryDefinition(DirectoryTypeSE.Producers)
			{
				NextCodeParamId = 136,
				HelpId          = "Purchases_Lists_Otherlists_Manufacturers",
				IsExchangeable  = true,
				Fields          = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase)
			};
		definition.RelatedProvidersAccessIds = new HashSet<short> { UserAccessIdSE.Makers.Value };
		definition.RelatedCacheIds           = new HashSet<short> { CacheIdSE.Producers.Value };

		definition.AddFieldDefinition(
			new StringFieldDefinition(
				"Code",
				static () => Resources.Code,
				4,
				true));

		definition.AddFieldDefinition(
			new StringFieldDefinition(
				"Name",
				static () => Resources.Name,
				50,
				true));

		return definition;
	}

	#endregion

	#region Характеристика товара

	public static TradeDirectoryDefinition CreateProperty()
	{
		var definition =
			new TradeDirectoryDefinition(DirectoryTypeSE.Property)
			{
				NextCodeParamId = 137,
				HelpId          = "Purchases_Lists_Otherlists_PropertiesTypes",
				IsExchangeable  = true,
				Fields          = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase)
			};
		definition.RelatedProvidersAccessIds = new HashSet<short> { UserAccessIdSE.PropertiesTypes.Value };
		definition.RelatedCacheIds           = new HashSet<short> { CacheIdSE.Properties.Value };

		definition.AddFieldDefinition(
			new StringFieldDefinition(
				"Code",
				static () => Resources.Code,
				4,
				true));

		definition.AddFieldDefinition(
			new StringFieldDefinition(
				"Name",
				static () => Resources.Name,
				50,
				true));

		return definition;
	}

	#endregion

	#region Значения для типов характеристик

	public static TradeDirectoryDefinition CreatePropertyList()
	{
		var definition =
			new TradeDirectoryDefinition(DirectoryTypeSE.PropertyList)
			{
				NextCodeParamId = 10183,
				HelpId          = "Purchases_Lists_Otherlists_PropertiesValues",
				IsExchangeable  = true,
				Fields          = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase)
			};
		definition.RelatedProvidersAccessIds =
			new HashSet<short> { UserAccessIdSE.PropertiesListsValues.Value };
		// Both cache ids are listed, so this definition is tied to the Properties cache that
		// CreateProperty also names, as well as to its own PropertiesList cache.
		definition.RelatedCacheIds = new HashSet<short>
		{
			CacheIdSE.Properties.Value,
			CacheIdSE.PropertiesList.Value
		};

		// This is the only caption in these methods taken from TradeResources rather than
		// Resources. Its width 4 equals Code in CreateProperty, so the two should change together.
		definition.AddFieldDefinition(
			new StringFieldDefinition(
				"DestCode",
				static () => TradeResources.AttributeType,
				4,
				true));

		// Value codes here take width 20, compared with width 4 for the property type codes in
		// DestCode beside them.
		definition.AddFieldDefinition(
			new StringFieldDefinition(
				"Code",
				static () => Resources.Code,
				20,
				true));

		definition.AddFieldDefinition(
			new StringFieldDefinition(
				"Name",
				static () => Resources.Name,
				50,
				true));

		return definition;
	}

	#endregion

	#region Ед.измерения

	public static TradeDirectoryDefinition CreateQntUnit()
	{
		var definition =
			new TradeDirectoryDefinition(DirectoryTypeSE.QntUnit)
			{
				NextCodeParamId = 139,
				HelpId          = "Purchases_Lists_Productsandservicessublist_Units",
				IsExchangeable  = true,
				Fields          = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase)
			};
		definition.RelatedProvidersAccessIds = new HashSet<short> { UserAccessIdSE.QntUnits.Value };
		definition.RelatedCacheIds           = new HashSet<short> { CacheIdSE.QntUnits.Value };

		definition.AddFieldDefinition(
			new StringFieldDefinition(
				"Code",
				static () => Resources.Code,
				3,
				true));

		definition.AddFieldDefinition(
			new StringFieldDefinition(
				"Name",
				static () => Resources.Name,
				50,
				true));

		// Brief, width 6, follows Name. Apart from the other fields PriceType adds, this is the
		// only third field among the Code and Name directories here.
		definition.AddFieldDefinition(
			new StringFieldDefinition(
				"Brief",
				static () => Resources.Brief,
				6,
				true));

		return definition;
	}

	#endregion

	#region Сегменты

	public static TradeDirectoryDefinition CreateSegment()
	{
		var definition =
			new TradeDirectoryDefinition(DirectoryTypeSE.Segments)
			{
				NextCodeParamId = 10182,
				HelpId          = "Purchases_Lists_ProductsAndServicesSublist_ProductsSegments",
				IsExchangeable  = true,
				Fields          = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase)
			};
		definition.RelatedProvidersAccessIds = new HashSet<short> { UserAccessIdSE.Segments.Value };
		definition.RelatedCacheIds           = new HashSet<short> { CacheIdSE.Segments.Value };

		// Segments use code width 5, a width no other directory here uses.
		definition.AddFieldDefinition(
			new StringFieldDefinition(
				"Code",
				static () => Resources.Code,
				5,
				true));

		definition.AddFieldDefinition(
			new StringFieldDefinition(
				"Name",
				static () => Resources.Name,
				50,
				true));
		return definition;
	}

	#endregion

	#region Стандартный комментарий

	public static TradeDirectoryDefinition CreateStdCom()
	{
		var definition =
			new TradeDirectoryDefinition(DirectoryTypeSE.StdCom)
			{
				NextCodeParamId = 140,
				HelpId          = "Purchases_Lists_Otherlists_Comments",
				IsExchangeable  = true,
				Fields          = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase)
			};
		definition.RelatedProvidersAccessIds = new HashSet<short> { UserAccessIdSE.StandardComments.Value };
		definition.RelatedCacheIds           = new HashSet<short> { CacheIdSE.StandardComments.Value };

		// The code width 3 matches CreateQntUnit. StdCom differs from QntUnit only in ids, help id
		// and the missing Brief field.
		definition.AddFieldDefinition(
			new StringFieldDefinition(
				"Code",
				static () => Resources.Code,
				3,
				true));

		definition.AddFieldDefinition(
			new StringFieldDefinition(
				"Name",
				static () => Resources.Name,
				50,
				true));

		return definition;
	}

	#endregion
}
