/*
 * Keeps each import specification row's derived fields in step with its edits, and gathers picked
 * materials into a search result list. Each row change handler clears the forced-validation flags
 * of the fields it touches. The code and unit handlers also refill the name and unit brief from
 * the trade caches. The search list merges repeated picks of one material code into a single row
 * by summing their quantities.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.UI.CustomUIElements;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents;

public partial class MTIncomeImportWindow : TradeDocumentWindow<MTIncomeImport>
{
    protected delegate void RowInfoChangeEventHandler(MTIncomeImportSpecificationRow Row);

    private delegate void DelegateClearInfoPanel();

    private delegate void DelegateSetRowInfoToInfoPanel(MTIncomeImportSpecificationRow Row);

    public partial class MTIncomeImportSpecificationRow : DocumentGridRow
    {
        partial void OnMTCodeChanged(string value)
        {
            ResetForceValidationBit("MTCode", "MTName", "UnitCode");
            // A code missing from the material cache leaves an empty name rather than the previous
            // material's name. The name and unit flags are cleared along with the code's flag.
            MaterialCacheRow mat = TradeSettings.TradeCacheService.Material.GetItem(MTCode, false);
            MTName = mat is null ? "" : mat.Caption;
        }

        partial void OnMTNameChanged(string value)
        {
            ResetForceValidationBit("Name");
        }

        partial void OnUnitCodeChanged(string value)
        {
            ResetForceValidationBit("UnitCode");
            // A code missing from the unit cache gives an empty brief.
            QntUnitCacheRow unit = TradeSettings.TradeCacheService.QntUnit.GetItem(UnitCode, false);
            UnitBrief = unit is null ? "" : unit.Brief;
        }

        partial void OnQuantityChanged(decimal value)
        {
            ResetForceValidationBit("Quantity");
        }

        partial void OnPriceChanged(decimal value)
        {
            ResetForceValidationBit("Price", "Summa");
        }

        partial void OnSummaChanged(decimal value)
        {
            ResetForceValidationBit("Summa");
            // Price is derived back from the total. A total of 100 over a quantity of 3 gives
            // 33.33, and a zero quantity gives a price of 0 instead of dividing by zero.
            Price = Quantity == 0 ? 0 : (value / Quantity).RoundAs(2);
        }

        partial void OnCustomSummaChanged(decimal value)
        {
            ResetForceValidationBit("CustomSumma");
        }

        partial void OnCountryChanged(string value)
        {
            ResetForceValidationBit("Country");
        }

        partial void OnProducerChanged(string value)
        {
            ResetForceValidationBit("Producer");
        }

        partial void OnProperty1Changed(string value)
        {
            ResetForceValidationBit("Property1");
        }

        partial void OnProperty2Changed(string value)
        {
            ResetForceValidationBit("Property2");
        }

        partial void OnProperty1CaptionChanged(string value)
        {
            ResetForceValidationBit("Property1Caption");
        }

        partial void OnProperty2CaptionChanged(string value)
        {
            ResetForceValidationBit("Property2Caption");
        }
    }

    public class MTIncomeImportFilteredSearchList : IResultList
    {
        /// <summary>
        /// Holds at most one row per material code, because AddToItemsSource adds to an existing
        /// row before it creates a new one.
        /// </summary>
        private readonly ObservableCollection<MTIncomeImportSpecificationRow> _itemSource = new();

        public IEnumerable<DocumentGridRow> ItemsSource => _itemSource;

        /// <summary>
        /// A new column list is built on every read. Quantity is the only column that allows
        /// editing.
        /// </summary>
        public List<FilteredSearchGridColumn> Columns => new()
        {
            new FilteredSearchGridColumn
            {
                Header = CommonResources.Code,
                FieldName = "MTCode",
                CustomWidth = 125
            },
            new FilteredSearchGridColumn
            {
                Header = CommonResources.Name,
                FieldName = "MTName",
                CustomWidth = 300
            },
            new FilteredSearchGridColumn
            {
                Header = CommonResources.Quantity,
                FieldName = "Quantity",
                AllowEditing = true,
                NumericFormat = DecimalExtension.GetCurrencyFormat(13, 3)
            }
        };

        /// <summary>
        /// Expects args[0] to hold a value that converts to decimal, and returns the index of the
        /// row that received the quantity.
        /// </summary>
        public int AddToItemsSource(object key, params object[] args)
        {
            var mtCode = key.ToString();
            var quantity = Convert.ToDecimal(args[0]);
            // Picking code A with 2 and then with 3 leaves one row for A with quantity 5, and both
            // calls return the same index.
            var rowIndex = _itemSource.FindIndex(x => x.MTCode == mtCode);
            if (rowIndex == -1)
            {
                // A new row is filled from the material cache entry. Its initializer does not set
                // Quantity, so the addition below supplies it.
                MaterialCacheRow mt = TradeSettings.TradeCacheService.Material.GetItem(mtCode, false);
                var row = new MTIncomeImportSpecificationRow
                {
                    MTID = mt.Id,
                    MTCode = mt.MTCode,
                    MTName = mt.Caption,
                    UnitCode = mt.Unit,
                    VAT = mt.VAT,
                    Country = mt.Country,
                    Producer = mt.Producer
                };
                _itemSource.Add(row);
                rowIndex = _itemSource.Count - 1;
            }

            _itemSource[rowIndex].Quantity += quantity;

            return rowIndex;
        }
    }
}
