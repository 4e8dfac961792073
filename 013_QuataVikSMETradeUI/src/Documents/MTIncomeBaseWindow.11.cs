/*
 * Keeps rows of an incoming-goods specification in step with the material and unit caches, and
 * gathers search hits into a list that merges quantities by material code. Each change hook on the
 * row clears the force-validation bit of the property it affects, and some hooks also refresh a
 * cached display text. AddToItemsSource finds the row for a code or builds one from the material
 * cache, adds the quantity to it, and returns the row's index.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.CustomUIElements;
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents
{
    public partial class MTIncomeBaseWindow<T> : TradeDocumentWindow<T> where T : MTIncomeBase, new()
    {
        #region ՍՏՈՐԱԳԻՐՆԵՐ (DELEGATES)

        /// <summary>
        /// Կատարվում է տողի տվյալների փոփոխման դեպքում:
        /// </summary>
        /// <param name="Row">Տողի տվյալները:</param>
        protected delegate void RowInfoChangeEventHandler(MTIncomeSpecificationRow Row);

        /// <summary>
        /// Two private delegate shapes: one with no arguments and one that takes a specification
        /// row.
        /// </summary>
        private delegate void DelegateClearInfoPanel();
        private delegate void DelegateSetRowInfoToInfoPanel(MTIncomeSpecificationRow Row);
        #endregion

        #region ՆԿԱՐԱԳՐՈՒԹՅՈՒՆՆԵՐ (DESCRIPTION)

        /// <summary>
        /// Փաստաթղթի գործողության տողի տվյալներ մոդելը։
        /// </summary>
        public partial class MTIncomeSpecificationRow : DocumentGridRow
        {
            #region Events

            /// <summary>
            /// Clears the code's force-validation bit, then looks up the new code in the material
            /// cache, passing false as the second argument. MTName gets the caption, or an empty
            /// string when the lookup returns null.
            /// </summary>
            partial void OnMTCodeChanged(string oldValue, string newValue)
            {
                ResetForceValidationBit(nameof(MTCode));
                MaterialCacheRow? mtRow = TradeSettings.TradeCacheService.Material.GetItem(MTCode, false);
                MTName = mtRow == null ? string.Empty : mtRow.Caption;
            }

            /// <summary>
            /// Does the same for the unit: it looks up the code in the quantity-unit cache and
            /// copies its Brief into UnitBrief, or an empty string when no unit is found.
            /// </summary>
            partial void OnUnitCodeChanged(string value)
            {
                ResetForceValidationBit(nameof(UnitCode));
                QntUnitCacheRow? qntUnitRow = TradeSettings.TradeCacheService.QntUnit.GetItem(UnitCode, false);
                UnitBrief = qntUnitRow == null ? string.Empty : qntUnitRow.Brief;
            }

            /// <summary>
            /// Also clears Summa's bit, because a new quantity affects the sum. The price hook
            /// below does the same.
            /// </summary>
            partial void OnQuantityChanged(decimal value)
            { ResetForceValidationBit(nameof(Quantity), nameof(Summa)); }

            partial void OnPriceChanged(decimal value)
            { ResetForceValidationBit(nameof(Price), nameof(Summa)); }

            partial void OnSummaChanged(decimal value)
            { ResetForceValidationBit(nameof(Summa)); }

            partial void OnProperty1Changed(string value)
            { ResetForceValidationBit(nameof(Property1)); }

            partial void OnProperty1CaptionChanged(string value)
            { ResetForceValidationBit(nameof(Property1Caption)); }

            partial void OnProperty2Changed(string value)
            { ResetForceValidationBit(nameof(Property2)); }

            partial void OnProperty2CaptionChanged(string value)
            { ResetForceValidationBit(nameof(Property2Caption)); }

            #endregion Events
        }
        #endregion

        /// <summary>
        /// Ստորակատաքարման ցանկի կառուցվածքը։
        /// </summary>
        public class MTIncomeFilteredSearchList : IResultList
        {
            /// <summary>
            /// Holds one row per distinct MTCode, because AddToItemsSource adds to an existing row
            /// instead of adding a duplicate.
            /// </summary>
            readonly ObservableCollection<MTIncomeSpecificationRow> _itemSource = [];

            public IEnumerable<DocumentGridRow> ItemsSource => _itemSource;

            /// <summary>
            /// Builds a new column list on each read. Only the Quantity column can be edited.
            /// </summary>
            public List<FilteredSearchGridColumn> Columns =>
                [new FilteredSearchGridColumn { Header = CommonResources.Code, FieldName = nameof(MTIncomeSpecificationRow.MTCode), CustomWidth = 125 },
                 new FilteredSearchGridColumn { Header = CommonResources.Name, FieldName = nameof(MTIncomeSpecificationRow.MTName), CustomWidth = 300 },
                 new FilteredSearchGridColumn { Header = CommonResources.Quantity, FieldName = nameof(MTIncomeSpecificationRow.Quantity),
                  AllowEditing = true, NumericFormat = DecimalExtension.GetCurrencyFormat(13, 3) }];

            public int AddToItemsSource(object key, params object[] args)
            {
                // Reads the key as the material code and the first extra argument as the quantity
                // to add. A call with no extra arguments has no quantity to read.
                string mtCode = key.ToString();
                decimal quantity = Convert.ToDecimal(args[0]);
                // Returns -1 when no row has this code, and a new row is then built.
                var existRowIndex = _itemSource.FindIndex(x => x.MTCode == mtCode);
                if (existRowIndex == -1) 
                {
                    var material = TradeSettings.TradeCacheService.Material.GetItem(mtCode, false);

                    // Copies the material's fields into the new row. ExtraPercent uses the
                    // material's Extra unless it is 0, in which case it takes the value from the
                    // parameters service.
                    var row = new MTIncomeSpecificationRow()
                    {
                        MTID = material.Id,
                        MTCode = material.MTCode,
                        MTName = material.Caption,
                        UnitCode = material.Unit,
                        VAT = material.VAT,
                        Country = material.Country,
                        Producer = material.Producer,
                        ExtraPercent = material.Extra == 0 ? TradeSettings.ParametersService.Extra() : material.Extra
                    };
                    _itemSource.Add(row);
                    // The new row is the last item, so its index is Count - 1.
                    existRowIndex = _itemSource.Count - 1;
                }

                // Adds to the quantity instead of replacing it. For example, if the row holds 2
                // and the call passes 3, the row then holds 5 and the same index is returned.
                _itemSource[existRowIndex].Quantity += quantity;
                return existRowIndex;
            }
        }
    }
}
