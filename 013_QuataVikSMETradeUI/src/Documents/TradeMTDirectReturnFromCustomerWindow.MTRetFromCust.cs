/*
 * Checks the cells of each specification row in the return-from-customer document window. The
 * static constructor maps grid property names to static checks. The shared base class is handed
 * that map through RegisterPropertyValidators. Each check casts the generic row back to this row
 * type and passes the row's value, the ErrorInfo and a caption or MTList grid column definition to
 * TradePropertyValidator or PropertyValidator. Several checks depend on other cells of the same
 * row (ItemType, ItemCode, Discount, IsGift, Deleted), so their result can change when those cells
 * change.
 */
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Documents;
using QuataVik.SME.Trade.Common.Documents.Definition;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI;
using System.Collections.Generic;
using System;
using CommunityToolkit.Mvvm.ComponentModel;
using DevExpress.XtraEditors.DXErrorProvider;

namespace QuataVik.SME.Trade.UI.Documents {
	#region [ MTReturnFromCustomerWindow.MTRetFromCustSpecificationRow Declaration ]
	public partial class MTReturnFromCustomerWindow : TradeDocumentWindow<QuataVik.SME.Trade.Common.Models.Documents.MTReturnFromCustomer> {
		public partial class MTRetFromCustSpecificationRow : DocumentGridRow, QuataVik.SME.Trade.Common.Models.Documents.ISaleRow {
            /// <summary>
            /// Runs once, before the type is first used, so the map is registered a single time for
            /// all rows. Each lambda casts the DocumentGridRow it receives to
            /// MTRetFromCustSpecificationRow, so a row of another type reaching these entries would
            /// throw InvalidCastException.
            /// </summary>
            static MTRetFromCustSpecificationRow() {
				// Register validators
				RegisterPropertyValidators(typeof(MTRetFromCustSpecificationRow), true, new Dictionary<string, Action<DocumentGridRow, ErrorInfo>> {
				{ "Storage", (row, info) => ValidateStorage((MTRetFromCustSpecificationRow)row, info) },
				{ "ItemCode", (row, info) => ValidateItemCode((MTRetFromCustSpecificationRow)row, info) },
				{ "UnitCode", (row, info) => ValidateUnitCode((MTRetFromCustSpecificationRow)row, info) },
				{ "Quantity", (row, info) => ValidateQuantity((MTRetFromCustSpecificationRow)row, info) },
				{ "Price", (row, info) => ValidatePrice((MTRetFromCustSpecificationRow)row, info) },
				{ "DiscountPrice", (row, info) => ValidateDiscountPrice((MTRetFromCustSpecificationRow)row, info) },
				{ "Summa", (row, info) => ValidateSumma((MTRetFromCustSpecificationRow)row, info) },
				{ "Country", (row, info) => ValidateCountry((MTRetFromCustSpecificationRow)row, info) },
				{ "Producer", (row, info) => ValidateProducer((MTRetFromCustSpecificationRow)row, info) },
				{ "Property1", (row, info) => ValidateProperty1((MTRetFromCustSpecificationRow)row, info) },
				{ "Property2", (row, info) => ValidateProperty2((MTRetFromCustSpecificationRow)row, info) },
				{ "Property1Caption", (row, info) => ValidateProperty1Caption((MTRetFromCustSpecificationRow)row, info) },
				{ "Property2Caption", (row, info) => ValidateProperty2Caption((MTRetFromCustSpecificationRow)row, info) },
				});
			}
			/// <summary>
			/// Storage is checked only for goods rows in a document that is not offline. Service
			/// rows and offline documents leave info untouched. DocWindow is cast to this window
			/// type to read IsOfflineDoc.
			/// </summary>
			private static void ValidateStorage(MTRetFromCustSpecificationRow row, ErrorInfo info) {
				if (!((MTReturnFromCustomerWindow)row.DocWindow).IsOfflineDoc && row.ItemType == ItemTypesSE.Goods.Value) {
					TradePropertyValidator.ValidateStorage(row.Storage, info, QuataVik.SME.Common.Resources.Storage, true);
				}
			}
			/// <summary>
			/// ItemType chooses the lookup, material code for goods and service code otherwise.
			/// Both branches report against the same ItemCode column definition.
			/// </summary>
			private static void ValidateItemCode(MTRetFromCustSpecificationRow row, ErrorInfo info) {
				if (row.ItemType == ItemTypesSE.Goods.Value) {
					TradePropertyValidator.ValidateMaterialCode(row.ItemCode, info, TradeAllDocDefinitions.MTReturnFromCustomer.Grids["MTList"].Columns["ItemCode"]);
				} else {
					TradePropertyValidator.ValidateServiceCode(row.ItemCode, info, TradeAllDocDefinitions.MTReturnFromCustomer.Grids["MTList"].Columns["ItemCode"]);
				}
			}
			/// <summary>
			/// The unit is checked together with the row's ItemCode, so changing the item can make
			/// a previously accepted unit fail.
			/// </summary>
			private static void ValidateUnitCode(MTRetFromCustSpecificationRow row, ErrorInfo info) {
				TradePropertyValidator.ValidateGoodUnitCode(row.UnitCode, row.ItemCode, info, TradeAllDocDefinitions.MTReturnFromCustomer.Grids["MTList"].Columns["UnitCode"]);
			}
			/// <summary>
			/// Quantity goes through PositiveValidate, while Price and DiscountPrice below go
			/// through NonNegativeValidate.
			/// </summary>
			private static void ValidateQuantity(MTRetFromCustSpecificationRow row, ErrorInfo info) {
				QuataVik.SME.Core.UI.Documents.PropertyValidator.PositiveValidate(row.Quantity, info, QuataVik.SME.Common.Resources.Quantity);
			}
			private static void ValidatePrice(MTRetFromCustSpecificationRow row, ErrorInfo info) {
				QuataVik.SME.Core.UI.Documents.PropertyValidator.NonNegativeValidate(row.Price, info, QuataVik.SME.Common.Resources.Price);
			}
			private static void ValidateDiscountPrice(MTRetFromCustSpecificationRow row, ErrorInfo info) {
				QuataVik.SME.Core.UI.Documents.PropertyValidator.NonNegativeValidate(row.DiscountPrice, info, QuataVik.SME.Common.Resources.DiscountedPrice);
			}
			/// <summary>
			/// The looser NonNegativeValidate applies when the row is deleted, Discount is exactly
			/// 100, the row is a gift, or the 100-percent-sale parameter is on. The parameter
			/// service is only queried when none of the row-level conditions hold, because ||
			/// short-circuits. Example: a non-gift, non-deleted row with Discount 99.5 and the
			/// setting off falls to PositiveValidate.
			/// </summary>
			private static void ValidateSumma(MTRetFromCustSpecificationRow row, ErrorInfo info) {
				if (row.Deleted || (row.Discount == 100) || row.IsGift || QuataVik.SME.Core.UI.Settings.ParametersService.AllowUse100PercentSale()) {
					QuataVik.SME.Core.UI.Documents.PropertyValidator.NonNegativeValidate(row.Summa, info, QuataVik.SME.Common.Resources.Summa);
				} else {
					QuataVik.SME.Core.UI.Documents.PropertyValidator.PositiveValidate(row.Summa, info, QuataVik.SME.Common.Resources.Summa);
				}
			}
			/// <summary>
			/// Country is optional: null, empty or whitespace-only values skip the lookup entirely.
			/// Producer below follows the same rule.
			/// </summary>
			protected static void ValidateCountry(MTRetFromCustSpecificationRow row, ErrorInfo info) {
				if (!String.IsNullOrWhiteSpace(row.Country)) {
					TradePropertyValidator.ValidateCountry(row.Country, info, TradeAllDocDefinitions.MTReturnFromCustomer.Grids["MTList"].Columns["Country"]);
				}
			}
			protected static void ValidateProducer(MTRetFromCustSpecificationRow row, ErrorInfo info) {
				if (!String.IsNullOrWhiteSpace(row.Producer)) {
					TradePropertyValidator.ValidateProducer(row.Producer, info, TradeAllDocDefinitions.MTReturnFromCustomer.Grids["MTList"].Columns["Producer"]);
				}
			}
			/// <summary>
			/// Property1 and Property2 share ValidateProperty and differ only in the boolean, true
			/// for the first property and false for the second. Both are checked against the row's
			/// ItemCode.
			/// </summary>
			protected static void ValidateProperty1(MTRetFromCustSpecificationRow row, ErrorInfo info) {
				if (!String.IsNullOrWhiteSpace(row.Property1)) {
					TradePropertyValidator.ValidateProperty(row.Property1, row.ItemCode, true, info, TradeAllDocDefinitions.MTReturnFromCustomer.Grids["MTList"].Columns["Property1"]);
				}
			}
			protected static void ValidateProperty2(MTRetFromCustSpecificationRow row, ErrorInfo info) {
				if (!String.IsNullOrWhiteSpace(row.Property2)) {
					TradePropertyValidator.ValidateProperty(row.Property2, row.ItemCode, false, info, TradeAllDocDefinitions.MTReturnFromCustomer.Grids["MTList"].Columns["Property2"]);
				}
			}
			/// <summary>
			/// Captions go to ValidatePropertyValue rather than ValidateProperty, with the same
			/// true/false pairing as their properties. Like the properties, they are skipped when
			/// blank.
			/// </summary>
			protected static void ValidateProperty1Caption(MTRetFromCustSpecificationRow row, ErrorInfo info) {
				if (!String.IsNullOrWhiteSpace(row.Property1Caption)) {
					TradePropertyValidator.ValidatePropertyValue(row.Property1Caption, row.ItemCode, true, info, TradeAllDocDefinitions.MTReturnFromCustomer.Grids["MTList"].Columns["Property1Caption"]);
				}
			}
			protected static void ValidateProperty2Caption(MTRetFromCustSpecificationRow row, ErrorInfo info) {
				if (!String.IsNullOrWhiteSpace(row.Property2Caption)) {
					TradePropertyValidator.ValidatePropertyValue(row.Property2Caption, row.ItemCode, false, info, TradeAllDocDefinitions.MTReturnFromCustomer.Grids["MTList"].Columns["Property2Caption"]);
				}
			}
		}
	}
	#endregion
}
