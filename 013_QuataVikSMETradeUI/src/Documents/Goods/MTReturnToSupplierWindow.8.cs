/*
 * Merges material quantities into the return-to-supplier result list. A matching material code
 * raises that row's quantity; otherwise a new row is built from the material cache and appended.
 * Also declares delegate types for row changes and the info panel.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.UI.CustomUIElements;
using DevExpress.Xpf.NavBar;
using System;
using System.Windows;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Grid;
using System.Data.Common;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class MTReturnToSupplierWindow : TradeDocumentWindow<MTReturnToSupplier>
    {
        public partial class MTReturnToSupplierFilteredSearchList : IResultList
        {
            public int AddToItemsSource(object key, params object[] args)
            {
                var mtCode = key.ToString();
                // Only the first extra argument is read, as the quantity to add.
                var MTQuantity = Convert.ToDecimal(args[0]);

                var index = _itemsSource.FindIndex(x => x.MTCode == mtCode);

                if (index == -1)
                {
                    var cacheRow = TradeSettings.TradeCacheService.Material.GetItem(mtCode, false);
                    var specificationRow = new MTRetToSupSpecificationRow
                    {
                        MTID = cacheRow.Id,
                        MTCode = cacheRow.MTCode,
                        MTName = cacheRow.Caption,
                        UnitCode = cacheRow.Unit,
                        VAT = cacheRow.VAT,
                        IsPartySelected = false
                    };
                    _itemsSource.Add(specificationRow);
                    // The new row is last, so the add below applies the quantity to it. For
                    // example, with 3 rows a new code lands at index 3.
                    index = _itemsSource.Count - 1;
                }

                _itemsSource[index].Quantity += MTQuantity;
                // Returns the index of the row that received the quantity, whether it was found or
                // created.
                return index;
            }
        }

        protected delegate void RowInfoChangeEventHandler(MTRetToSupSpecificationRow Row);

        private delegate void DelegateClearInfoPanel();

        private delegate void DelegateSetRowInfoToInfoPanel(MTRetToSupSpecificationRow Row);
    }

}
