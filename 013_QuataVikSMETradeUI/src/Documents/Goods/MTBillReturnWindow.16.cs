/*
 * Adds the payment-sum helpers and the specification-grid row type for the customer return
 * document window. The helpers compare the document total in _summa with the cash, credit, card,
 * bonus and prepayment amounts, so each payment field can be offered only the amount still unpaid.
 * Each row holds the item, pricing, bonus, party and marking data as observable properties. A
 * static constructor registers per-property validators, so the grid checks each edited column
 * through the rule matching its property name.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Common.Printing;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Core.UI.Services;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Documents;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.TaxService;
using CommunityToolkit.Mvvm.ComponentModel;
using DevExpress.Mvvm.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Docking.Base;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
	public partial class MTBillReturnWindow : TradeDocumentWindow<MTBillReturn>
	{
		private decimal PaidSum()
		{
			// Bonus amounts are recalculated first, so _summaPayByBonus is current before it is
			// added to the other four payment fields.
			CalcAccoumulatedAndUsedBonuses();
			return _summaCash.Value + _summaCredit.Value + _summaPayByBonus.Value + _summaPlCard.Value + _summaPrePayment.Value;
		}

		private decimal RemainSumForCreditPayment()
		{
			// Subtracts cash, card and bonus here and prepayment on the next line, leaving
			// _summaCredit out so the result is the credit amount the other payments still leave
			// open.
			decimal result = _summa.Value - _summaCash.Value - 0 - _summaPlCard.Value - _summaPayByBonus.Value;
			result -= _summaPrePayment.Value;
			// Overpayment is clamped to zero rather than returned as a negative remainder.
			return result > 0 ? result : 0;
		}

		private decimal RemainSumForCardPayment()
		{
			// The card field's own value is left out, so the result is what card may still cover.
			// With _summa 1000, cash 300, credit 0, bonus 50 and prepayment 100, the result is
			// 1000 - 300 - 0 - 50 - 100 = 550.
			decimal result = _summa.Value - _summaCash.Value - _summaCredit.Value - _summaPayByBonus.Value;
			result -= _summaPrePayment.Value;
			return result > 0 ? result : 0;
		}

		private decimal RemainSumForCashPayment()
		{
			// Same scheme for cash: every other payment and prepayment comes off the total, and a
			// negative result becomes zero.
			decimal result = _summa.Value - _summaCredit.Value - _summaPlCard.Value - _summaPayByBonus.Value;
			result -= _summaPrePayment.Value;
			return result > 0 ? result : 0;
		}

		private decimal RemainSumForPrePayment()
		{
			// Prepayment is not subtracted here because it is the amount being computed.
			decimal result = _summa.Value - _summaCash.Value - _summaPayByBonus.Value - _summaPlCard.Value - _summaCredit.Value;
			return result > 0 ? result : 0;
		}

		public partial class MTRetFromCustSpecificationRow : DocumentGridRow, ISaleRow
		{
			/// <summary>
			/// Each annotated field gets a generated public property with a capitalized name, such
			/// as ItemType. The validator table and the validation methods use those names.
			/// </summary>
			[ObservableProperty]
			private string itemType = "";
			[ObservableProperty]
			private string storage = "";
			[ObservableProperty]
			private string itemCode = "";
			[ObservableProperty]
			private int itemID = -1;
			[ObservableProperty]
			private short? rowNum;
			[ObservableProperty]
			private string itemName = "";
			[ObservableProperty]
			private string unitCode = "";
			[ObservableProperty]
			private string unitBrief = "";
			[ObservableProperty]
			private string barCode = "";
			[ObservableProperty]
			private decimal quantity;
			[ObservableProperty]
			private decimal price;
			[ObservableProperty]
			private decimal discount;
			[ObservableProperty]
			private decimal discountPrice;
			[ObservableProperty]
			private decimal usedBonus;
			[ObservableProperty]
			private decimal accumulatedBonus;
			[ObservableProperty]
			private decimal summa;
			[ObservableProperty]
			private decimal discountSumma;
			[ObservableProperty]
			private decimal beginSumma;

			[ObservableProperty]
			private decimal beginPrice;
			[ObservableProperty]
			private decimal costPrice;
			//себестоимость с ндс
			[ObservableProperty]
			private decimal costPriceVAT;
			[ObservableProperty]
			private decimal currCostPrice;
			[ObservableProperty]
			private decimal envFeePercent;
			[ObservableProperty]
			private decimal envFeeSumma;
			[ObservableProperty]
			private bool isRowMarkable;
			[ObservableProperty]
			private int rowID;
			[ObservableProperty]
			private int? baseRowID = -1;
			[ObservableProperty]
			private bool? vAT = false;
			[ObservableProperty]
			private string rowDescription = "";
			[ObservableProperty]
			private string externalCode = "";
			[ObservableProperty]
			private string rowSpecField = "";
			[ObservableProperty]
			private bool? isPartySelected;
			[ObservableProperty]
			private string partyMethodName;
			[ObservableProperty]
			private bool isDeleted;
			[ObservableProperty]
			private bool isGift;
			[ObservableProperty]
			private string markingStatus;
			[ObservableProperty]
			private HashSet<string> markingList = new HashSet<string>();
			[ObservableProperty]
			private bool markingHasMismatch;
			/// <summary>
			/// Re-entry flag for ValidateMarkingListCount. While it is set, nested calls return at
			/// once.
			/// </summary>
			internal bool _isUpdatingMarking;

			/// <summary>
			/// These are plain public fields, not observable properties, so changing them raises no
			/// property-change notification.
			/// </summary>
			public bool UpdateRemainsOnInfoPanel = true;
			public Guid partyBase;
			public int? partyRow;
			public string ShortName = "";
			public string FullName = "";
			public bool IsStorageRequired = true;
			public string Country = "";
			public string Producer = "";
			public string ProducerCaption = "";
			public string Property1 = "";
			public string Property1Caption = "";
			public string Property2 = "";
			public string Property2Caption = "";
			public DateOnly? useLife;

			public MTRetFromCustSpecificationRow() { }

			public MTRetFromCustSpecificationRow(MTBillReturnWindow docWindow)
				: base(docWindow)
			{
			}

			/// <summary>
			/// Runs once for the type. UseMarking() is read only at that moment, so the marking
			/// check is registered or left out for the whole lifetime of the type.
			/// </summary>
			static MTRetFromCustSpecificationRow()
			{
				var propValidators = new Dictionary<string, Action<DocumentGridRow, ErrorInfo>>();
				propValidators.Add(nameof(Storage), (row, info) => { ValidateStorage((MTRetFromCustSpecificationRow)row, info); });
				propValidators.Add(nameof(ItemCode), (row, info) => { ValidateGoodCode((MTRetFromCustSpecificationRow)row, info); });
				propValidators.Add(nameof(UnitCode), (row, info) => { ValidateUnitCode((MTRetFromCustSpecificationRow)row, info); });
				propValidators.Add(nameof(Quantity), (row, info) => { ValidateQuantity((MTRetFromCustSpecificationRow)row, info); });
				propValidators.Add(nameof(BeginPrice), (row, info) => { ValidatePrice((MTRetFromCustSpecificationRow)row, info); });
				propValidators.Add(nameof(DiscountPrice), (row, info) => { ValidateDiscountPrice((MTRetFromCustSpecificationRow)row, info); });
				propValidators.Add(nameof(Summa), (row, info) => { ValidateSumma((MTRetFromCustSpecificationRow)row, info); });

				// Rows validate MarkingStatus only when marking is enabled.
				if (TradeSettings.ParametersService.UseMarking())
				{
					propValidators.Add(nameof(MarkingStatus), (documentGridRow, errorInfo) =>
					{
						ValidateMarkingListCount((MTRetFromCustSpecificationRow)documentGridRow, errorInfo);
					});
				}

				DocumentGridRow.RegisterPropertyValidators(typeof(MTRetFromCustSpecificationRow), true, propValidators);
			}

			private static void ValidateMarkingListCount(MTRetFromCustSpecificationRow row, ErrorInfo info)
			{
				if (row._isUpdatingMarking)
				{
					return;
				}

				// The flag is set before MarkingHasMismatch is changed and cleared at the end. Any
				// validation reached during these steps returns without running twice.
				row._isUpdatingMarking = true;
				row.MarkingHasMismatch = false;
				// A material that is not found, or one sold by weight, fails the pattern below, so
				// no count check happens for it.
				var material = TradeSettings.TradeCacheService.Material.GetItem(row.ItemCode, false);
				// Marking codes are counted one per unit. With Quantity 3 and 5 codes, the rule
				// reports a critical error. With 2 codes there is no error, but the mismatch flag
				// is set if the material has CheckMarking.
				if (row.IsRowMarkable && material is { IsWeight: false } && row.MarkingList.Count != row.Quantity)
				{
					if (row.MarkingList.Count > row.Quantity)
					{
						info.ErrorType = ErrorType.Critical;
						info.ErrorText = CommonResources.GreaterMarkingListCount;
					}

					if (material.CheckMarking)
					{
						row.MarkingHasMismatch = true;
					}
				}

				row._isUpdatingMarking = false;
			}

			private static void ValidateStorage(MTRetFromCustSpecificationRow row, ErrorInfo info)
			{
				var window = (MTBillReturnWindow)row.DocWindow;
				// The storage check is skipped for offline documents, for items whose type is not
				// a good, and for rows where IsStorageRequired is false.
				if (!window.IsOfflineDoc && row.ItemType == GoodsTypesSE.Good.Value && row.IsStorageRequired)
				{
					TradePropertyValidator.ValidateStorage(row.Storage, info, CommonResources.Storage, true);
				}
			}

			private static void ValidateGoodCode(MTRetFromCustSpecificationRow row, ErrorInfo info)
			{
				// The rules for the code come from the ItemCode column definition of the MTList
				// grid in the MTBillReturn document definition.
				TradePropertyValidator.ValidateGoodCode(row.ItemCode,  info,
					Common.Documents.Definition.TradeAllDocDefinitions.MTBillReturn.Grids["MTList"].Columns["ItemCode"] as StringFieldDefinition);
			}

			private static void ValidateUnitCode(MTRetFromCustSpecificationRow row, ErrorInfo info)
			{
				// The unit is checked against the row's item code, using the UnitCode column
				// definition of the same grid.
				TradePropertyValidator.ValidateGoodUnitCode(row.UnitCode, row.ItemCode, info,
				Common.Documents.Definition.TradeAllDocDefinitions.MTBillReturn.Grids["MTList"].Columns["UnitCode"]);
			}

			private static void ValidateQuantity(MTRetFromCustSpecificationRow row, ErrorInfo info)
			{
				// Deleted rows may keep a zero quantity. Active rows must have a quantity above
				// zero.
				if (!row.IsDeleted)
				{
					QuataVik.SME.Core.UI.Documents.PropertyValidator.PositiveValidate(row.Quantity, info, CommonResources.Quantity);
				}
				else
				{
					QuataVik.SME.Core.UI.Documents.PropertyValidator.NonNegativeValidate(row.Quantity, info, CommonResources.Quantity);
				}
			}

			//Цена изделия с НДС
			private static void ValidatePrice(MTRetFromCustSpecificationRow row, ErrorInfo info)
			{
				// Deleted rows and gift rows may have a zero price. Any other row needs a positive
				// price.
				if (!row.IsDeleted && !row.IsGift)
				{
					QuataVik.SME.Core.UI.Documents.PropertyValidator.PositiveValidate(row.BeginPrice, info, CommonResources.MTTAccSalePrice);
				}
				else
				{
					QuataVik.SME.Core.UI.Documents.PropertyValidator.NonNegativeValidate(row.BeginPrice, info, CommonResources.MTTAccSalePrice);
				}
			}

			//Цена со скидкой с НДС
			private static void ValidateDiscountPrice(MTRetFromCustSpecificationRow row, ErrorInfo info)
			{
				// The discounted price only has to be non-negative, whatever the row state.
				QuataVik.SME.Core.UI.Documents.PropertyValidator.NonNegativeValidate(row.DiscountPrice, info, CommonResources.DiscountedPrice);
			}

			//Сумма по строке с НДС со скидкой
			private static void ValidateSumma(MTRetFromCustSpecificationRow row, ErrorInfo info)
			{
				// A zero line sum is accepted for deleted rows, gifts and rows with a full 100
				// percent discount. Every other row must have a positive sum.
				if (row.IsDeleted || row.Discount == 100 || row.IsGift)
				{
					QuataVik.SME.Core.UI.Documents.PropertyValidator.NonNegativeValidate(row.Summa, info, CommonResources.Summa);
				}
				else
				{
					QuataVik.SME.Core.UI.Documents.PropertyValidator.PositiveValidate(row.Summa, info, CommonResources.Summa);
				}
			}
		}
	}
}
