/*
 * Holds, within the move-with-confirmation document window, the validation and change handlers for
 * a specification grid row, and a search result list that merges picked materials into such rows.
 * Changing a material or unit code looks up its caption or brief in the trade cache. Quantity
 * edits keep the variance current, and price and sum recompute each other. The search list keeps
 * one row per material code: it builds a row from cached material data on the first pick and adds
 * later quantities onto that row.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Common.Documents;
using QuataVik.SME.Trade.Common.Documents.Definition;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Models.Other;
using QuataVik.SME.Trade.UI.CustomUIElements;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Grid;
using Microsoft.Extensions.DependencyInjection;
using CommunityToolkit.Mvvm.ComponentModel;
using DxLayout = DevExpress.Xpf.Layout.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents
{
    public partial class MTMoveWithConfirmationWindow : TradeDocumentWindow<MTMoveWithConfirmation>
    {
        #region Delegates

        protected delegate void RowInfoChangeEventHandler(MTMoveSpecificationRow row);

        private delegate void DelegateClearInfoPanel();
        private delegate void DelegateSetRowInfoToInfoPanel(MTMoveSpecificationRow row);

        #endregion Delegates

        #region Nested Classes
        public partial class MTMoveSpecificationRow : DocumentGridRow
        {
            /// <summary>
            /// Checks the unit code against the row's material code, using the UnitCode column
            /// settings of the MTList grid from the document definition.
            /// </summary>
            private static void ValidateUnitCode(MTMoveSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                TradePropertyValidator.ValidateGoodUnitCode(
                    row.UnitCode,
                    row.MTCode,
                    info,
                    TradeAllDocDefinitions.MTMoveWithConfirmation.Grids["MTList"].Columns["UnitCode"]);
            }

            private static void ValidateQuantity(MTMoveSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                // Planned quantity must be strictly positive, while actual quantity only needs to
                // be non-negative, so a confirmed quantity of zero passes.
                PropertyValidator.PositiveValidate(row.Quantity, info, CommonResources.Quantity);
            }

            private static void ValidateActualQuantity(MTMoveSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                PropertyValidator.NonNegativeValidate(row.ActualQuantity, info, CommonResources.ActualQTY);
            }

            partial void OnMTCodeChanged(string value)
            {
                // Calls ResetForceValidationBit for the code, the name and the unit before the
                // name is looked up, because a new material affects all three.
                ResetForceValidationBit(nameof(MTCode), nameof(MTName), nameof(UnitCode));

                var material = TradeSettings.TradeCacheService.Material.GetItem(MTCode);
                // A code missing from the material cache gives an empty name rather than null.
                MTName = material == null ? "" : material.Caption;
            }

            partial void OnUnitCodeChanged(string value)
            {
                ResetForceValidationBit(nameof(UnitCode));

                var qntUnit = TradeSettings.TradeCacheService.QntUnit.GetItem(UnitCode);
                UnitBrief = qntUnit == null ? "" : qntUnit.Brief;
            }

            partial void OnQuantityChanged(decimal value)
            {
                ResetForceValidationBit(nameof(Quantity), nameof(Summa));
                // Variance is actual minus planned, so actual 8 against quantity 10 gives -2. Both
                // quantity handlers recompute it, so it stays current whichever side is edited.
                VarianceQuantity = ActualQuantity - Quantity;
            }

            partial void OnActualQuantityChanged(decimal value)
            {
                ResetForceValidationBit(nameof(ActualQuantity));
                VarianceQuantity = ActualQuantity - Quantity;
            }

            partial void OnPriceChanged(decimal value)
            {
                ResetForceValidationBit(nameof(Price), nameof(Summa));
                // Writing Summa runs OnSummaChanged, which writes Price back as Summa / Quantity.
                // For example, price 2.5 and quantity 3 give sum 7.50, and the price comes back as
                // 2.50. The round trip stops once a recomputed value equals the stored one.
                Summa = (value * Quantity).RoundAs(2);
            }

            partial void OnSummaChanged(decimal value)
            {
                ResetForceValidationBit(nameof(Summa));
                // A zero quantity sets the price to zero instead of dividing by zero.
                Price = Quantity == decimal.Zero ? decimal.Zero : (value / Quantity).RoundAs(2);
            }
        }

        public class MTMoveWithConfirmationFilteredSearchList : IResultList
        {
            /// <summary>
            /// Rows merged from search picks, exposed read-only through ItemsSource.
            /// </summary>
            private readonly ObservableCollection<MTMoveSpecificationRow> _itemSource = new ObservableCollection<MTMoveSpecificationRow>();

            public IEnumerable<DocumentGridRow> ItemsSource => _itemSource;

            /// <summary>
            /// Each read builds a new column list: code, name, and an editable quantity formatted
            /// by GetCurrencyFormat(13, 3).
            /// </summary>
            public List<FilteredSearchGridColumn> Columns => new List<FilteredSearchGridColumn>()
            {
                new()
                {
                    Header = CommonResources.Code,
                    FieldName = nameof(MTMoveSpecificationRow.MTCode),
                    CustomWidth = 125
                },
                new()
                {
                    Header = CommonResources.Name,
                    FieldName = nameof(MTMoveSpecificationRow.MTName),
                    CustomWidth = 300
                },
                new()
                {
                    Header = CommonResources.Quantity,
                    FieldName = nameof(MTMoveSpecificationRow.Quantity),
                    AllowEditing = true,
                    NumericFormat = DecimalExtension.GetCurrencyFormat(13, 3)
                }
            };

            /// <summary>
            /// The key is a material code and args[0] is the quantity to add. Returns the index of
            /// the row that received the quantity.
            /// </summary>
            public int AddToItemsSource(object key, params object[] args)
            {
                var mtCode = key.ToString();
                var qty = Convert.ToDecimal(args[0]);
                var rowIndex = _itemSource.FindIndex(x => x.MTCode == mtCode);

                if (rowIndex == -1)
                {
                    // The new row is filled from the cached material, with its unit taken from the
                    // material's own unit and IsPartySelected set to false.
                    var material = TradeSettings.TradeCacheService.Material.GetItem(mtCode);
                    var row = new MTMoveSpecificationRow()
                    {
                        MTID = material.Id,
                        MTCode = material.MTCode,
                        MTName = material.Caption,
                        UnitCode = material.Unit,
                        UnitBrief = material.UnitRow.Brief,
                        IsPartySelected = false,
                    };

                    _itemSource.Add(row);

                    // Add appends, so the new row's index is Count - 1.
                    rowIndex = _itemSource.Count - 1;
                }

                // Quantities accumulate, so picking the same code with 2 and then 3 gives one row
                // with 5. The assignment also runs OnQuantityChanged, which updates the variance.
                _itemSource[rowIndex].Quantity += qty;

                return rowIndex;
            }
        }

        #endregion Nested Classes
    }
}
