/*
 * Supplies the search-result list for a customer return document: the columns shown in the
 * filtered search grid, and the rule for turning a picked material and quantity into a
 * specification row. Rows are kept one per material code, so picking a material again adds to its
 * existing quantity.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Services;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Documents;
using QuataVik.SME.Trade.Common.Documents.Definition;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.UI.CustomUIElements;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;

namespace QuataVik.SME.Trade.UI.Documents;

public partial class MTReturnFromCustomerWindow : TradeDocumentWindow<MTReturnFromCustomer>
{
    #region ResultSpecification Class

    public partial class MTReturnFromCustomerFilteredSearchList : IResultList
    {
        /// <summary>
        /// Each read of this property builds a new list. The captions are taken from the MTInvoice
        /// "MTList" grid definition, and only Quantity can be edited.
        /// </summary>
        public List<FilteredSearchGridColumn> Columns => new List<FilteredSearchGridColumn>
        {
            new FilteredSearchGridColumn
            {
                Header = TradeAllDocDefinitions.MTInvoice.Grids["MTList"].Columns["ItemCode"].Caption,
                FieldName = "ItemCode", CustomWidth = 125
            },
            new FilteredSearchGridColumn
            {
                Header = TradeAllDocDefinitions.MTInvoice.Grids["MTList"].Columns["ItemName"].Caption,
                FieldName = "ItemName", CustomWidth = 300
            },
            new FilteredSearchGridColumn
            {
                Header = TradeAllDocDefinitions.MTInvoice.Grids["MTList"].Columns["Quantity"].Caption,
                FieldName = "Quantity", AllowEditing = true,
                NumericFormat = DecimalExtension.GetCurrencyFormat(13, 3)
            }
        };

        /// <summary>
        /// key must be a material code string and args[0] must be a decimal, or the casts throw.
        /// The method returns the index of the affected row, or -1.
        /// </summary>
        public int AddToItemsSource(object key, params object[] args)
        {
            var mtCode = (string)key;
            var qnt = (decimal)args[0];
            // Matching on ItemCode merges repeat picks. For example, if a row already holds 2 and
            // 3 more is added, that row shows 5 and its index is returned.
            var index = _itemSource.FindIndex(x => x.ItemCode == mtCode);
            if (index == -1)
            {
                // A new row is built only from a material found in the trade cache. An unknown
                // code leaves the list unchanged.
                var mt = TradeSettings.TradeCacheService.Material.GetItem(mtCode, false);
                if (mt == null) return -1;
                var spec = new MTRetFromCustSpecificationRow(_docWindow)
                {
                    ItemType = mt.Type,
                    ItemID = mt.Id,
                    ItemCode = mt.MTCode,
                    ItemName = mt.Caption,
                    UnitCode = mt.Unit,
                    UnitBrief = mt.UnitRow.Brief,
                    VAT = mt.VAT,
                    Country = mt.Country,
                    Producer = mt.Producer
                };
                _itemSource.Add(spec);
                index = _itemSource.Count - 1;
            }

            // Quantity is added to the row's current value rather than replacing it, so a new row
            // starts from its initial quantity.
            _itemSource[index].Quantity += qnt;
            return index;
        }

    }

    #endregion
}
