/*
 * Holds one cached material row keyed by MTCode. It carries scalar attributes plus optional lists
 * of units, barcodes and complect parts. Related group, unit, alternate unit and main supplier
 * rows are resolved lazily on each read. A lookup handed to the full constructor takes precedence;
 * otherwise the static resolver shared by every instance is used, and this is the only path for
 * rows built by the parameterless constructor or by deserialization. GetReferenceValue turns names
 * of the form "MaterialCache" plus a property name into values, and hands unknown names to
 * ExtensionUIResolver with the prefix removed.
 */
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace QuataVik.SME.Trade.Common.Models.Caches
{
    // Кэш для MTUI
    // Файловый кэш
    public class MaterialCacheRow : CacheRowBaseWithIdName<string>
    {
        /// <summary>
        /// Prefix for every name GetReferenceValue matches, for example "MaterialCacheCaption". It
        /// is 13 characters long, which is also how much the fallback branch strips.
        /// </summary>
        public const string MaterialCache = "MaterialCache";

        /// <summary>
        /// These four lookups are set only by the full constructor, so they are null after
        /// parameterless construction or deserialization. In that case the matching static resolver
        /// is consulted instead.
        /// </summary>
        private readonly Func<string, MTGroupCacheRow> _groupLookup;
        private readonly Func<string, QntUnitCacheRow> _unitLookup;
        private readonly Func<string, QntUnitCacheRow> _altUnitLookup;
        private readonly Func<int, PartnerCacheRow> _mainSupplierLookup;

        public string MTCode { get; set; } = null!;

        public string Caption { get; set; } = null!;

        public string FullCaption { get; set; } = null!;

        public string GroupCode { get; set; } = null!;

        public string Unit { get; set; } = null!;

        public string AltUnit { get; set; } = null!;

        public string BarCode { get; set; } = null!;

        public string CPACode { get; set; } = null!;

        public string Type { get; set; } = null!;

        public string Description { get; set; } = null!;

        public string ExternalCode { get; set; } = null!;

        public bool ShowInPriceList { get; set; }

        public string ExpenseMethod { get; set; } = null!;

        public bool VAT { get; set; }

        public decimal EcoFeeRate { get; set; }

        public string Producer { get; set; } = null!;
        public string Country { get; set; } = null!;
        public string Property1 { get; set; } = null!;
        public string Property2 { get; set; } = null!;
        public string SubstituteItemsGroup { get; set; } = null!;
        public bool IsWeight { get; set; }
        public bool CheckMarking { get; set; }
        public string LabelUnit { get; set; } = null!;
        public decimal LabelCoeff { get; set; }

        public decimal Coeff { get; set; }
        public decimal Extra { get; set; }
        public decimal Bonus { get; set; }
        public bool IgnoreBonus { get; set; }
        public decimal Point { get; set; }
        public decimal Discount { get; set; }
        public int? PLUCode { get; set; }
        public decimal MinQty { get; set; }
        public decimal MaxQty { get; set; }

        public string CaptionEn { get; set; } = null!;
        public string CaptionRu { get; set; } = null!;
        public string AdditionalDescr1 { get; set; } = null!;
        public string AdditionalDescr2 { get; set; } = null!;

        public int MainSupplierId { get; set; }

        public bool ImageExists { get; set; }
        /// <summary>
        /// A null ComplectParts makes Count null, and null &gt; 0 is false. An empty list is also
        /// false. Only a list with at least one part makes this true.
        /// </summary>
        [JsonIgnore]
		public bool IsComplect => ComplectParts?.Count > 0;

		public List<QntUnitRow>? QntUnits { get; set; }
        public List<BarCodeRow>? BarCodes { get; set; }
        public List<ComplectPartRow>? ComplectParts { get; set; }

        /// <summary>
        /// Calls the instance lookup with GroupCode when one was supplied, otherwise
        /// GroupUIResolver. If neither exists, the result is null. Nothing is cached, so each read
        /// calls the resolver again.
        /// </summary>
        [JsonIgnore]
        public MTGroupCacheRow? GroupRow => _groupLookup is not null ? _groupLookup(GroupCode) : GroupUIResolver?.Invoke(GroupCode);
        /// <summary>
        /// Static, so assigning it changes resolution for every MaterialCacheRow that lacks its own
        /// lookup.
        /// </summary>
        [JsonIgnore]
        public static Func<string, MTGroupCacheRow>? GroupUIResolver { get; set; }
        
        /// <summary>
        /// Resolves Unit the same way as GroupRow: the instance lookup first, then
        /// UnitRowUIResolver, then null.
        /// </summary>
        [JsonIgnore]
        public QntUnitCacheRow? UnitRow => _unitLookup is not null ? _unitLookup(Unit) : UnitRowUIResolver?.Invoke(Unit);
        [JsonIgnore]
        public static Func<string, QntUnitCacheRow>? UnitRowUIResolver { get; set; }
        
		/// <summary>
		/// Resolves AltUnit through its own lookup or resolver, separately from Unit, even though
		/// both return QntUnitCacheRow.
		/// </summary>
		[JsonIgnore]
		public QntUnitCacheRow? AltUnitRow => _altUnitLookup is not null ? _altUnitLookup(AltUnit) : AltUnitRowUIResolver?.Invoke(AltUnit);
        [JsonIgnore]
        public static Func<string, QntUnitCacheRow>? AltUnitRowUIResolver { get; set; }

		/// <summary>
		/// Resolves the integer MainSupplierId. With the parameterless constructor that id is -1,
		/// and it is still passed to the resolver.
		/// </summary>
		[JsonIgnore]
		public PartnerCacheRow? MainSupplierRow => _mainSupplierLookup is not null ? _mainSupplierLookup(MainSupplierId) : MainSupplierRowUIResolver?.Invoke(MainSupplierId);
        [JsonIgnore]
        public static Func<int, PartnerCacheRow>? MainSupplierRowUIResolver { get; set; }

        // The related rows' values under the names GetReferenceValue resolves (group caption,
        // unit briefs, main supplier's code), for the cache's view columns.
        [JsonIgnore]
        public string? GroupRowCaption => GroupRow?.Caption;
        [JsonIgnore]
        public string? UnitRowBrief => UnitRow?.Brief;
        [JsonIgnore]
        public string? AltUnitRowBrief => AltUnitRow?.Brief;
        [JsonIgnore]
        public string? MainSupplierRowPartCode => MainSupplierRow?.PartCode;

		// Для кэшей с дополнительными атрибутами
		[JsonIgnore]
        public static Func<string, string, object?>? ExtensionUIResolver { get; set; }

		/// <summary>
		/// Uses -1 rather than 0 for Id and MainSupplierId, and empty strings for the text fields.
		/// ImageExists and the three lists keep their defaults, false and null. No lookups are set.
		/// </summary>
		public MaterialCacheRow()
        {
            Id = -1;
            MTCode = "";
            Caption = "";
            FullCaption = "";
            Type = "";
            GroupCode = "";
            Unit = "";
            AltUnit = "";
            BarCode = "";
            CPACode = "";
            VAT = false;
            Description = "";
            ExternalCode = "";
            ExpenseMethod = "";
            ShowInPriceList = false;
            Country = "";
            Producer = "";
            Property1 = "";
            Property2 = "";
            SubstituteItemsGroup = "";
            Extra = 0;
            Bonus = 0;
            IgnoreBonus = false;
            Point = 0;
            EcoFeeRate = 0;
            IsWeight = false;
            CheckMarking = false;
            LabelUnit = "";
            LabelCoeff = 0;
            Coeff = 0;
            Discount = 0;
            PLUCode = null;
            MinQty = 0;
            MaxQty = 0;
            CaptionEn = "";
            CaptionRu = "";
            AdditionalDescr1 = "";
            AdditionalDescr2 = "";
            MainSupplierId = -1;
		}

		/// <summary>
		/// Stores every argument as given, with no validation. The nullable fullCaption and
		/// substituteItemsGroup can therefore leave FullCaption and SubstituteItemsGroup null, and
		/// the lists may be null. The four lookups passed here override the static resolvers for
		/// this instance.
		/// </summary>
		public MaterialCacheRow(
            int id, string mtCode, string caption, string? fullCaption, 
            string unit, string type, string groupCode, string? substituteItemsGroup, 
            string barCode, string altUnit, string cPACode, string description,
            string externalCode, string expenseMethod, bool showInPriceList,
            string country, string producer, string property1, string property2, 
            decimal minQty, decimal maxQty,
            decimal extra, decimal bonus, bool ignoreBonus, decimal point, bool vat,
            decimal ecoFeeRate,
            bool isWeight, bool checkMarking, string labelUnit, decimal labelCoeff,
            decimal coeff, decimal discount, int? pluCode,
            string captionEn, string captionRu,
            string additionalDescr1, string additionalDescr2, int mainSupplierId,
            bool imageExists,
            byte[]? ts, List<QntUnitRow>? qntUnits, List<BarCodeRow>? barCodes, List<ComplectPartRow>? complectParts, 
            Func<string, MTGroupCacheRow> groupLookup, Func<string, QntUnitCacheRow> unitLookup, Func<string, QntUnitCacheRow> altUnitLookup,
            Func<int, PartnerCacheRow> mainSupplierLookup)
        {
            Id = id;
            MTCode = mtCode;
            Caption = caption;
            FullCaption = fullCaption;
            Type = type;
            GroupCode = groupCode;
            BarCode = barCode;
            CPACode= cPACode;
            Unit = unit;
            AltUnit = altUnit;
            Description = description;
            ExternalCode = externalCode;
            ExpenseMethod = expenseMethod;
            ShowInPriceList = showInPriceList;
            Country = country;
            Producer = producer;
            Property1 = property1;
            Property2 = property2;
            SubstituteItemsGroup = substituteItemsGroup;
            MinQty = minQty;
            MaxQty = maxQty;
            Extra = extra;
            Bonus = bonus;
            IgnoreBonus = ignoreBonus;
            Point = point;
            VAT = vat;
            EcoFeeRate = ecoFeeRate;
            IsWeight = isWeight;
            CheckMarking = checkMarking;
            LabelUnit = labelUnit;
            LabelCoeff = labelCoeff;
            Coeff = coeff;
            Discount = discount;
            PLUCode = pluCode;
            CaptionEn = captionEn;
            CaptionRu = captionRu;
            AdditionalDescr1 = additionalDescr1;
            AdditionalDescr2 = additionalDescr2;
            MainSupplierId = mainSupplierId;
            ImageExists = imageExists;
            TS = ts;
            QntUnits = qntUnits;
            BarCodes = barCodes;
            ComplectParts = complectParts;
            _groupLookup = groupLookup;
            _unitLookup = unitLookup;
            _altUnitLookup = altUnitLookup;
            _mainSupplierLookup = mainSupplierLookup;
		}

        /// <summary>
        /// Keys on MTCode, not on the numeric Id from the base class, so two rows with the same
        /// MTCode share a key.
        /// </summary>
        public override string KeyJSON => System.Text.Json.JsonSerializer.Serialize(MTCode);

		/// <summary>
		/// Because MaterialCache is const and nameof is compile-time, each case is a constant
		/// string pattern, e.g. "MaterialCacheUnitRowBrief" returns UnitRow.Brief. Properties with
		/// no case, such as EcoFeeRate, Point, LabelUnit or LabelCoeff, fall through to the
		/// extension resolver.
		/// </summary>
		public object? GetReferenceValue(string name)
        {
            // GroupRow, UnitRow and AltUnitRow are dereferenced without ?., so those names throw
            // NullReferenceException when the row resolves to null; the supplier code returns null
            // instead. Type yields the Good caption only when it equals ItemTypesSE.Goods.Value;
            // any other value, including empty, yields the Service caption. The fallback strips
            // the first 13 characters, so "MaterialCacheColor" passes "Color" with MTCode. Names
            // shorter than 13 characters throw from the range. Without a resolver the result is
            // null.
            return name switch
            {
                MaterialCache + nameof(MTCode) => MTCode,
                MaterialCache + nameof(Caption) => Caption,
                MaterialCache + nameof(FullCaption) => FullCaption,
                MaterialCache + nameof(GroupCode) => GroupCode,
                MaterialCache + nameof(GroupRow) + nameof(MTGroupCacheRow.Caption) 
                    => GroupRow.Caption,
                MaterialCache + nameof(Type) => Type == ItemTypesSE.Goods.Value
                    ? GoodsTypesSE.Good.Caption : GoodsTypesSE.Service.Caption,
                MaterialCache + nameof(UnitRow) + nameof(QntUnitCacheRow.Brief) 
                    => UnitRow.Brief,
                MaterialCache + nameof(AltUnitRow) + nameof(QntUnitCacheRow.Brief)
                    => AltUnitRow.Brief,
                MaterialCache + nameof(BarCode) => BarCode,
                MaterialCache + nameof(Country) => Country,
                MaterialCache + nameof(Producer) => Producer,
                MaterialCache + nameof(Property1) => Property1,
                MaterialCache + nameof(Property2) => Property2,
                MaterialCache + nameof(CPACode) => CPACode,
                MaterialCache + nameof(VAT) => VAT,
                MaterialCache + nameof(Description) => Description,
                MaterialCache + nameof(ExternalCode) => ExternalCode,
                MaterialCache + nameof(ExpenseMethod) => ExpenseMethod,
                MaterialCache + nameof(ShowInPriceList) => ShowInPriceList,
                MaterialCache + nameof(MinQty) => MinQty,
                MaterialCache + nameof(MaxQty) => MaxQty,
                MaterialCache + nameof(Extra) => Extra,
                MaterialCache + nameof(Bonus) => Bonus,
                MaterialCache + nameof(IgnoreBonus) => IgnoreBonus,
                MaterialCache + nameof(Coeff) => Coeff,
                MaterialCache + nameof(Discount) => Discount,
                MaterialCache + nameof(PLUCode) => PLUCode,
                MaterialCache + nameof(IsWeight) => IsWeight,
                MaterialCache + nameof(CheckMarking) => CheckMarking,
                MaterialCache + nameof(SubstituteItemsGroup) => SubstituteItemsGroup,
                MaterialCache + nameof(CaptionEn) => CaptionEn,
                MaterialCache + nameof(CaptionRu) => CaptionRu,
                MaterialCache + nameof(AdditionalDescr1) => AdditionalDescr1,
				MaterialCache + nameof(AdditionalDescr2) => AdditionalDescr2,
                MaterialCache + nameof(MainSupplierId) => MainSupplierId,
                MaterialCache + nameof(MainSupplierRow) + nameof(PartnerCacheRow.PartCode) => MainSupplierRow?.PartCode,
                _ => ExtensionUIResolver?.Invoke(MTCode, name[MaterialCache.Length..])
            };
		}

		/// <summary>
		/// An immutable unit entry. The deserializer fills it through the JsonConstructor, matching
		/// parameter names to properties.
		/// </summary>
		public class QntUnitRow
		{
            public string QntUnit { get; }
            public decimal Coef { get; }
            public bool IsDefault { get; }
            public Guid? ImageGUID { get; }

            [JsonConstructor]
			public QntUnitRow(string qntUnit, decimal coef, bool isDefault, Guid? imageGUID)
			{
				QntUnit = qntUnit;
				Coef = coef;
				IsDefault = isDefault;
				ImageGUID = imageGUID;
			}
        }

        /// <summary>
        /// Pairs one barcode with the unit it applies to. It is immutable and built through its
        /// JsonConstructor.
        /// </summary>
        public class BarCodeRow
        {
            public string BarCode { get; }
            public string QntUnit { get; }

            [JsonConstructor]
			public BarCodeRow(string barCode, string qntUnit)
			{
				BarCode = barCode;
				QntUnit = qntUnit;
			}
		}

        /// <summary>
        /// An immutable component entry. ComplectQnt, Quantity, PricePart and Sum are stored as
        /// given; none is computed from the others here. A non-empty list of these makes IsComplect
        /// true.
        /// </summary>
        public class ComplectPartRow
        {
            public string ItemType { get; }
            public int ItemId { get; }
            public string QntUnit { get; }
            public decimal ComplectQnt { get; }
            public decimal Quantity { get; }
            public decimal PricePart { get; }
            public decimal Sum { get; }

            [JsonConstructor]
			public ComplectPartRow(string itemType, int itemId, string qntUnit, decimal complectQnt, 
                decimal quantity, decimal pricePart, decimal sum)
			{
				ItemType = itemType;
				ItemId = itemId;
				QntUnit = qntUnit;
				ComplectQnt = complectQnt;
				Quantity = quantity;
				PricePart = pricePart;
				Sum = sum;
			}
		}
    }
}
