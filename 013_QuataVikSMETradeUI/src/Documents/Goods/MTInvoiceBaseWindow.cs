/*
 * Provides the abstract base window shared by invoice-type trade documents, with two nested types
 * that carry and collect its grid rows. MTInvoiceBaseSpecificationRow holds one invoice line as
 * observable properties; its static constructor registers one validator per checked field, and its
 * change hooks reset validation state for the changed field and for fields whose checks depend on
 * it. MTInvoiceBaseFilteredSearchList builds a search page's column set and accumulates rows keyed
 * by item code, filling new rows from the material cache and, when sale prices are shown, from the
 * price list. The window itself fixes default and minimum sizes, calls an overridable
 * initialization hook from both constructors, and recalculates discounted price, sum and discount
 * sum for one row or for a list of rows.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Documents;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.Helpers;
using CommunityToolkit.Mvvm.ComponentModel;
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents.Goods;

/// <summary>
/// Ապրանքագրային փաստաթղթերի բազային դաս
/// </summary>
/// <typeparam name="T">Փաստաթղթի տվյալներ պարունակող դասի տեսակը</typeparam>
public abstract partial class MTInvoiceBaseWindow<T> : TradeDocumentWindow<T>
    where T : MTInvoiceBase, new()
{
    #region Ներդրված դասեր

    /// <summary>
    /// Վաճառքի փաստաթղթի տողատեսակի դաս
    /// </summary>
    public partial class MTInvoiceBaseSpecificationRow : DocumentGridRow, ISaleRow
    {
        #region Կոնստրուկտորներ

        /// <summary>
        /// Կանչում է <see cref="DocumentGridRow()"/>
        /// </summary>
        public MTInvoiceBaseSpecificationRow()
        {
        }

        /// <summary>
        /// Ստեղծում է ապրանքագրի տողատեսակի օրինակ
        /// </summary>
        /// <param name="docWindow">Փաստաթղթի պատուհան</param>
        public MTInvoiceBaseSpecificationRow(TradeDocumentWindow<T> docWindow) : base(docWindow)
        {
        }

        #endregion

        #region Վավերացուցիչների սահմանումներ

        /// <summary>
        /// Runs once for each closed generic type, because the row class is nested in the generic
        /// window, so every window type argument registers its own copy of the same validators.
        /// </summary>
        static MTInvoiceBaseSpecificationRow()
        {
            RegisterPropertyValidators(typeof(MTInvoiceBaseWindow<T>.MTInvoiceBaseSpecificationRow),
                true, GetInvoiceBasePropertyValidators());
        }

        /// <summary>
        /// Վերադարձնում է տողի դաշտերի վավերացուցիչների բառարանը
        /// </summary>
        protected static Dictionary<string, Action<DocumentGridRow, ErrorInfo>> GetInvoiceBasePropertyValidators()
        {
            // Each key is a grid field name and each lambda casts the incoming DocumentGridRow to
            // this row type, so a row of any other type throws InvalidCastException.
            return new Dictionary<string, Action<DocumentGridRow, ErrorInfo>>()
            {
                { "ItemCode", (row, info) => ValidateGoodCode((MTInvoiceBaseSpecificationRow)row, info) },
                { "UnitCode", (row, info) => ValidateUnitCode((MTInvoiceBaseSpecificationRow)row, info) },
                { "Quantity", (row, info) => ValidateQuantity((MTInvoiceBaseSpecificationRow)row, info) },
                { "Price", (row, info) => ValidatePrice((MTInvoiceBaseSpecificationRow)row, info) },
                { "DiscountPrice", (row, info) => ValidateDiscountPrice((MTInvoiceBaseSpecificationRow)row, info) },
                { "Summa", (row, info) => ValidateSumma((MTInvoiceBaseSpecificationRow)row, info) }
            };
        }

        private static void ValidateGoodCode(MTInvoiceBaseSpecificationRow row, ErrorInfo info)
        {
            // The item code is checked against the settings of the ItemCode column of the invoice
            // grid definition.
            TradePropertyValidator.ValidateGoodCode(row.ItemCode, info,
                (StringFieldDefinition)Common.Documents.Definition.InvoiceBase.Grid.Columns["ItemCode"], false, false);
        }

        private static void ValidateUnitCode(MTInvoiceBaseSpecificationRow row,
            ErrorInfo info)
        {
            // The unit is validated together with the row's item code, which is why a change of
            // ItemCode also resets UnitCode's validation below.
            TradePropertyValidator.ValidateGoodUnitCode(row.UnitCode, row.ItemCode, info,
                Common.Documents.Definition.InvoiceBase.Grid.Columns["UnitCode"]);
        }

        private static void ValidateQuantity(MTInvoiceBaseSpecificationRow row, ErrorInfo info)
        {
            // A live row must have a quantity above zero, while a deleted row may keep a zero
            // quantity.
            if (!row.IsDeleted)
            {
                PropertyValidator.PositiveValidate(row.Quantity, info, CommonResources.Quantity);
            }
            else
            {
                PropertyValidator.NonNegativeValidate(row.Quantity, info, CommonResources.Quantity);
            }
        }

        private static void ValidatePrice(MTInvoiceBaseSpecificationRow row, ErrorInfo info)
        {
            // Gift rows and deleted rows may carry a zero price; every other row needs a positive
            // price.
            if (!row.IsDeleted && !row.IsGift)
            {
                PropertyValidator.PositiveValidate(row.Price, info, CommonResources.Price);
            }
            else
            {
                PropertyValidator.NonNegativeValidate(row.Price, info, CommonResources.Price);
            }
        }

        private static void ValidateDiscountPrice(MTInvoiceBaseSpecificationRow row, ErrorInfo info)
        {
            // The discounted price is only required to be non-negative, since a full discount
            // brings it down to zero.
            PropertyValidator.NonNegativeValidate(row.DiscountPrice, info, CommonResources.DiscountedPrice);
        }

        private static void ValidateSumma(MTInvoiceBaseSpecificationRow row, ErrorInfo info)
        {
            // A zero sum is allowed for deleted and gift rows and at a 100 percent discount, e.g.
            // price 500 with discount 100 gives discounted price 500 * (1 - 1) = 0 and so a sum of
            // 0, which a positive check would reject.
            if (row.IsDeleted || row.Discount == 100 || row.IsGift)
            {
                PropertyValidator.NonNegativeValidate(row.Summa, info, CommonResources.Summa);
            }
            else
            {
                PropertyValidator.PositiveValidate(row.Summa, info, CommonResources.Summa);
            }
        }

        #endregion

        #region Հատկություններ

        /// <summary>
        /// Each field marked ObservableProperty gets a generated public property with change
        /// notification and a partial OnXChanged hook, which the hooks further down implement.
        /// </summary>
        [ObservableProperty]
        private int rowID;

        [ObservableProperty]
        private short rowNum;

        #region Ապրանքագիր

        /// <summary>
        /// Starts at -1 and takes the cached item's Id when AddToItemsSource fills the row.
        /// </summary>
        [ObservableProperty]
        private int itemID = -1;

        [ObservableProperty]
        private string itemType = "";

        [ObservableProperty]
        private bool isStorageRequired;

        [ObservableProperty]
        private string storage = "";

        [ObservableProperty]
        private string itemCode = "";

        [ObservableProperty]
        private string itemName = "";

        [ObservableProperty]
        private string unitCode = "";

        [ObservableProperty]
        private string unitBrief = "";

        [ObservableProperty]
        private decimal quantity;

        [ObservableProperty]
        private decimal price;

        [ObservableProperty]
        private decimal discount;

        [ObservableProperty]
        private decimal discountPrice;

        [ObservableProperty]
        private decimal summa;

        [ObservableProperty]
        private decimal discountSumma;

        /// <summary>
        /// Nullable and false by default; the generated property is named VAT and is copied from
        /// the cached item for rows built by the search list.
        /// </summary>
        [ObservableProperty]
        private bool? vAT = false;

        [ObservableProperty]
        private string dealType = "";

        [ObservableProperty]
        private string barCode = "";

        [ObservableProperty]
        private string rowDescription = "";

        /// <summary>
        /// Ապրանքի կողմը նշելու վիճակ <br/>
        /// <list type="bullet">
        /// <item><term><c>null</c></term> <description>դիտարկվում էին նույնականացման միջոցները միայն</description></item>
        /// <item><term><c>false</c> կամ <c>true</c></term> <description> կողմը նշելու տողի վիճակը</description></item>
        /// </list>
        /// </summary>
        [ObservableProperty]
        private bool? isPartySelected;

        [ObservableProperty]
        private decimal beginSumma;

        [ObservableProperty]
        private decimal accumulatedBonus;                       // Կուտակված բոնուսի տոկոսադրույքը

        [ObservableProperty]
        private decimal usedBonus;

        [ObservableProperty]
        private bool isDeleted;                                 // Ջնջված տողի նշիչը

        [ObservableProperty]
        private bool isGift;

        /// <summary>
        /// Տողի նույնականացման ենթակա լինելու նշիչը
        /// </summary>
        [ObservableProperty]
        private bool isRowMarkable;

        /// <summary>
        /// Նույնականացման միջոցների ցանկը
        /// </summary>
        [ObservableProperty]
        private HashSet<string> markingList = new HashSet<string>();

        /// <summary>
        /// Տողի նույնականացումը ստուգելու արդյունքները
        /// </summary>
        [ObservableProperty]
        private string markingStatus = "";

        #endregion

        /// <summary>
        /// The generated property is named RowISN.
        /// </summary>
        [ObservableProperty]
        private Guid _rowISN;

        #endregion

        #region Ձևափոխիչներ

        partial void OnItemTypeChanged(string value)
        {
            // Storage's validation state is reset together with ItemType's whenever the item type
            // changes.
            ResetForceValidationBit(nameof(ItemType), nameof(Storage));
        }

        partial void OnStorageChanged(string value)
        {
            ResetForceValidationBit(nameof(Storage));
        }

        partial void OnItemCodeChanged(string value)
        {
            // UnitCode depends on ItemCode in ValidateUnitCode, so a new item code must also reset
            // the unit's validation.
            ResetForceValidationBit(nameof(ItemCode), nameof(UnitCode));
        }

        partial void OnUnitCodeChanged(string value)
        {
            ResetForceValidationBit(nameof(UnitCode));
        }

        partial void OnQuantityChanged(decimal value)
        {
            // A quantity change also resets the validation state of MarkingStatus.
            ResetForceValidationBit(nameof(Quantity), nameof(MarkingStatus));
        }

        partial void OnPriceChanged(decimal value)
        {
            ResetForceValidationBit(nameof(Price));
        }

        partial void OnDiscountChanged(decimal value)
        {
            // ValidateSumma branches on Discount being 100, so the sum must be rechecked when the
            // discount changes.
            ResetForceValidationBit(nameof(Discount), nameof(Summa));
        }

        partial void OnDiscountPriceChanged(decimal value)
        {
            ResetForceValidationBit(nameof(DiscountPrice));
        }

        partial void OnSummaChanged(decimal value)
        {
            ResetForceValidationBit(nameof(Summa));
        }

        partial void OnIsDeletedChanged(bool value)
        {
            // The Quantity, Price and Summa validators all choose between positive and
            // non-negative checks by IsDeleted, so all three are reset with it.
            ResetForceValidationBit(nameof(IsDeleted), nameof(Quantity), nameof(Price), nameof(Summa));
        }

        partial void OnMarkingStatusChanged(string value)
        {
            ResetForceValidationBit(nameof(MarkingStatus));
        }

        #endregion

        #region Բազային դասի հատկությունների և փուլի տողի տվյալների տապարտման նախապայմանների որոշումներ

        /// <summary>
        /// A plain public field that defaults to true; unlike the properties above, it raises no
        /// change notification.
        /// </summary>
        public bool UpdateRemainsOnInfoPanel = true;

        #endregion
    }

    /// <summary>
    /// Ընթացիկ փաստաթղթի տողերի սեղանի էջի տողի տեսակի դաս
    /// </summary>
    /// <typeparam name="TRow">Փաստաթղթի տողի տեսակի դաս</typeparam>
    public class MTInvoiceBaseFilteredSearchList<TRow> : IResultList
        where TRow : MTInvoiceBaseSpecificationRow, new()
    {
        /// <summary>
        /// These settings are fixed at construction and read by Columns and by AddToItemsSource for
        /// the whole life of the list.
        /// </summary>
        private readonly string _currCode;
        private readonly string _vatType;
        private readonly DateOnly _docDate;
        private readonly bool _showSalePrice;
        private readonly string _priceListType;
        private readonly string _pricePrecision;
        private readonly bool _allowChangeSalePrice;
        /// <summary>
        /// Holds at most one row per item code, because AddToItemsSource adds to an existing row's
        /// quantity instead of adding a second row.
        /// </summary>
        private readonly ObservableCollection<TRow> _itemSource = [];

        public MTInvoiceBaseFilteredSearchList(string currCode,
            string vatType, DateOnly docDate, bool showSalePrice = false,
            string priceListType = "", string pricePrecision = "", bool allowChangeSalePrice = false)
        {
            _currCode = currCode;
            _vatType = vatType;
            _docDate = docDate;
            _showSalePrice = showSalePrice;
            _priceListType = priceListType;
            _pricePrecision = pricePrecision;
            _allowChangeSalePrice = allowChangeSalePrice;
        }

        /// <summary>
        /// Վերադարձնում է էջի սյունակների ցանկը
        /// </summary>
        public List<FilteredSearchGridColumn> Columns =>
        [
            new FilteredSearchGridColumn
            {
                // Columns is expression-bodied, so a new list is built on each read; code, name
                // and an editable quantity always come first, and the price and sum columns are
                // appended only when sale prices are shown.
                Header = Common.Documents.Definition.InvoiceBase.Grid.Columns["ItemCode"].Caption,
                FieldName = "ItemCode",
                CustomWidth = 125
            },
            new FilteredSearchGridColumn
            {
                Header = Common.Documents.Definition.InvoiceBase.Grid.Columns["ItemName"].Caption,
                FieldName = "ItemName",
                CustomWidth = 300
            },
            new FilteredSearchGridColumn
            {
                Header = CommonResources.Quantity,
                FieldName = nameof(MTInvoiceBaseSpecificationRow.Quantity),
                AllowEditing = true,
                NumericFormat = DecimalExtension.GetCurrencyFormat(13, 3)
            },
            ..(_showSalePrice
                ?
                [
                    new FilteredSearchGridColumn
                    {
                        // An empty currency code or AMD gives the Price header, any other currency
                        // the FCPrice header; the price cell is editable only when
                        // allowChangeSalePrice was passed as true.
                        Header = string.IsNullOrWhiteSpace(_currCode) || _currCode == "AMD" ?
                            CommonResources.Price : CommonResources.FCPrice,
                        FieldName = nameof(MTInvoiceBaseSpecificationRow.Price),
                        AllowEditing = _allowChangeSalePrice,
                        ShowTotalSummary = false,
                        NumericFormat = DecimalExtension.GetCurrencyFormat(16, 2)
                    },
                    new FilteredSearchGridColumn()
                    {
                        Header = CommonResources.Summa,
                        FieldName = nameof(MTInvoiceBaseSpecificationRow.Summa),
                        AllowEditing = false,
                        NumericFormat = DecimalExtension.GetCurrencyFormat(16, 2)
                    }
                ]
                : Array.Empty<FilteredSearchGridColumn>())
        ];

        /// <summary>
        /// Exposes the list's own collection, so rows added later show up through the same
        /// reference.
        /// </summary>
        public IEnumerable<DocumentGridRow> ItemsSource => _itemSource;

        /// <summary>
        /// Expects a string key and a boxed decimal quantity in args[0]; another type throws
        /// InvalidCastException and an empty args throws IndexOutOfRangeException. Returns the
        /// row's index, or -1 when the item is not in the cache.
        /// </summary>
        public int AddToItemsSource(object key, params object[] args)
        {
            var itemCode = (string)key;
            var quantity = (decimal)args[0];

            // Item codes are matched with ==, an exact ordinal comparison.
            var foundIndex = _itemSource.FindIndex(x => x.ItemCode == itemCode);

            if (foundIndex == -1)
            {
                // An unknown code ends the call here and returns -1 without adding a row.
                var itemRow = TradeSettings.TradeCacheService.Material.GetItem(itemCode, false);

                if (itemRow == null)
                    return -1;

                // The new row takes its type, id, code, name, bar code, unit, discount and VAT
                // from the cached item, with the unit's short name taken from its unit row.
                var newRow = new TRow
                {
                    ItemType = itemRow.Type,
                    ItemID = itemRow.Id,
                    ItemCode = itemRow.MTCode,
                    ItemName = itemRow.Caption,
                    BarCode = itemRow.BarCode,
                    UnitCode = itemRow.Unit,
                    UnitBrief = itemRow.UnitRow.Brief,
                    Discount = itemRow.Discount,
                    VAT = itemRow.VAT,
                };

                // Only goods start with IsPartySelected set to false; rows of other types keep
                // null.
                if (newRow.ItemType == GoodsTypesSE.Good.Value)
                {
                    newRow.IsPartySelected = false;
                }

                if (_showSalePrice)
                {
                    // The price is looked up for the configured price list, VAT type, document
                    // date and currency, then rounded by the given precision; without sale prices
                    // Price stays 0 and so does the sum.
                    newRow.Price = PriceHelper.GetPriceForGivenPriceListAndVATType(_priceListType, _vatType, newRow.ItemID, newRow.UnitCode, _docDate, _currCode);

                    newRow.Price = Methods.RoundPrice(newRow.Price, _pricePrecision, true);
                }

                _itemSource.Add(newRow);

                foundIndex = _itemSource.Count - 1;
            }

            // Quantities add up across calls, e.g. adding a code with 2 and then with 3 leaves one
            // row with quantity 5.
            _itemSource[foundIndex].Quantity += quantity;

            // The sum is quantity times undiscounted Price rounded to two places, e.g. 5 * 1200.50
            // = 6002.50, even though the row's Discount was copied from the item.
            _itemSource[foundIndex].Summa = (_itemSource[foundIndex].Quantity * _itemSource[foundIndex].Price).RoundAs(2);
            
            return foundIndex;
        }
    }

    #endregion

    #region Կառուցվածքաբանություն (Structure)

    /// <summary>
    /// Ստեղծում է փաստաթղթի դասի օրինակը
    /// </summary>
    protected MTInvoiceBaseWindow()
    {
        // InnerInitialize is virtual and called from this constructor, so an override runs before
        // the derived class's constructor body.
        InnerInitialize();
    }

    /// <summary>
    /// Ստեղծում է փաստաթղթի դասի օրինակը <paramref name="doc"/> փաստաթղթով
    /// </summary>
    /// <param name="doc"><see cref="TradeDocument"/>-ի օրինակ</param>
    protected MTInvoiceBaseWindow(T doc) : base(doc)
    {
        // Runs the same hook after the base constructor has received the document.
        InnerInitialize();
    }

    /// <summary>
    /// Նախաստորագման մեթոդ
    /// </summary>
    protected virtual void InnerInitialize()
    {
    }

    #endregion

    /// <summary>
    /// The default window size is 1090 by 500 and it cannot be shrunk below 620 by 250.
    /// </summary>
    protected override double WidthValue => 1090;

    protected override double HeightValue => 500;

    protected override double MinWidthValue => 620;

    protected override double MinHeightValue => 250;

    #region Տեղական գործառույթներ (Public Methods)
    
    /// <summary>
    /// Հաշվարկում է տողերի զեղչված գինը, գումարը և զեղչի գումարը
    /// </summary>
    /// <param name="mtList">Ապրանքագիր</param>
    /// <param name="discount">Զեղչի տոկոսի արժեքը</param>
    /// <param name="gDiscount">Զեղչի տոկոսը բոլոր տողերին վերագրելու նշիչ</param>
    protected void CalculateDiscount(IEnumerable<MTInvoiceBaseSpecificationRow> mtList,
        decimal discount, bool gDiscount = true, bool calcInvFee = false, string vatType = "")
    {
        // With gDiscount set, every row's own discount is overwritten with the given percentage
        // before recalculating; otherwise each row is recalculated with the Discount it already
        // has. calcInvFee and vatType pass through to the per-row overload, which in this base
        // class does not use them.
        if (gDiscount)
        {
            foreach (var row in mtList)
            {
                row.Discount = discount;
                CalculateDiscount(row, calcInvFee, vatType);
            }
        }
        else
        {
            foreach (var row in mtList)
                CalculateDiscount(row, calcInvFee, vatType);
        }
    }

    #endregion
    
    /// <summary>
    /// Հաշվարկում է տողի զեղչված գինը, գումարը և զեղչի գումարը
    /// </summary>
    /// <param name="row">Ընթացիկ տողը</param>
    /// <param name="calcInvFee">Լրացուցիչը հաշվելու նշիչ</param>
    protected virtual void CalculateDiscount(MTInvoiceBaseSpecificationRow row, bool calcInvFee, string vatType)
    {
        // The discounted price is rounded before it is multiplied by quantity, e.g. price 9.99 at
        // 10 percent gives 8.991, rounded to 8.99; quantity 100 then gives a sum of 899.00 and a
        // discount sum of 999.00 - 899.00 = 100.00, not 99.90.
        row.DiscountPrice = (row.Price * (1 - row.Discount / 100)).RoundAs(2);

        row.Summa = (row.Quantity * row.DiscountPrice).RoundAs(2);

        // The discount sum is the undiscounted total minus the rounded sum, so the two always add
        // back to quantity times price, rounded.
        row.DiscountSumma = (row.Quantity * row.Price - row.Summa).RoundAs(2);
    }
}
