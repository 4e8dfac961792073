/*
 * Builds directory definitions for banks, CPA classification codes, currencies and exchange rates.
 * Each factory creates a DirectoryDefinition for one DirectoryTypeSE and uses an object
 * initializer to set its help id, exchange flag, SQL table and a case-insensitive field map. It
 * then links the access and cache ids, adds field definitions in order and returns a new instance
 * on every call.
 */
using System;
using System.Collections.Generic;
using QuataVik.SME.Common.PersistableObject;

namespace QuataVik.SME.Common.Directories.Definition;

public static class DefinitionCreation
{
	#region Banks
	public static DirectoryDefinition CreateBank()
	{
		// The object initializer runs after the constructor, so these settings land once the type
		// value and caption delegates are in place. The map uses OrdinalIgnoreCase, so "code" and
		// "Code" are one key.
		var bankDef = new DirectoryDefinition(
			SmartEnums.DirectoryTypeSE.Bank
		)
		{
			HelpId = "Purchases_Lists_OtherLists_Banks",
			IsExchangeable = true,
			SqlTableName = "BANKAM",
			Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase)
		};

		// Collection expressions build both sets; RelatedCacheIds is a HashSet<short>, so a
		// repeated id would be kept only once.
		bankDef.RelatedProvidersAccessIds = [SmartEnums.UserAccessIdSE.Banks.Value];
		bankDef.RelatedCacheIds = [SmartEnums.CacheIdSE.Banks.Value];

		// Captions are passed as lambdas, so Resources is read when a caption is requested rather
		// than when the definition is built, and reflects the culture at that time. Widths 5, 255
		// and 11 match LenBank, LenFullCaption and LenSWIFTCODE.
		bankDef.AddFieldDefinition(
			new StringFieldDefinition("Code", () => Resources.Code, 5, true, true)
		);

		bankDef.AddFieldDefinition(
			new StringFieldDefinition("Name", () => Resources.Name, 255, true, true)
		);

		bankDef.AddFieldDefinition(
			new StringFieldDefinition("SWIFTCODE", () => Resources.SWIFTCODE, 11)
		);

		return bankDef;
	}
	#endregion

	#region CPACodes
	public static DirectoryDefinition CreateCPACodes()
	{
		var cpaCodesDef = new DirectoryDefinition(
			SmartEnums.DirectoryTypeSE.CPAClassifier
		)
		{
			HelpId = "Sales_Lists_CPAClassifications",
			IsExchangeable = true,
			SqlTableName = "CPACODES",
			Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase)
		};

		cpaCodesDef.RelatedProvidersAccessIds = [SmartEnums.UserAccessIdSE.CPAClassifications.Value];
		cpaCodesDef.RelatedCacheIds = [SmartEnums.CacheIdSE.CPAClassifiers.Value];

		cpaCodesDef.AddFieldDefinition(
			new StringFieldDefinition("Code", () => Resources.Code, 12, true, true)
		);

		cpaCodesDef.AddFieldDefinition(
			new StringFieldDefinition("Name", () => Resources.Name, 255, true, true)
		);

		// ValueMember.Code selects which member of a CPACodesTypeSE item this field uses.
		cpaCodesDef.AddFieldDefinition(
			new SmartEnumFieldDefinition("Type", () => Resources.TypeWord, typeof(SmartEnums.CPACodesTypeSE),
																			 true, true, Models.SmartEnums.ValueMember.Code)
		);

		cpaCodesDef.AddFieldDefinition(
			new DateFieldDefinition("MarkInitDate", () => Resources.MarkableFrom)
		);

		return cpaCodesDef;
	}
	#endregion

	#region Currency
	public static DirectoryDefinition CreateCurrency()
	{
		var currDef = new DirectoryDefinition(
			SmartEnums.DirectoryTypeSE.Currency
		)
		{
			HelpId = "Directory_Currencies",
			IsExchangeable = true,
			SqlTableName = "CURR",
			Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase)
		};

		currDef.RelatedProvidersAccessIds = [SmartEnums.UserAccessIdSE.Currencies.Value];
		currDef.RelatedCacheIds = [SmartEnums.CacheIdSE.Currencies.Value];

		// Widths 3, 50 and 10 equal LenCurrency, LenCaption and LenCurrUnitCentName.
		currDef.AddFieldDefinition(
			new StringFieldDefinition("Code", () => Resources.Code, 3, true, true)
		);

		currDef.AddFieldDefinition(
			new StringFieldDefinition("Name", () => Resources.Name, 50, true, true)
		);

		currDef.AddFieldDefinition(
			new StringFieldDefinition("UnitName", () => Resources.CurrencyUnit, 10)
		);

		currDef.AddFieldDefinition(
			new StringFieldDefinition("CentName", () => Resources.SmallChange, 10)
		);


		return currDef;
	}
	#endregion

	#region RatesOfExchange
	public static DirectoryDefinition CreateRatesOfExchange()
	{
		var ratesOfExchange = new DirectoryDefinition(
			SmartEnums.DirectoryTypeSE.RatesOfExchange
		)
		{
			HelpId = "Purchases_Lists_OtherLists_ExchangeRates",
			IsExchangeable = true,
			SqlTableName = "CURREXCHG",
			Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase)
		};

		ratesOfExchange.RelatedProvidersAccessIds = [SmartEnums.UserAccessIdSE.ExchangeRates.Value];
		ratesOfExchange.RelatedCacheIds = [SmartEnums.CacheIdSE.CurrentExchangeRates.Value];

		ratesOfExchange.AddFieldDefinition(
			new DateFieldDefinition("Date", () => Resources.DateWord, true, true)
		);

		ratesOfExchange.AddFieldDefinition(
			new StringFieldDefinition("Code", () => Resources.Currency, 3, true, true)
		);

		// Rate takes 11 digits with 4 decimals, and Base takes 5 digits with none: the same
		// figures as LenExchangeRate, LenExchangeRatePrecision and LenExchangeBase.
		ratesOfExchange.AddFieldDefinition(
			new NumberFieldDefinition("Rate", () => Resources.ExchangeRateShort, 11, 4, true, true)
		);

		ratesOfExchange.AddFieldDefinition(
			new NumberFieldDefinition("Base", () => Resources.At, 5, 0, true, true)
		);

		return ratesOfExchange;
	}

	#endregion
}
