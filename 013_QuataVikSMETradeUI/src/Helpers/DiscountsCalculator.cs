/*
 * Works out discounts for the rows of one sales document and writes the results back into those
 * rows. ValidateAndResetInnerState loads segment membership and clears the state left by the
 * previous run. FindMatchingDiscounts then picks the document-scope discounts that pass their
 * date, hour, birthday, partner-group and threshold checks, and matches them and the row-scope
 * discounts to each live row. Calculate turns each row's matches into DiscountLogInfo entries
 * grouped by discount group, merges them inside each group and then across groups, records every
 * entry in Log, and sets DiscountSumma, Summa, DiscountPrice and Discount on the row. Messages and
 * gift goods go out through events, and a gift later chosen by the user is priced by
 * GenerateNewGiftDiscountsForDocument and applied by CalculateNewGeneratedGiftDiscount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ardalis.SmartEnum;
using QuataVik.SME.Trade.Common.CustomTypes;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Common.Exceptions;

namespace QuataVik.SME.Trade.UI.Helpers
{
	/// <summary>
	/// One instance keeps the results of its last run in private fields. Calculate,
	/// CalculateDiscount, GenerateNewGiftDiscountsForDocument and CalculateNewGeneratedGiftDiscount
	/// read those fields, so they give meaningful results only after InitializeAndCalculate, or
	/// ValidateAndResetInnerState plus matching, has run for the current DocInfo.
	/// </summary>
	public class DiscountsCalculator
	{
		#region Events 
		/// <summary>
		/// Receives the gift discounts matched for the document and the gift-set part rows that are
		/// added to the document without asking the user to choose.
		/// </summary>
		public delegate void AddGiftGoodsToDocEventHandler(List<DiscountCacheRow> docDiscounts, List<MTComplectsPartsDataProvider.DataRow> docGiftSets);
		/// <summary>
		/// Receives the gift discounts and, keyed by discount code, the gift-set part rows the user
		/// is to choose a gift from.
		/// </summary>
		public delegate void SelectAndAddGiftGoodsToDocEventHandler(List<DiscountCacheRow> docDiscounts, Dictionary<string, List<MTComplectsPartsDataProvider.DataRow>> docGiftSets);
		public delegate void ShowMessageOnDiscountEventHandler(string msg);

		/// <summary>
		/// Raised once for each matching message discount, with its Message text, ordered by
		/// priority and then code.
		/// </summary>
		public event ShowMessageOnDiscountEventHandler ShowMessageOnDiscount;
		public event AddGiftGoodsToDocEventHandler AddGiftGoodsToDoc;
		public event SelectAndAddGiftGoodsToDocEventHandler SelectAndAddGiftGoodsToDoc;
		#endregion

		#region Fields 
		private static readonly decimal MaximumAllowedDiscountPercent = 100;
		/// <summary>
		/// Read once per instance. It is the merge method for any discount group that has no row in
		/// the cache, and CalculateDiscountedSumForRow also uses it to combine the totals of
		/// different groups.
		/// </summary>
		private readonly string _paramDiscountUnionMethod = QuataVik.SME.Core.UI.Settings.ParametersService.DiscountsMergeMethod();

		/// <summary>
		/// Compared with the mapped DiscountDocType of each document-scope discount, so that only
		/// discounts meant for this kind of document are considered.
		/// </summary>
		private readonly DocumentTypeSE _documentType;

		/// <summary>
		/// Maps a row ID to the non-gift discounts that apply to that row. The order of its keys
		/// decides which row is treated as the last one, and that row takes the remainder of a
		/// distributed fixed amount.
		/// </summary>
		private Dictionary<int, List<DiscountCacheRow>> _rowsMatchingDiscounts;
		/// <summary>
		/// Same mapping for Gift and GiftSet discounts, which CalculateGiftDiscount and the
		/// new-gift calculation spread across rows.
		/// </summary>
		private Dictionary<int, List<DiscountCacheRow>> _rowsMatchingGiftDiscounts;
		/// <summary>
		/// Document-scope discounts that passed every check, plus row-scope message discounts.
		/// Messages are kept unique by code.
		/// </summary>
		private List<DiscountCacheRow> _matchingDiscountsForDoc;
		/// <summary>
		/// Gift and GiftSet discounts whose one-time sum or total-quantity condition was met.
		/// </summary>
		private List<DiscountCacheRow> _matchingGiftDiscountsForDoc;
		/// <summary>
		/// Holds the partner's accumulated sales per accumulative discount code. Scale discounts
		/// read it to find their band.
		/// </summary>
		private Dictionary<string, decimal> _partnerAccumulatedAmountsByDiscount;
		/// <summary>
		/// Part rows of gift sets that are given without a choice. These are passed to
		/// AddGiftGoodsToDoc.
		/// </summary>
		private List<MTComplectsPartsDataProvider.DataRow> _matchingGiftIDsForDoc;
		/// <summary>
		/// Maps a discount code to the gift-set part rows the user picks from. These are passed to
		/// SelectAndAddGiftGoodsToDoc.
		/// </summary>
		private Dictionary<string, List<MTComplectsPartsDataProvider.DataRow>> _matchingGiftRowsWithSelectForDoc;

		/// <summary>
		/// Gift discounts repriced for the user's chosen gift by
		/// GenerateNewGiftDiscountsForDocument.
		/// </summary>
		private List<DiscountCacheRow> _matchingNewGiftDiscountsForDoc;
		/// <summary>
		/// Cache Id of the document's partner, or -1 when the document has no partner code.
		/// Accumulative-sales discounts are skipped while it is -1.
		/// </summary>
		private int docPartID = -1;

		/// <summary>
		/// Segment membership rows, loaded once per run and passed to every segment check so that
		/// each check does not query the server again.
		/// </summary>
		List<GoodsBySegmentDataProvider.DataRow> goodsBySegmentRows;

		#endregion

		public DiscountsCalculator(DocumentTypeSE documentType)
		{
			_documentType = documentType;
		}

		#region Properties 
		/// <summary>
		/// Recreated on each reset. WriteToLog appends one row per applied discount per document
		/// row, and the remainder logic reads it back to see what earlier rows already received.
		/// </summary>
		public List<DiscountLogRow> Log { get; set; }

		/// <summary>
		/// The document being priced. Its rows are modified in place by the calculation methods.
		/// </summary>
		public DocumentInfo DocInfo { get; set; }
		#endregion

		#region Methods 
		/// <summary>
		/// The steps must run in this order: matching fills the dictionaries that Calculate reads,
		/// and the gift events fire after calculation so that subscribers receive priced discount
		/// amounts.
		/// </summary>
		public void InitializeAndCalculate()
		{
			ValidateAndResetInnerState();

			FindMatchingDiscounts();

			Calculate();

			RaiseMessageEvents();

			AddGiftGoodsRows();

			SelectAndAddGiftGoodsRows();
		}

		/// <summary>
		/// Throws InvalidOperationException when DocInfo is not set. Otherwise it replaces every
		/// collection, so results from a previous run cannot leak into this one.
		/// </summary>
		public void ValidateAndResetInnerState()
		{
			if (DocInfo == null)
				throw new InvalidOperationException(@"DocInfo property is not set");

			goodsBySegmentRows = new GoodsBySegmentDataProvider(TradeSettings.CreateTradeClient()).GetRows(new GoodsBySegmentDataProvider.Param());

			Log = new List<DiscountLogRow>();

			_matchingDiscountsForDoc = new List<DiscountCacheRow>();
			_matchingGiftDiscountsForDoc = new List<DiscountCacheRow>();
			_matchingNewGiftDiscountsForDoc = new List<DiscountCacheRow>();
			_matchingGiftIDsForDoc = new List<MTComplectsPartsDataProvider.DataRow>();
			_matchingGiftRowsWithSelectForDoc = new Dictionary<string, List<MTComplectsPartsDataProvider.DataRow>>();
			_rowsMatchingDiscounts = new Dictionary<int, List<DiscountCacheRow>>();
			_rowsMatchingGiftDiscounts = new Dictionary<int, List<DiscountCacheRow>>();
			// A fresh dictionary is needed because FindMatchingDiscountsForDocument adds codes
			// with Add, which throws on a key left over from an earlier run.
			_partnerAccumulatedAmountsByDiscount = new Dictionary<string, decimal>();
		}

		/// <summary>
		/// Resolves the partner contract percent, selects the document-scope discounts, and then
		/// builds the per-row discount lists from those discounts and from row-scope ones.
		/// </summary>
		private void FindMatchingDiscounts()
		{
			if (!string.IsNullOrWhiteSpace(DocInfo.PartnerCode))
			{
				// The contract percent is used later by PartnerCard discounts. When no contract
				// row is found, DocInfo.PartnerContractPercent keeps whatever value it already
				// had.
				var partnerContractCacheRow = TradeSettings.TradeCacheService.Partner.GetContract(DocInfo.PartnerCode, DocInfo.PartnerContract);
				if (partnerContractCacheRow != null)
					DocInfo.PartnerContractPercent = partnerContractCacheRow.Percent;
			}

			// Must run before the row loop, because the loop copies document-scope matches out of
			// _matchingDiscountsForDoc and _matchingGiftDiscountsForDoc.
			FindMatchingDiscountsForDocument();

			foreach (var row in DocInfo.Rows)
			{
				// Deleted rows and rows with no item (ItemID -1) take no discounts.
				if (row.IsDeleted || row.ItemID == -1)
					continue;

				var rowDiscounts = new List<DiscountCacheRow>();
				var rowGiftDiscounts = new List<DiscountCacheRow>();

				// Message discounts are left out because they produce no amount;
				// RaiseMessageEvents handles them.
				foreach (var documentDiscount in _matchingDiscountsForDoc.Where(d => d.UseType != UsageMethodsSE.ShowMessage.Value))
				{
					if (!SegmentsHelpers.IsGoodInMySegment(documentDiscount, row.ItemID, goodsBySegmentRows))
						continue;

					// Storage rule: a discount with no storage fits every row, service rows ignore
					// storage, and any other row must be in the discount's storage.
					if (string.IsNullOrWhiteSpace(documentDiscount.Storage) || row.ItemType == ItemTypesSE.Services.Value || row.Storage == documentDiscount.Storage)
						rowDiscounts.Add(documentDiscount);
				}

				foreach (var documentGiftDiscount in _matchingGiftDiscountsForDoc)
				{
					if (!SegmentsHelpers.IsGoodInMySegment(documentGiftDiscount, row.ItemID, goodsBySegmentRows))
						continue;

					if (string.IsNullOrWhiteSpace(documentGiftDiscount.Storage) || row.ItemType == ItemTypesSE.Services.Value || row.Storage == documentGiftDiscount.Storage)
						rowGiftDiscounts.Add(documentGiftDiscount);
				}

				foreach (DiscountCacheRow discount in GetMatchingDiscountsForRow(DocInfo.PartnerCode, DocInfo.DocDate, row))
				{
					// Row-scope message discounts are moved to the document list, once per code,
					// so a message is raised once even when several rows match it.
					if (discount.UseType == UsageMethodsSE.ShowMessage.Value)
					{
						if (!_matchingDiscountsForDoc.Any(d => d.Code == discount.Code))
							_matchingDiscountsForDoc.Add(discount);
					}
					else if (discount.UseType == UsageMethodsSE.Gift.Value || discount.UseType == UsageMethodsSE.GiftSet.Value)
					{
						// Added to this row's gift list only when no discount with the same code
						// is already in _matchingDiscountsForDoc.
						if (!_matchingDiscountsForDoc.Any(d => d.Code == discount.Code))
							rowGiftDiscounts.Add(discount);
					}
					else if (SegmentsHelpers.IsGoodInMySegment(discount, row.ItemID, goodsBySegmentRows))
					{
						if (string.IsNullOrWhiteSpace(discount.Storage) || row.ItemType == ItemTypesSE.Services.Value || row.Storage == discount.Storage)
						{
							// Computes the amount for a lowest-price gift by walking the
							// qualifying document rows from cheapest up until GiftQuantity units
							// are used. For example, with GiftQuantity 3, 100 percent, and rows
							// priced 5 (quantity 2) and 8 (quantity 4), the first row gives 10 and
							// leaves 1 unit, the second gives 8, and Amount is 18.
							if (discount.DiscountCondition.Type == DiscountConditionTypesSE.OneTimeSaleRowQuantity.Value && discount.UseType == UsageMethodsSE.GiftWithLowestPrice.Value)
							{
								// Amount is rebuilt from zero rather than added to whatever an
								// earlier pass left in the object.
								discount.Amount = 0.0m;
								decimal giftQuantity = discount.GiftQuantity;
								foreach (var lowestGoodRow in DocInfo.Rows.Where(r => !r.IsDeleted
									&& r.ItemID != -1
									&& r.Price > 0
									&& r.Quantity >= discount.DiscountCondition.Limit
									&& (string.IsNullOrWhiteSpace(discount.DiscountCondition.Segment) || SegmentsHelpers.IsGoodInSegment(r.ItemID, discount.DiscountCondition.Segment, discount.DiscountCondition.SegmentNegation, goodsBySegmentRows))
								).OrderBy(r => r.Price))
								{
									if (giftQuantity <= 0)
										break;

									// When this row covers the remaining units, only those units
									// are counted and the walk ends.
									if (lowestGoodRow.Quantity >= giftQuantity)
									{
										discount.Amount += (giftQuantity * lowestGoodRow.Price * discount.GiftDiscountPercent / 100).RoundAs(2);
										break;
									}

									discount.Amount += (lowestGoodRow.Quantity * lowestGoodRow.Price * discount.GiftDiscountPercent / 100).RoundAs(2);

									giftQuantity -= lowestGoodRow.Quantity;
								}
							}
							rowDiscounts.Add(discount);

						}
					}

				}

				if (rowDiscounts.Count > 0)
				{
					// Add throws on a repeated RowID, so live rows must have distinct row IDs.
					_rowsMatchingDiscounts.Add(row.RowID, rowDiscounts);
				}
				if (rowGiftDiscounts.Count > 0)
				{
					_rowsMatchingGiftDiscounts.Add(row.RowID, rowGiftDiscounts);
				}
			}
		}

		/// <summary>
		/// Returns the active row-scope discounts valid on docDate whose partner group fits the
		/// partner and whose OneTimeSaleRowQuantity limit this row reaches. Conditions of any other
		/// type produce no match here.
		/// </summary>
		private List<DiscountCacheRow> GetMatchingDiscountsForRow(string docPartCode, DateOnly docDate, ISaleRow row)
		{
			List<DiscountCacheRow> result = new List<DiscountCacheRow>();
			string docPartGroupCode = string.Empty;
			string docPartGroupPath = string.Empty;

			if (!string.IsNullOrWhiteSpace(docPartCode))
			{
				var partnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(docPartCode);
				if (partnerCacheRow != null)
				{
					// Here the partner's group code comes from GroupRow, and its path from the
					// PartnerGroup cache.
					docPartGroupCode = partnerCacheRow.GroupRow?.Code;

					if (!string.IsNullOrWhiteSpace(docPartGroupCode))
					{
						var partnerGroupCacheRow = TradeSettings.TradeCacheService.PartnerGroup.GetItem(docPartGroupCode);
						if (partnerGroupCacheRow != null)
						{
							docPartGroupPath = partnerGroupCacheRow.Path;
						}
					}
				}
			}

			// The date window includes both ends, and a missing EndDate leaves the discount
			// open-ended.
			List<DiscountCacheRow> discounts = TradeSettings.TradeCacheService.Discount.GetList(d => d.IsActive && d.StartDate <= docDate
				&& (!d.EndDate.HasValue || docDate <= d.EndDate.Value)
				&& d.DiscountCondition.Scope == DiscountConditionScopeSE.Row.Value).ToList();

			foreach (DiscountCacheRow discount in discounts)
			{
				PartnerGroupCacheRow discPartGroupCacheRow = null;
				if (!string.IsNullOrWhiteSpace(discount.DiscountCondition.PartnerGroup))
				{
					discPartGroupCacheRow = TradeSettings.TradeCacheService.PartnerGroup.GetItem(discount.DiscountCondition.PartnerGroup);
				}


				// The partner group fits when the discount has no group, when the codes are equal,
				// or when the partner's group path starts with the discount group's path plus "!".
				// For example, discount path "A" matches partner path "A!B", but the separator
				// keeps it from matching "AB".
				if (string.IsNullOrWhiteSpace(discount.DiscountCondition.PartnerGroup)
					|| discount.DiscountCondition.PartnerGroup == docPartGroupCode
					|| (!string.IsNullOrWhiteSpace(docPartGroupPath)
						&& discPartGroupCacheRow != null
						&& docPartGroupPath.StartsWith(discPartGroupCacheRow.Path + "!")))
				{
					if (discount.DiscountCondition.Type == DiscountConditionTypesSE.OneTimeSaleRowQuantity.Value
						&& row.Quantity >= discount.DiscountCondition.Limit)
					{
						// A blank segment on the condition accepts any item. Otherwise the item
						// must be in the segment, with SegmentNegation inverting the test.
						if (string.IsNullOrWhiteSpace(discount.DiscountCondition.Segment)
							|| SegmentsHelpers.IsGoodInSegment(row.ItemID, discount.DiscountCondition.Segment, discount.DiscountCondition.SegmentNegation, goodsBySegmentRows))
						{
							result.Add(discount);
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Checks each document-scope discount in turn against dates, the server's weekday hours,
		/// the birthday window, the partner group and its threshold. Threshold types are one-time
		/// sum, total quantity or accumulated partner sales. Discounts that pass go to the document
		/// or gift lists, and their amounts and gift quantities are adjusted on the discount
		/// objects themselves.
		/// </summary>
		private void FindMatchingDiscountsForDocument()
		{
			string docPartGroupCode = string.Empty;
			string docPartGroupPath = string.Empty;

			PartnerCacheRow partnerCacheRow = null;
			if (!string.IsNullOrWhiteSpace(DocInfo.PartnerCode))
			{
				partnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(DocInfo.PartnerCode);
				if (partnerCacheRow != null)
				{
					docPartID = partnerCacheRow.Id;

					// Here the group code is taken from the partner's Type field.
					docPartGroupCode = partnerCacheRow.Type;

					if (!string.IsNullOrWhiteSpace(docPartGroupCode))
					{
						var partnerGroupCacheRow = TradeSettings.TradeCacheService.PartnerGroup.GetItem(docPartGroupCode);
						if (partnerGroupCacheRow != null)
						{
							docPartGroupPath = partnerGroupCacheRow.Path;
						}
					}
				}
			}
			else
				docPartID = -1;

			// The doc type filter accepts discounts whose DiscountDocType is blank or maps to this
			// calculator's document type.
			List<DiscountCacheRow> discounts = TradeSettings.TradeCacheService.Discount.GetClonedList(p =>
													p.DiscountCondition.Scope == DiscountConditionScopeSE.Document.Value &&
													(p.DiscountDocType.Trim() == string.Empty || MapDiscountDocType(p.DiscountDocType) == _documentType.Value));
			foreach (var discountObject in discounts)
			{
				if (!discountObject.IsActive ||
					discountObject.StartDate > DocInfo.DocDate ||
					(discountObject.EndDate.HasValue && DocInfo.DocDate > discountObject.EndDate.Value))
				{
					continue;
				}

				// The hour check below uses the server clock, not DocDate, and the server date is
				// fetched again for each discount.
				DateTime serverDate = TradeSettings.CreateTradeClient().CommonServices.GetServerDate();
				bool isBetweenDayHours = false;
				bool extensionDiscount = false;
				bool extensionDiscountCheck = false;

				if (discountObject.DiscountCondition.UseExtension && !string.IsNullOrWhiteSpace(discountObject.DiscountCondition.UserScript))
				{
					extensionDiscount = true;
				}

				// DayOfWeek gives 0 for Sunday, which is remapped to 7 so that DaysHours is
				// indexed 1 to 7 from Monday. For example, Sunday gives 7 and Monday gives 1.
				int dayNum = (int)serverDate.DayOfWeek == 0 ? 7 : (int)serverDate.DayOfWeek;
				// The window is considered only when both the first start time and first end time
				// are set. Its bounds are inclusive, and the day must be marked Active.
				if (discountObject.DiscountCondition.DaysHours[dayNum].FirstStartTime != null && discountObject.DiscountCondition.DaysHours[dayNum].FirstEndTime != null)
				{
					if (discountObject.DiscountCondition.DaysHours[dayNum].Active
					&& serverDate.TimeOfDay >= discountObject.DiscountCondition.DaysHours[dayNum].FirstStartTime
					&& serverDate.TimeOfDay <= discountObject.DiscountCondition.DaysHours[dayNum].FirstEndTime
					)
					{
						isBetweenDayHours = true;
					}
				}

				// An hour-limited discount outside its window is skipped. Inside the window, a
				// document dated other than the server's current day stops the whole calculation
				// with a RESTException.
				if (discountObject.UseDayHours && !isBetweenDayHours)
				{
					continue;
				}
				else if (discountObject.UseDayHours && isBetweenDayHours && DocInfo.DocDate != serverDate.Date.ToDateOnly())
				{
					throw new RESTException(QuataVik.SME.Common.Resources.DocDateNotCurrent + " " + QuataVik.SME.Common.Resources.DiscountNotCalculated);
				}
				else if (extensionDiscount && !extensionDiscountCheck)
				{
					continue;
				}

				PartnerGroupCacheRow discPartGroupCacheRow = null;
				if (!string.IsNullOrWhiteSpace(discountObject.DiscountCondition.PartnerGroup))
				{
					discPartGroupCacheRow = TradeSettings.TradeCacheService.PartnerGroup.GetItem(discountObject.DiscountCondition.PartnerGroup);
				}

				// In leap years one day is subtracted from day-of-year so that later dates compare
				// alike. For example, March 1 is day 61 in a leap year and 60 otherwise, and after
				// the correction both give 60.
				bool documentYearIsLeap = DateTime.IsLeapYear(DocInfo.DocDate.Year);
				bool partnerBDayYearIsLeap = false;
				int correctDocDayForLeap = 0;
				int correctBDayForLeap = 0;

				if (documentYearIsLeap) correctDocDayForLeap = 1;
				if (partnerCacheRow?.Birthday != null) partnerBDayYearIsLeap = DateTime.IsLeapYear(partnerCacheRow.Birthday.Value.Year);
				if (partnerBDayYearIsLeap) correctBDayForLeap = 1;

				// The corrected document day must lie from BeforBDay days before to AfterBDay days
				// after the corrected birthday. For example, with a birthday on day 100, BeforBDay
				// 3 and AfterBDay 2, days 97 to 102 pass. A missing partner or birthday skips the
				// discount.
				if (discountObject.DiscountCondition.IsBirthDayDiscount)
				{
					if ((partnerCacheRow == null) || !discountObject.DiscountCondition.IsBirthDayDiscount
						|| partnerCacheRow.Birthday == null ||
						(DocInfo.DocDate.DayOfYear - correctDocDayForLeap) < (partnerCacheRow.Birthday.Value.DayOfYear - correctBDayForLeap - discountObject.DiscountCondition.BeforBDay))
					{
						continue;
					}
					else if ((DocInfo.DocDate.DayOfYear - correctDocDayForLeap) > (partnerCacheRow.Birthday.Value.DayOfYear - correctBDayForLeap + discountObject.DiscountCondition.AfterBDay))
					{
						continue;
					}
				}

				// The inverse of the partner-group rule in GetMatchingDiscountsForRow: the
				// discount is skipped unless it has no group, the codes are equal, or the
				// partner's path lies below the discount group's path.
				if (!string.IsNullOrWhiteSpace(discountObject.DiscountCondition.PartnerGroup)
					&& discountObject.DiscountCondition.PartnerGroup != docPartGroupCode
					&& !(!string.IsNullOrWhiteSpace(docPartGroupPath)
						&& discPartGroupCacheRow != null
						&& docPartGroupPath.StartsWith(discPartGroupCacheRow.Path + "!")))
				{
					continue;
				}

				decimal totalAmount = 0;
				decimal totalQuantity = 0;
				// Totals cover only live rows in the condition's segment. A blank segment includes
				// every live row.
				foreach (var row in DocInfo.Rows)
				{
					if (row.IsDeleted || row.ItemID == -1)
						continue;

					if (!string.IsNullOrWhiteSpace(discountObject.DiscountCondition.Segment)
						&& !SegmentsHelpers.IsGoodInSegment(row.ItemID, discountObject.DiscountCondition.Segment, discountObject.DiscountCondition.SegmentNegation, goodsBySegmentRows))
					{
						continue;
					}

					// Each row amount is rounded to 2 places before it is added, so the total is a
					// sum of rounded row amounts.
					totalAmount += (row.Quantity * row.Price).RoundAs(2);
					totalQuantity += row.Quantity;
				}
				// Converts the total with the document's rate and base. For example, a total of
				// 100 at rate 400 and base 1 becomes 40000, and that is what Limit is compared
				// against.
				totalAmount = (totalAmount * DocInfo.CurrRate / DocInfo.CurrBase).RoundAs(2);


				#region IsMultiple
				// Scales a repeatable discount by the number of whole Limits the sale reaches. For
				// example, Limit 1000 and a sum total of 3500 give a multiplier of 3, so a fixed
				// amount of 50 becomes 150. A total below Limit still gives 1, and other condition
				// types keep limit equal to Limit, which also gives 1.
				if (discountObject.IsMultiple)
				{
					decimal koef = 1;
					decimal limit = discountObject.DiscountCondition.Limit;
					if (discountObject.DiscountCondition.Type == DiscountConditionTypesSE.OneTimeSaleSumma.Value)
					{
						limit = totalAmount;
					}
					else if (discountObject.DiscountCondition.Type == DiscountConditionTypesSE.OneTimeSaleTotalQuantity.Value)
					{
						limit = totalQuantity;
					}
					koef = decimal.Truncate(limit / discountObject.DiscountCondition.Limit);
					if (koef < 1)
						koef = 1;
					else if (koef > 1
						&& limit < koef * discountObject.DiscountCondition.Limit)
					{
						koef = -1;
					}
					// Only fixed amounts and gift quantities are multiplied. Percent and
					// price-list discounts are unaffected.
					if (discountObject.UseType == UsageMethodsSE.FixedDiscountAmount.Value)
					{
						discountObject.Amount = (koef * discountObject.Amount).RoundAs(2);
					}
					else if (
						discountObject.UseType.InList(UsageMethodsSE.GiftWithLowestPrice.Value, UsageMethodsSE.Gift.Value, UsageMethodsSE.GiftSet.Value))
					{
						discountObject.GiftQuantity = (koef * discountObject.GiftQuantity).RoundAs(3);
					}
				}
				#endregion


				// The document-level lowest-price gift walks rows in the same way as the row-level
				// one. Here rows are filtered by the discount's own SegmentCode and
				// SegmentNegation, and there is no quantity limit per row.
				if (discountObject.UseType == UsageMethodsSE.GiftWithLowestPrice.Value)
				{
					discountObject.Amount = 0.0m;
					decimal giftQuantity = discountObject.GiftQuantity;
					foreach (var lowestGoodRow in DocInfo.Rows.Where(r => !r.IsDeleted
						&& r.ItemID != -1
						&& r.Price > 0
						&& (string.IsNullOrWhiteSpace(discountObject.SegmentCode) || SegmentsHelpers.IsGoodInSegment(r.ItemID, discountObject.SegmentCode, discountObject.SegmentNegation, goodsBySegmentRows))
					).OrderBy(r => r.Price))
					{
						if (giftQuantity <= 0)
							break;

						if (lowestGoodRow.Quantity >= giftQuantity)
						{
							discountObject.Amount += (giftQuantity * lowestGoodRow.Price * discountObject.GiftDiscountPercent / 100).RoundAs(2);
							break;
						}

						discountObject.Amount += (lowestGoodRow.Quantity * lowestGoodRow.Price * discountObject.GiftDiscountPercent / 100).RoundAs(2);

						giftQuantity -= lowestGoodRow.Quantity;
					}
				}


				// Amount is the gift good's price times GiftQuantity. The price comes from the
				// document's price type, VAT type, date and currency and is rounded with the price
				// list's rounding digits. Amount stays 0 when the gift good is not in the cache.
				if (discountObject.UseType == UsageMethodsSE.Gift.Value)
				{
					discountObject.Amount = 0.0m;
					var giftQty = discountObject.GiftQuantity;
					var giftGoodCacheRow = TradeSettings.TradeCacheService.Material.GetItemById(discountObject.GiftGoodID);
					if (giftGoodCacheRow != null)
					{
						//#157744
						discountObject.GiftPrice = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(DocInfo.PriceType, DocInfo.VATType, giftGoodCacheRow.Id, giftGoodCacheRow.Unit, DocInfo.DocDate, DocInfo.CurrCode)
													.RoundPrice(DocInfo.PriceListTypeRoundDgr);
						discountObject.Amount = (discountObject.GiftPrice * giftQty).RoundAs(2);
					}
				}




				// These collections are local to one discount and are merged into the fields only
				// when its threshold is met further down.
				List<MTComplectsPartsDataProvider.DataRow> forMatchingGiftIDsForDoc = new List<MTComplectsPartsDataProvider.DataRow>();
				Dictionary<string, List<MTComplectsPartsDataProvider.DataRow>> matchingGiftRowsWithSelectForDoc = new Dictionary<string, List<MTComplectsPartsDataProvider.DataRow>>();
				if (discountObject.UseType == UsageMethodsSE.GiftSet.Value)
				{
					var giftSetGoodCacheRow = TradeSettings.TradeCacheService.Material.GetItemById(discountObject.GiftGoodID);
					if (giftSetGoodCacheRow != null)
					{
						discountObject.Amount = 0.0m;
						var giftGoodQty = discountObject.GiftQuantity;
						var giftQty = discountObject.GiftQuantity;
						// Loads the parts of the complect whose code is the gift good's MTCode.
						List<MTComplectsPartsDataProvider.DataRow> giftSetParts = new MTComplectsPartsDataProvider(TradeSettings.CreateTradeClient()).GetRows(new MTComplectsPartsDataProvider.Param() { ComplectCode = giftSetGoodCacheRow.MTCode });
						if (giftSetParts.Count > 0)
						{
							decimal summ;
							List<MTComplectsPartsDataProvider.DataRow> giftToSelectFromPart = new List<MTComplectsPartsDataProvider.DataRow>();
							foreach (var giftPart in giftSetParts)
							{
								if (giftPart != null)
								{
									// Scales each part to the number of gift sets given. For
									// example, GiftQuantity 2 with part QTY 3 per ComplectQTY 1
									// gives 6, and per ComplectQTY 2 gives 3. A ComplectQTY of 0
									// behaves like 1.
									if (giftPart.ComplectQTY != 0)
										giftQty = (giftGoodQty * giftPart.QTY) / giftPart.ComplectQTY;
									else
										giftQty = giftGoodQty * giftPart.QTY;
									// The scaled quantity and unit price are written into the part
									// row itself, so the rows later handed to the events carry
									// these values.
									giftPart.QTY = giftQty;
									//#157744
									summ = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(DocInfo.PriceType, DocInfo.VATType, giftPart.MTSourceID, giftPart.QntUnit, DocInfo.DocDate, DocInfo.CurrCode)
														.RoundPrice(DocInfo.PriceListTypeRoundDgr);
									giftPart.Summ = summ;
									// Parts of a selectable set go into the choice list and do not
									// add to Amount. Other parts are given directly and their
									// price times quantity is added to Amount.
									if (discountObject.SelectGift)
									{
										giftToSelectFromPart.Add(giftPart);
									}
									else
									{
										forMatchingGiftIDsForDoc.Add(giftPart);
										discountObject.Amount += (summ * giftQty).RoundAs(2);
									}
								}
							}
							// An entry is added for every gift set that has parts, and it holds an
							// empty list when SelectGift is false.
							matchingGiftRowsWithSelectForDoc.Add(discountObject.Code, giftToSelectFromPart);
						}
					}
				}

				// For the one-time sum condition, gift discounts go to the gift list and publish
				// their part rows, while every other use type goes to the document list.
				if (discountObject.DiscountCondition.Type == DiscountConditionTypesSE.OneTimeSaleSumma.Value)
				{
					if (totalAmount >= discountObject.DiscountCondition.Limit)
					{
						if (discountObject.UseType == UsageMethodsSE.Gift.Value
							|| discountObject.UseType == UsageMethodsSE.GiftSet.Value)
						{
							_matchingGiftDiscountsForDoc.Add(discountObject);
							foreach (var giftPart in forMatchingGiftIDsForDoc)
							{
								_matchingGiftIDsForDoc.Add(giftPart);
							}
							foreach (var doSelectrGiftPart in matchingGiftRowsWithSelectForDoc)
							{
								// Add throws if two matched gift discounts share a code.
								_matchingGiftRowsWithSelectForDoc.Add(doSelectrGiftPart.Key, doSelectrGiftPart.Value);
							}
						}
						else
						{
							_matchingDiscountsForDoc.Add(discountObject);
						}
					}
				}
				else if (discountObject.DiscountCondition.Type == DiscountConditionTypesSE.OneTimeSaleTotalQuantity.Value)
				{
					if (totalQuantity >= discountObject.DiscountCondition.Limit)
					{
						if (discountObject.UseType == UsageMethodsSE.Gift.Value
							|| discountObject.UseType == UsageMethodsSE.GiftSet.Value)
						{
							_matchingGiftDiscountsForDoc.Add(discountObject);
							foreach (var giftPart in forMatchingGiftIDsForDoc)
							{
								_matchingGiftIDsForDoc.Add(giftPart);
							}
							foreach (var doSelectrGiftPart in matchingGiftRowsWithSelectForDoc)
							{
								_matchingGiftRowsWithSelectForDoc.Add(doSelectrGiftPart.Key, doSelectrGiftPart.Value);
							}
						}
						else
						{
							_matchingDiscountsForDoc.Add(discountObject);
						}
					}
				}
				else if (discountObject.DiscountCondition.Type == DiscountConditionTypesSE.AccumulativeSaleSumma.Value)
				{
					// Accumulated sales can only be looked up for a known partner, so the discount
					// is skipped without one.
					if (docPartID == -1)
						continue;


					// With no ConditionStart or ConditionEnd, the period falls back to the widest
					// operation dates defined in Constants.
					DateOnly from = DateOnly.FromDateTime(QuataVik.SME.Common.Constants.Common.minOPDate);
					DateOnly to = DateOnly.FromDateTime(QuataVik.SME.Common.Constants.Common.maxOPDate);
					if (discountObject.DiscountCondition.ConditionStart.HasValue)
					{
						from = discountObject.DiscountCondition.ConditionStart.Value;
					}
					if (discountObject.DiscountCondition.ConditionEnd.HasValue)
					{
						to = discountObject.DiscountCondition.ConditionEnd.Value;
					}
					// Asks the server for the partner's sales total over the period, restricted to
					// the condition's segment.
					decimal docPartAccumulatedAmount = TradeSettings.CreateTradeClient().CommonServices.GetMTSaleSumByPartner(false, CommonConst.SummaTypes.VAT, CommonConst.SaleSumTypes.Tot, 
						-1, 
						string.Empty, from,
						to,
						docPartID, false, string.Empty, discountObject.DiscountCondition.Segment, discountObject.DiscountCondition.SegmentNegation);

					// The current document's converted total is added only when the condition asks
					// for it.
					if (discountObject.DiscountCondition.IncludeCurrentSale)
						docPartAccumulatedAmount += totalAmount;

					if (docPartAccumulatedAmount >= discountObject.DiscountCondition.Limit)
					{
						if (discountObject.UseType == UsageMethodsSE.Gift.Value
							|| discountObject.UseType == UsageMethodsSE.GiftSet.Value)
						{
							_matchingDiscountsForDoc.Add(discountObject);
							foreach (var giftPart in forMatchingGiftIDsForDoc)
							{
								_matchingGiftIDsForDoc.Add(giftPart);
							}
							foreach (var doSelectrGiftPart in matchingGiftRowsWithSelectForDoc)
							{
								_matchingGiftRowsWithSelectForDoc.Add(doSelectrGiftPart.Key, doSelectrGiftPart.Value);
							}
						}
						else
						{
							_matchingDiscountsForDoc.Add(discountObject);
						}
					}
					// Stored for every accumulative discount that reaches this point, even below
					// Limit, so Scale discounts can still look up their band. Add throws on a
					// repeated code.
					_partnerAccumulatedAmountsByDiscount.Add(discountObject.Code, docPartAccumulatedAmount);
				}
			}
		}

		/// <summary>
		/// selectedGiftsDiscounts maps a discount code to the Id of the gift good the user chose.
		/// The code must have an entry in _matchingGiftRowsWithSelectForDoc, which is created only
		/// for GiftSet discounts with parts; otherwise the indexer throws KeyNotFoundException.
		/// </summary>
		public void GenerateNewGiftDiscountsForDocument(Dictionary<string, int> selectedGiftsDiscounts)
		{
			foreach (var giftDiscount in _matchingGiftDiscountsForDoc)
			{
				if (selectedGiftsDiscounts.TryGetValue(giftDiscount.Code, out int giftId))
				{
					giftDiscount.Amount = 0.0m;
					var giftGoodCacheRow = TradeSettings.TradeCacheService.Material.GetItemById(giftId);
					var giftParts = _matchingGiftRowsWithSelectForDoc[giftDiscount.Code];

					if (giftGoodCacheRow != null)
					{
						// The quantity is the sum of the scaled QTY of the parts that are the
						// chosen good, or 0 when none match.
						var qty = giftParts.Where(c => c.MTSourceID == giftGoodCacheRow.Id).Select(p => p.QTY).DefaultIfEmpty(0).Sum();
						//#157744
						giftDiscount.GiftPrice = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(DocInfo.PriceType, DocInfo.VATType, giftGoodCacheRow.Id, giftGoodCacheRow.Unit, DocInfo.DocDate, DocInfo.CurrCode)
														.RoundPrice(DocInfo.PriceListTypeRoundDgr);
						giftDiscount.Amount = (giftDiscount.GiftPrice * qty).RoundAs(2);
					}
					// Added even when the chosen good is missing from the cache; its Amount then
					// stays 0.
					_matchingNewGiftDiscountsForDoc.Add(giftDiscount);
				}
			}
		}
		/// <summary>
		/// Applies the chosen gift-set discounts on top of the discounts the rows already carry.
		/// GenerateNewGiftDiscountsForDocument must run first so that the repriced amounts exist.
		/// </summary>
		public void CalculateNewGeneratedGiftDiscount(Dictionary<string, int> selectedGiftsDiscounts)
		{
			// rowNum counts skipped rows too, so log row numbers match positions in DocInfo.Rows.
			short rowNum = 1;
			foreach (ISaleRow row in DocInfo.Rows)
			{
				if (row.IsDeleted || row.ItemID == -1)
				{
					rowNum++;
					continue;
				}

				var calcDiscountByGroup = GetDiscountDictionaryAndCalculateNewGeneratedGiftDiscountedSums(row, selectedGiftsDiscounts);
				List<DiscountGroupResult> totalDiscountedSumsByGroups = new List<DiscountGroupResult>();

				foreach (var discountGroupCode in calcDiscountByGroup.Keys)
				{

					DiscountGroupCacheRow discountGroupCacheRow = null;
					if (!string.IsNullOrWhiteSpace(discountGroupCode))
					{
						// A group code with no cache row falls back to the global merge method and
						// priority 0.
						discountGroupCacheRow = TradeSettings.TradeCacheService.DiscountGroup.GetItem(discountGroupCode);
					}

					string groupMergeMethod;
					byte groupPriority;
					if (discountGroupCacheRow == null)
					{
						groupMergeMethod = _paramDiscountUnionMethod;
						groupPriority = 0;
					}
					else
					{
						groupMergeMethod = discountGroupCacheRow.Type;
						groupPriority = discountGroupCacheRow.Priority;
					}

					decimal totalDiscountedSum = 0.0m;
					foreach (var discountLogInfo in calcDiscountByGroup[discountGroupCode])
					{
						totalDiscountedSum += discountLogInfo.DiscountedSum;
						WriteToLog(row, rowNum, discountGroupCode, groupPriority, groupMergeMethod, discountLogInfo);
					}

					totalDiscountedSumsByGroups.Add(new DiscountGroupResult { GroupPriority = groupPriority, GroupCode = discountGroupCode, DiscountCode = string.Empty, DiscountPriority = 0, DiscountedSum = totalDiscountedSum });
				}


				// Adds to the existing DiscountSumma, whereas CalculateDiscount replaces it.
				row.DiscountSumma = row.DiscountSumma + CalculateDiscountedSumForRow((row.Quantity * row.Price), totalDiscountedSumsByGroups);
				row.Summa = ((row.Quantity * row.Price) - row.DiscountSumma).RoundAs(2);

				// When the discounts exceed the row amount, Summa is clamped to 0 and
				// DiscountSumma becomes the whole row amount.
				if (row.Summa < 0)
				{
					row.Summa = 0;
					row.DiscountSumma = (row.Quantity * row.Price).RoundAs(2);
				}

				// A zero quantity keeps the list price, which avoids dividing by zero.
				if (row.Quantity == 0)
				{
					row.DiscountPrice = row.Price;
				}
				else
				{
					row.DiscountPrice = (row.Summa / row.Quantity).RoundAs(2);
				}

				if (row.Price != 0)
				{
					// The percent is derived from the discounted price. For example, Price 200 and
					// DiscountPrice 150 give 25.
					row.Discount = (100 * (row.Price - row.DiscountPrice) / row.Price).RoundAs(2);
					if (row.Discount > 100)
					{
						row.Discount = 100;
						row.DiscountPrice = (row.Price * row.Discount / 100).RoundAs(2);
						row.Summa = (row.Quantity * row.DiscountPrice).RoundAs(2);
						row.DiscountSumma = row.BeginSumma - row.Summa;
					}
				}
				row.DiscountSumma = row.DiscountSumma.RoundAs(2);

				rowNum++;
			}
		}

		/// <summary>
		/// Builds entries only for selectable GiftSet discounts the user chose. The last row
		/// carrying the discount takes the remainder, and earlier rows take a share in proportion
		/// to their amounts.
		/// </summary>
		private Dictionary<string, List<DiscountLogInfo>> GetDiscountDictionaryAndCalculateNewGeneratedGiftDiscountedSums(ISaleRow row, Dictionary<string, int> selectedGiftsDiscounts)
		{
			decimal discountPercent = 0;
			decimal discountPrice = 0;
			decimal docDiscountSum = 0;
			Dictionary<string, List<DiscountLogInfo>> calcDiscountByGroup = new Dictionary<string, List<DiscountLogInfo>>();

			if (_rowsMatchingGiftDiscounts.ContainsKey(row.RowID))
			{
				foreach (DiscountCacheRow discount in _rowsMatchingGiftDiscounts[row.RowID])
				{
					//If is gift - and selected then discount wil adding for gift row
					if (!selectedGiftsDiscounts.ContainsKey(discount.Code)) continue;

					discountPercent = 0;
					discountPrice = 0;
					docDiscountSum = 0;

					decimal rowSum = (row.Quantity * row.Price).RoundAs(2);
					discountPrice = -1;

					//This discount will be added to last row
					if (discount.UseType == UsageMethodsSE.GiftSet.Value && discount.SelectGift)
					{
						// The remainder is the repriced amount minus what Log already holds for
						// this code and group. This relies on earlier rows having been processed
						// first. For example, 100 over three rows of 50 gives 33.33, 33.33, then
						// 33.34.
						if (row.RowID == _rowsMatchingGiftDiscounts.Where(k => k.Value.Any(d => d.Code == discount.Code)).Last().Key)
						{
							foreach (var newGiftDiscount in _matchingNewGiftDiscountsForDoc.Where(n => n.Code == discount.Code))
							{
								docDiscountSum = newGiftDiscount.Amount -
												 Log.Where(l => l.DiscountGroupCode == discount.DiscountGroupCode && l.DiscountCode == discount.Code)
													.Select(l => l.DiscountedSum).DefaultIfEmpty(0).Sum();
							}
						}
						else
						{
							decimal discountedGoodsSum = 0;
							// The share is Amount divided by the summed amounts of all rows
							// carrying the discount, times this row's amount. For example, 30 over
							// rows of 200 and 100 gives this 200 row 20.
							foreach (var el in _rowsMatchingGiftDiscounts.Where(k => k.Value.Any(d => d.Code == discount.Code)))
							{
								if (el.Key == row.RowID)
								{
									discountedGoodsSum = discountedGoodsSum + rowSum;
								}
								else
								{
									var otherRow = DocInfo.Rows.FirstOrDefault(r => r.RowID == el.Key);
									if (otherRow != null)
										discountedGoodsSum = discountedGoodsSum + (otherRow.Price * otherRow.Quantity).RoundAs(2);
								}
							}
							// When the rows involved sum to 0, this row takes the whole amount.
							if (discountedGoodsSum != 0)
								docDiscountSum = (discount.Amount / discountedGoodsSum * rowSum).RoundAs(2);
							else
								docDiscountSum = discount.Amount;
						}

						// Percent -1 and DiscountPrice -1 together mark an amount-only entry, and
						// WriteToLog then derives the percent from the sum.
						discountPercent = -1;
						DiscountLogInfo discountInfo = new DiscountLogInfo
						{
							DiscountCode = discount.Code,
							Priority = discount.Priority,
							Percent = discountPercent,
							DiscountedSum = docDiscountSum,
							DiscountPrice = discountPrice
						};
						if (calcDiscountByGroup.ContainsKey(discount.DiscountGroupCode))
						{
							calcDiscountByGroup[discount.DiscountGroupCode].Add(discountInfo);
						}
						else
						{
							calcDiscountByGroup.Add(discount.DiscountGroupCode, new List<DiscountLogInfo> { discountInfo });
						}
					}
				}
			}
			return calcDiscountByGroup;
		}

		/// <summary>
		/// Maps the stored doc type: "1" gives MTInvoice and any other value gives MTBill. Blank
		/// values are filtered out before this is called.
		/// </summary>
		private short MapDiscountDocType(string discountDocType)
		{
			if (discountDocType == "1")
				return DocumentTypeSE.MTInvoice.Value;
			else
				return DocumentTypeSE.MTBill.Value;
		}

		/// <summary>
		/// Row numbers start at 1 and include deleted rows. Regular discounts run first because
		/// CalculateDiscount replaces DiscountSumma and CalculateGiftDiscount then adds to it.
		/// </summary>
		public void Calculate()
		{
			short rowNum = 1;

			foreach (ISaleRow row in DocInfo.Rows)
			{
				CalculateDiscount(row, rowNum);
				CalculateGiftDiscount(row, rowNum);
				rowNum++;
			}
		}

		private void RaiseMessageEvents()
		{
			// A message is raised when it has no storage, or when any document row has the
			// message's storage.
			foreach (DiscountCacheRow discount in _matchingDiscountsForDoc
				.Where(d => d.UseType == UsageMethodsSE.ShowMessage.Value
					&& (string.IsNullOrWhiteSpace(d.Storage) || DocInfo.Rows.Any(r => r.Storage == d.Storage))
				).OrderBy(d => d.Priority).ThenBy(d => d.Code))
			{
				ShowMessageOnDiscount?.Invoke(discount.Message);
			}
		}

		/// <summary>
		/// Applies Gift discounts and non-selectable GiftSet discounts to a row. Group totals are
		/// summed whatever the group's merge method, which is only recorded in the log.
		/// </summary>
		private void CalculateGiftDiscount(ISaleRow row, short rowNum)
		{
			if (Convert.ToBoolean(row.IsDeleted) || row.ItemID == -1)
				return;

			var calcDiscountByGroup = GetDiscountDictionaryByGroupAndCalculateGiftDiscountedSums(row);
			List<DiscountGroupResult> totalDiscountedSumsByGroups = new List<DiscountGroupResult>();

			foreach (var discountGroupCode in calcDiscountByGroup.Keys)
			{

				DiscountGroupCacheRow discountGroupCacheRow = null;
				string groupMergeMethod = string.Empty;
				if (!string.IsNullOrWhiteSpace(discountGroupCode))
				{
					discountGroupCacheRow = TradeSettings.TradeCacheService.DiscountGroup.GetItem(discountGroupCode);
				}

				byte groupPriority;
				if (discountGroupCacheRow == null)
				{
					groupMergeMethod = _paramDiscountUnionMethod;
					groupPriority = 0;
				}
				else
				{
					groupMergeMethod = discountGroupCacheRow.Type;
					groupPriority = discountGroupCacheRow.Priority;
				}

				decimal totalDiscountedSum = 0.0m;
				foreach (DiscountLogInfo discountLogInfo in calcDiscountByGroup[discountGroupCode])
				{
					totalDiscountedSum += discountLogInfo.DiscountedSum;

					WriteToLog(row, rowNum, discountGroupCode, groupPriority, groupMergeMethod, discountLogInfo);
				}

				totalDiscountedSumsByGroups.Add(new DiscountGroupResult { GroupPriority = groupPriority, GroupCode = discountGroupCode, DiscountCode = string.Empty, DiscountPriority = 0, DiscountedSum = totalDiscountedSum });
			}

			// Adds the gift discount to the DiscountSumma already set by CalculateDiscount.
			row.DiscountSumma = row.DiscountSumma + CalculateDiscountedSumForRow((row.Quantity * row.Price), totalDiscountedSumsByGroups);
			row.Summa = ((row.Quantity * row.Price) - row.DiscountSumma).RoundAs(2);

			if (row.Summa < 0)
			{
				row.Summa = 0;
				row.DiscountSumma = (row.Quantity * row.Price).RoundAs(2);
			}

			if (row.Quantity == 0)
			{
				row.DiscountPrice = row.Price;
			}
			else
			{
				row.DiscountPrice = (row.Summa / row.Quantity).RoundAs(2);
			}

			if (row.Price != 0)
			{
				row.Discount = (100 * (row.Price - row.DiscountPrice) / row.Price).RoundAs(2);
				if (row.Discount > 100)
				{
					row.Discount = 100;
					row.DiscountPrice = (row.Price * row.Discount / 100).RoundAs(2);
					row.Summa = (row.Quantity * row.DiscountPrice).RoundAs(2);
					row.DiscountSumma = row.BeginSumma - row.Summa;
				}
			}
			row.DiscountSumma = row.DiscountSumma.RoundAs(2);
		}

		/// <summary>
		/// Sets the row's discount from its matched non-gift discounts. Each group is merged by its
		/// own method, the groups are combined by the global method, and DiscountSumma is replaced.
		/// A merge method matching none of the four cases leaves the group total at 0 and writes no
		/// log rows.
		/// </summary>
		public void CalculateDiscount(ISaleRow row, short rowNum)
		{
			if (row.IsDeleted || row.ItemID == -1)
				return;

			var calcDiscountByGroup = GetDiscountDictionaryByGroupAndCalculateDiscountedSums(row);
			List<DiscountGroupResult> totalDiscountedSumsByGroups = new List<DiscountGroupResult>();

			foreach (var discountGroupCode in calcDiscountByGroup.Keys)
			{

				DiscountGroupCacheRow discountGroupCacheRow = null;
				string groupMergeMethod = string.Empty;
				if (!string.IsNullOrWhiteSpace(discountGroupCode))
				{
					discountGroupCacheRow = TradeSettings.TradeCacheService.DiscountGroup.GetItem(discountGroupCode);
				}

				byte groupPriority;
				if (discountGroupCacheRow == null)
				{
					groupMergeMethod = _paramDiscountUnionMethod;
					groupPriority = 0;
				}
				else
				{
					groupMergeMethod = discountGroupCacheRow.Type;
					groupPriority = discountGroupCacheRow.Priority;
				}

				decimal totalDiscountedSum = 0.0m;
				// Summation adds up every entry in the group.
				if (groupMergeMethod == DiscountsMergeMethodsSE.Summation.Value.ToString())
				{
					foreach (DiscountLogInfo discountLogInfo in calcDiscountByGroup[discountGroupCode])
					{
						totalDiscountedSum += discountLogInfo.DiscountedSum;

						WriteToLog(row, rowNum, discountGroupCode, groupPriority, groupMergeMethod, discountLogInfo);
					}
				}
				else if (groupMergeMethod == DiscountsMergeMethodsSE.SequentialUsage.Value.ToString())
				{
					decimal newDiscountedRowPrice = 0;
					decimal newDiscountedRowSum = 0;
					decimal newRowSum = 0;
					bool isFirst = true;

					// Sequential use applies entries by priority, then code, each to the price
					// left by the previous ones. For example, with price 100 and quantity 1, 10
					// percent takes 10 and leaves 90, then 20 percent takes 18 and leaves 72, for
					// a total of 28.
					foreach (DiscountLogInfo discountLogInfo in calcDiscountByGroup[discountGroupCode].OrderBy(r => r.Priority).ThenBy(r => r.DiscountCode))
					{
						if (isFirst)
						{
							newDiscountedRowSum = discountLogInfo.DiscountedSum;
							if (row.Quantity != 0)
								newDiscountedRowPrice = (row.Price * row.Quantity - newDiscountedRowSum) / row.Quantity;
							newRowSum = row.Price * row.Quantity - newDiscountedRowSum;

							WriteToLog(row, rowNum, discountGroupCode, groupPriority, groupMergeMethod, discountLogInfo);
							totalDiscountedSum += newDiscountedRowSum;
							isFirst = false;
						}
						else
						{
							// A price-list entry discounts from the current price down to its own
							// price. For example, current price 90, list price 80 and quantity 2
							// give 20.
							if (discountLogInfo.DiscountPrice != -1)
							{
								newDiscountedRowSum = newDiscountedRowPrice * row.Quantity - discountLogInfo.DiscountPrice * row.Quantity;
								newDiscountedRowPrice = discountLogInfo.DiscountPrice;
								newRowSum = newDiscountedRowPrice * row.Quantity;
							}
							else if (discountLogInfo.Percent != -1)
							{
								newDiscountedRowPrice *= 1 - discountLogInfo.Percent / 100;
								newDiscountedRowSum = newRowSum - newDiscountedRowPrice * row.Quantity;
								newRowSum = newDiscountedRowPrice * row.Quantity;
							}
							else
							{
								newDiscountedRowSum = discountLogInfo.DiscountedSum;
								if (row.Quantity != 0)
									newDiscountedRowPrice = (row.Price * row.Quantity - totalDiscountedSum - newDiscountedRowSum) / row.Quantity;
							}

							totalDiscountedSum += newDiscountedRowSum;
							// The entry's sum is overwritten with the sequential value so that the
							// log shows what was actually applied.
							discountLogInfo.DiscountedSum = newDiscountedRowSum;
							WriteToLog(row, rowNum, discountGroupCode, groupPriority, groupMergeMethod, discountLogInfo);
						}
					}
				}
				else if (groupMergeMethod == DiscountsMergeMethodsSE.MaxPercent.Value.ToString())
				{
					// Starts at MinValue so that the first entry always wins. Every group list
					// holds at least one entry because it is created with one.
					totalDiscountedSum = decimal.MinValue;
					foreach (DiscountLogInfo discountLogInfo in calcDiscountByGroup[discountGroupCode])
					{
						if (discountLogInfo.DiscountedSum > totalDiscountedSum)
							totalDiscountedSum = discountLogInfo.DiscountedSum;

						WriteToLog(row, rowNum, discountGroupCode, groupPriority, groupMergeMethod, discountLogInfo);
					}
				}
				else if (groupMergeMethod == DiscountsMergeMethodsSE.Priority.Value.ToString())
				{
					// The Priority method keeps only the first entry by priority, then code, but
					// still logs every entry.
					var sortedDiscounts =
						calcDiscountByGroup[discountGroupCode].OrderBy(r => r.Priority).ThenBy(r => r.DiscountCode).ToList();
					totalDiscountedSum = sortedDiscounts.First().DiscountedSum;
					foreach (DiscountLogInfo discountLogInfo in sortedDiscounts)
					{
						WriteToLog(row, rowNum, discountGroupCode, groupPriority, groupMergeMethod, discountLogInfo);
					}
				}

				totalDiscountedSumsByGroups.Add(new DiscountGroupResult { GroupPriority = groupPriority, GroupCode = discountGroupCode, DiscountCode = string.Empty, DiscountPriority = 0, DiscountedSum = totalDiscountedSum });
			}

			// Replaces any earlier DiscountSumma with the combined total of all groups.
			row.DiscountSumma = CalculateDiscountedSumForRow((row.Quantity * row.Price), totalDiscountedSumsByGroups);
			row.Summa = ((row.Quantity * row.Price) - row.DiscountSumma).RoundAs(2);

			if (row.Summa < 0)
			{
				row.Summa = 0;
				row.DiscountSumma = (row.Quantity * row.Price).RoundAs(2);
			}

			if (row.Quantity == 0)
			{
				row.DiscountPrice = row.Price;
			}
			else
			{
				row.DiscountPrice = (row.Summa / row.Quantity).RoundAs(2);
			}

			if (row.Price != 0)
			{
				row.Discount = (100 * (row.Price - row.DiscountPrice) / row.Price).RoundAs(2);
				if (row.Discount > 100)
				{
					row.Discount = 100;
					row.DiscountPrice = (row.Price * row.Discount / 100).RoundAs(2);
					row.Summa = (row.Quantity * row.DiscountPrice).RoundAs(2);
					row.DiscountSumma = row.BeginSumma - row.Summa;
				}
			}
			row.DiscountSumma = row.DiscountSumma.RoundAs(2);
		}

		/// <summary>
		/// Turns each discount matched to the row into an entry with a discounted sum and either a
		/// percent or a price. A -1 marks whichever of the two is not used. Entries are keyed by
		/// discount group code.
		/// </summary>
		private Dictionary<string, List<DiscountLogInfo>> GetDiscountDictionaryByGroupAndCalculateDiscountedSums(ISaleRow row)
		{
			decimal discountPercent = 0;
			decimal discountPrice = 0;
			decimal docDiscountSum = 0;
			Dictionary<string, List<DiscountLogInfo>> calcDiscountByGroup = new Dictionary<string, List<DiscountLogInfo>>();

			if (_rowsMatchingDiscounts.ContainsKey(row.RowID))
			{
				foreach (DiscountCacheRow discount in _rowsMatchingDiscounts[row.RowID])
				{
					discountPercent = 0;
					discountPrice = 0;
					docDiscountSum = 0;

					decimal rowSum = (row.Quantity * row.Price).RoundAs(2);

					bool addToDoc = true;
					if (discount.UseType == UsageMethodsSE.GoodDiscountPercent.Value)
					{
						// Uses the item's own Discount percent. For example, price 50, quantity 4
						// and 10 percent give 200 minus 180, which is 20.
						discountPercent = TradeSettings.TradeCacheService.Material.GetItemById(row.ItemID).Discount;
						docDiscountSum = rowSum - row.Price * (1 - discountPercent / 100) * row.Quantity;
						discountPrice = -1;
					}
					else if (discount.UseType == UsageMethodsSE.Scale.Value)
					{
						if (discount.DiscountCondition.Type == DiscountConditionTypesSE.OneTimeSaleSumma.Value
							|| discount.DiscountCondition.Type == DiscountConditionTypesSE.OneTimeSaleTotalQuantity.Value
							|| discount.DiscountCondition.Type == DiscountConditionTypesSE.OneTimeSaleRowQuantity.Value)
						{
							// One-time conditions look up the scale band with the document's
							// TotalAmount. A -1 reply means no band and becomes 0.
							discountPercent = TradeSettings.CreateTradeClient().CommonServices.CalculateDiscountByScale(DocInfo.TotalAmount, discount.Code);
							if (discountPercent == -1)
							{
								discountPercent = 0;
							}
						}
						else
						{
							// Accumulative conditions look up the band with the partner total
							// stored during matching, or 0 if none was stored.
							decimal partnerAmount = 0;
							if (_partnerAccumulatedAmountsByDiscount.ContainsKey(discount.Code))
							{
								partnerAmount = _partnerAccumulatedAmountsByDiscount[discount.Code];
							}
							discountPercent = TradeSettings.CreateTradeClient().CommonServices.CalculateDiscountByScale(partnerAmount, discount.Code);
							if (discountPercent == -1)
							{
								discountPercent = 0;
							}
						}

						discountPrice = -1;
						docDiscountSum = rowSum - row.Price * (1 - discountPercent / 100) * row.Quantity;
					}
					else if (discount.UseType == UsageMethodsSE.PartnerCard.Value)
					{
						// Uses the contract percent. Without one, the entry is still added with a
						// sum of 0.
						discountPrice = -1;
						if (DocInfo.PartnerContractPercent != null)
						{
							if (DocInfo.PartnerContractPercent != null)
							{

								discountPercent = (decimal)DocInfo.PartnerContractPercent;
								docDiscountSum = rowSum - row.Price * (1 - discountPercent / 100) * row.Quantity;
							}
						}
					}
					else if (discount.UseType == UsageMethodsSE.DiscountPriceType.Value)
					{
						string discountPriceListType = discount.PriceType;
						// When the other price list gives no priced row, no entry is made.
						// Otherwise the discount is the row amount minus that price times the
						// quantity.
						if (!GetGridRowDiscountPriceBasedOnDiscountPriceList(ref discountPrice, row, discountPriceListType))
						{
							addToDoc = false;
						}
						else
						{
							docDiscountSum = rowSum - discountPrice * row.Quantity;
							discountPercent = -1;
						}
					}
					else if (discount.UseType == UsageMethodsSE.DiscountPercent.Value)
					{
						discountPrice = -1;
						discountPercent = discount.Percent;
						docDiscountSum = rowSum - row.Price * (1 - discountPercent / 100) * row.Quantity;
					}
					else if (discount.UseType == UsageMethodsSE.FixedDiscountAmount.Value ||
						discount.UseType == UsageMethodsSE.GiftWithLowestPrice.Value)
					{
						discountPrice = -1;
						// Fixed amounts, and lowest-price gifts spread proportionally, use the
						// same last-row remainder and proportional share as the gift discounts.
						if (discount.IsDistrInProportion || discount.UseType == UsageMethodsSE.FixedDiscountAmount.Value)
						{
							if(row.RowID == _rowsMatchingDiscounts.Where(k => k.Value.Any(d => d.Code == discount.Code)).Last().Key)
							{
								docDiscountSum = discount.Amount -
											 Log.Where(l => l.DiscountGroupCode == discount.DiscountGroupCode && l.DiscountCode == discount.Code)
												.Select(l => l.DiscountedSum).DefaultIfEmpty(0).Sum();
							}
							else
							{
								decimal discountedGoodsSum = 0;
								foreach (var el in _rowsMatchingDiscounts.Where(k => k.Value.Any(d => d.Code == discount.Code)))
								{
									if (el.Key == row.RowID)
									{
										discountedGoodsSum = discountedGoodsSum + rowSum;
									}
									else
									{
										var otherRow = DocInfo.Rows.FirstOrDefault(r => r.RowID == el.Key);
										if (otherRow != null)
											discountedGoodsSum = discountedGoodsSum + (otherRow.Price * otherRow.Quantity).RoundAs(2);
									}
								}
								if (discountedGoodsSum != 0)
									docDiscountSum = (discount.Amount / discountedGoodsSum * rowSum).RoundAs(2);
								else
									docDiscountSum = discount.Amount;
							}

						}
						else
						{
							// Otherwise the gift units are walked from the cheapest qualifying
							// row, and DiscountSumma is written on every row reached. This row's
							// entry takes the value written for it, or 0 when the walk never
							// reaches it.
							decimal quantity = discount.GiftQuantity;
							foreach (var discountedRow in DocInfo.Rows.Where(r => !r.IsDeleted
								&& r.ItemID != -1
								&& r.Price > 0
								&& (string.IsNullOrWhiteSpace(discount.SegmentCode)
									|| SegmentsHelpers.IsGoodInSegment(r.ItemID, discount.SegmentCode, discount.SegmentNegation, goodsBySegmentRows))
							).OrderBy(r => r.Price))
							{
								if (quantity <= 0)
									break;

								if (discountedRow.Quantity >= quantity)
								{
									discountedRow.DiscountSumma = (quantity * discountedRow.Price * discount.GiftDiscountPercent / 100).RoundAs(2);
									if (discountedRow.RowID == row.RowID)
									{
										docDiscountSum = discountedRow.DiscountSumma;
									}
									break;
								}

								discountedRow.DiscountSumma = (discountedRow.Quantity * discountedRow.Price * discount.GiftDiscountPercent / 100).RoundAs(2);
								quantity -= discountedRow.Quantity;

								if (discountedRow.RowID == row.RowID)
								{
									docDiscountSum = discountedRow.DiscountSumma;
								}

							}
						}

						discountPercent = -1;
					}
					else if (discount.UseType == UsageMethodsSE.ShowMessage.Value)
					{
						//no calculation, only message
						addToDoc = false;
					}


					// Entries are grouped by DiscountGroupCode. Discounts without a group share
					// the blank key.
					if (addToDoc)
					{
						DiscountLogInfo discountInfo = new DiscountLogInfo
						{
							DiscountCode = discount.Code,
							Priority = discount.Priority,
							Percent = discountPercent,
							DiscountedSum = docDiscountSum,
							DiscountPrice = discountPrice
						};
						if (calcDiscountByGroup.ContainsKey(discount.DiscountGroupCode))
						{
							calcDiscountByGroup[discount.DiscountGroupCode].Add(discountInfo);
						}
						else
						{
							calcDiscountByGroup.Add(discount.DiscountGroupCode, new List<DiscountLogInfo> { discountInfo });
						}
					}
				}
			}
			return calcDiscountByGroup;
		}

		/// <summary>
		/// Returns false only when the price list yields no row with a price type. Otherwise it
		/// returns true, and discountPrice stays 0 when the row price or the list price is 0.
		/// </summary>
		private bool GetGridRowDiscountPriceBasedOnDiscountPriceList(ref decimal discountPrice, ISaleRow row, string discountPriceListType)
		{
			discountPrice = 0;

			if (row.Price != 0)
			{
				string resRoundDgr = TradeSettings.CreateTradeClient().CommonServices.GetPriceTypeRoungDgr(discountPriceListType);

				decimal priceVATTypeRate = 1;
				decimal priceVATTypeBase = 1;
				string priceListCurrCode = String.Empty;
				string priceListVATType = String.Empty;
				PriceHelper.GetPriceListRowVATType(discountPriceListType, out priceListVATType, out priceListCurrCode);
				// An exchange rate is fetched only when the list currency is neither the document
				// currency nor AMD.
				if ((priceListCurrCode != DocInfo.CurrCode) && (priceListCurrCode != "AMD"))
				{
					QuataVik.SME.Common.CustomTypes.ExchangeRate exchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(priceListCurrCode, DocInfo.DocDate);
					priceVATTypeRate = exchangeRate.Rate;
					priceVATTypeBase = exchangeRate.Base;
				}
				PricesDataProvider.DataRow priceRow = null;
				if (!string.IsNullOrWhiteSpace(discountPriceListType))
				{
					priceRow = TradeSettings.CreateTradeClient().CommonServices.GetPrice(discountPriceListType, row.ItemID, row.UnitCode, DocInfo.DocDate, "");
				}
				if (string.IsNullOrWhiteSpace(priceRow?.PriceType))
				{
					return false;
				}
				if (priceRow != null && priceRow.Price != 0)
				{
					// Same currency is used as is. An AMD price is divided by the document rate
					// and multiplied by its base. Any other currency goes through both rates, so
					// for example 10 at list rate 2 and base 1, with document rate 4 and base 1,
					// gives 5.
					if (priceListCurrCode == DocInfo.CurrCode)
					{
						discountPrice = priceRow.Price;
					}
					else if (priceListCurrCode == "AMD")
					{
						discountPrice = (priceRow.Price / DocInfo.CurrRate * DocInfo.CurrBase).RoundAs(2);
					}
					else
					{
						discountPrice = (priceRow.Price * priceVATTypeRate / priceVATTypeBase / DocInfo.CurrRate * DocInfo.CurrBase).RoundAs(2);
					}

					// The price is adjusted when the list's VAT type differs from the document's.
					// A null row VAT counts as false.
					if (priceListVATType != DocInfo.VATType)
					{
						discountPrice = PriceHelper.CalcSumDependOnVATType(discountPrice, DocInfo.VATType, priceListVATType, Convert.ToBoolean(row.VAT == null ? false : row.VAT));
					}

					//#157744
					discountPrice = discountPrice.RoundPrice(resRoundDgr);

				}
			}
			return true;
		}

		/// <summary>
		/// Combines the group totals with the global merge method. A zero row amount gives 0, and
		/// an unknown method also leaves 0.
		/// </summary>
		private decimal CalculateDiscountedSumForRow(decimal amount, List<DiscountGroupResult> totalDiscountedSumsByGroups)
		{
			if (amount == 0)
				return 0;

			decimal result = 0;

			if (_paramDiscountUnionMethod == DiscountsMergeMethodsSE.Summation.Value.ToString())
			{
				foreach (DiscountGroupResult res in totalDiscountedSumsByGroups)
				{
					result += res.DiscountedSum;
				}
			}
			else if (_paramDiscountUnionMethod == DiscountsMergeMethodsSE.SequentialUsage.Value.ToString())
			{
				// The first group applies in full. Each later group converts its sum to a percent
				// of the amount and applies it to what is left. For example, amount 200 with
				// groups 20 and 40 leaves 180, then takes 20 percent of 180, which is 36, for a
				// result of 56.
				decimal leftDiscountedAmount = amount;
				decimal grupDiscountSum = 0;

				for (int i = 0; i < totalDiscountedSumsByGroups.Count; i++)
				{
					if (i == 0)
					{
						grupDiscountSum = totalDiscountedSumsByGroups[i].DiscountedSum;
					}
					else
					{
						grupDiscountSum = leftDiscountedAmount * (totalDiscountedSumsByGroups[i].DiscountedSum * 100 / amount) / 100;
					}

					leftDiscountedAmount -= grupDiscountSum;
				}

				result = amount - leftDiscountedAmount;
			}
			else if (_paramDiscountUnionMethod == DiscountsMergeMethodsSE.MaxPercent.Value.ToString())
			{
				if (totalDiscountedSumsByGroups.Count > 0)
					result = totalDiscountedSumsByGroups.Max(r => r.DiscountedSum);
			}
			else if (_paramDiscountUnionMethod == DiscountsMergeMethodsSE.Priority.Value.ToString())
			{
				// Picks the group with the lowest GroupPriority, then code. The callers set
				// DiscountPriority and DiscountCode to constants, so those two keys do not decide
				// anything.
				if (totalDiscountedSumsByGroups.Count > 0)
					result = totalDiscountedSumsByGroups.OrderBy(r => r.GroupPriority).ThenBy(r => r.GroupCode).ThenBy(r => r.DiscountPriority).ThenBy(r => r.DiscountCode).First().DiscountedSum;
			}

			return result.RoundAs(2);
		}

		/// <summary>
		/// Records one applied entry. The caption is blank when the discount is not in the cache.
		/// SmartEnum FromValue throws when groupMergeMethod is not a DiscountsMergeMethodsSE value.
		/// </summary>
		private void WriteToLog(ISaleRow row, short rowNum, string groupCode, byte groupPriority, string groupMergeMethod, DiscountLogInfo logInfo)
		{
			DiscountCacheRow discountCacheRow = TradeSettings.TradeCacheService.Discount.GetItem(logInfo.DiscountCode);
			string discountCaption = string.Empty;
			if (discountCacheRow != null)
				discountCaption = discountCacheRow.Caption;

			DiscountLogRow logRow = new DiscountLogRow()
			{
				GoodId = row.ItemID,
				RowNumber = (short)rowNum,
				DiscountGroupCode = groupCode,
				GroupMergeMethod = groupMergeMethod,
				GroupMergeMethodCaption = SmartEnum<DiscountsMergeMethodsSE, string>.FromValue(groupMergeMethod).Caption,
				GoodCode = row.ItemCode,
				GoodCaption = row.ItemName,
				DiscountCode = logInfo.DiscountCode,
				DiscountCaption = discountCaption,
				DiscountPriority = logInfo.Priority,
				DiscountedSum = logInfo.DiscountedSum,
			};

			// A zero sum logs 0 percent. An amount-only entry logs its sum as a percent of the row
			// amount, so 15 on 60 gives 25. A price entry derives the percent from the price, and
			// any other entry logs its stored percent.
			if (logInfo.DiscountedSum == 0)
			{
				logRow.Percent = 0.0m;
			}
			else if (logInfo.Percent == -1)
			{
				if (logInfo.DiscountPrice == -1)
				{
					decimal rowSum = (row.Price * row.Quantity).RoundAs(2);
					if (rowSum != 0)
						logRow.Percent = (logInfo.DiscountedSum * 100 / rowSum).RoundAs(2);
				}
				else
				{
					if (row.Price != 0)
						logRow.Percent = (100 * (row.Price - logInfo.DiscountPrice) / row.Price).RoundAs(2);
				}
			}
			else
			{
				logRow.Percent = logInfo.Percent;
			}

			Log.Add(logRow);
		}

		/// <summary>
		/// Builds entries for Gift discounts and non-selectable GiftSet discounts using the
		/// last-row remainder and proportional share. Selectable sets are handled separately once
		/// the user has chosen a gift.
		/// </summary>
		private Dictionary<string, List<DiscountLogInfo>> GetDiscountDictionaryByGroupAndCalculateGiftDiscountedSums(ISaleRow row)
		{
			decimal discountPercent = 0;
			decimal discountPrice = 0;
			decimal docDiscountSum = 0;
			Dictionary<string, List<DiscountLogInfo>> calcDiscountByGroup = new Dictionary<string, List<DiscountLogInfo>>();

			if (_rowsMatchingGiftDiscounts.ContainsKey(row.RowID))
			{
				foreach (DiscountCacheRow discount in _rowsMatchingGiftDiscounts[row.RowID])
				{
					discountPercent = 0;
					discountPrice = 0;
					docDiscountSum = 0;

					decimal rowSum = (row.Quantity * row.Price).RoundAs(2);
					discountPrice = -1;
					//This discount will be added to last row
					if ((discount.UseType == UsageMethodsSE.Gift.Value ||
						(discount.UseType == UsageMethodsSE.GiftSet.Value && !discount.SelectGift)))
					{
						if (row.RowID == _rowsMatchingGiftDiscounts.Where(k => k.Value.Any(d => d.Code == discount.Code)).Last().Key)
						{
							docDiscountSum = discount.Amount -
											 Log.Where(l => l.DiscountGroupCode == discount.DiscountGroupCode && l.DiscountCode == discount.Code)
												.Select(l => l.DiscountedSum).DefaultIfEmpty(0).Sum();
						}
						else
						{
							decimal discountedGoodsSum = 0;
							foreach (var el in _rowsMatchingGiftDiscounts.Where(k => k.Value.Any(d => d.Code == discount.Code)))
							{
								if (el.Key == row.RowID)
								{
									discountedGoodsSum = discountedGoodsSum + rowSum;
								}
								else
								{
									var otherRow = DocInfo.Rows.FirstOrDefault(r => r.RowID == el.Key);
									if (otherRow != null)
										discountedGoodsSum = discountedGoodsSum + (otherRow.Price * otherRow.Quantity).RoundAs(2);
								}
							}
							// A zero sum across the rows gives this row the whole amount, as in
							// the other distribution paths.
							if (discountedGoodsSum == 0)
								docDiscountSum = discount.Amount;
							else
								docDiscountSum = (discount.Amount / discountedGoodsSum * rowSum).RoundAs(2);
						}

						discountPercent = -1;
						DiscountLogInfo discountInfo = new DiscountLogInfo
						{
							DiscountCode = discount.Code,
							Priority = discount.Priority,
							Percent = discountPercent,
							DiscountedSum = docDiscountSum,
							DiscountPrice = discountPrice
						};
						if (calcDiscountByGroup.ContainsKey(discount.DiscountGroupCode))
						{
							calcDiscountByGroup[discount.DiscountGroupCode].Add(discountInfo);
						}
						else
						{
							calcDiscountByGroup.Add(discount.DiscountGroupCode, new List<DiscountLogInfo> { discountInfo });
						}
					}
				}
			}
			return calcDiscountByGroup;
		}

		/// <summary>
		/// Raised only when something is subscribed. It receives the live collections rather than
		/// copies made here.
		/// </summary>
		private void AddGiftGoodsRows()
		{
			if (AddGiftGoodsToDoc != null)
			{
				AddGiftGoodsToDoc(_matchingGiftDiscountsForDoc, _matchingGiftIDsForDoc);
			}
		}
		/// <summary>
		/// Raised only when something is subscribed. It passes the choice lists keyed by discount
		/// code.
		/// </summary>
		private void SelectAndAddGiftGoodsRows()
		{
			if (SelectAndAddGiftGoodsToDoc != null)
			{
				SelectAndAddGiftGoodsToDoc(_matchingGiftDiscountsForDoc, _matchingGiftRowsWithSelectForDoc);
			}
		}
		#endregion
	}
}
