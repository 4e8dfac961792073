/*
 * Clears a row's forced-validation state for a property whenever that property's value changes,
 * through partial change hooks on the return specification row. Changing the item type or item
 * code also clears the state of the field that depends on it. A search result list keeps its
 * window and exposes its own row collection to callers as generic document grid rows.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.Services;
using CommunityToolkit.Mvvm.ComponentModel;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace QuataVik.SME.Trade.UI.Documents
{
    public partial class MTReturnFromCustomerWindow : TradeDocumentWindow<MTReturnFromCustomer>
    {
        public partial class MTRetFromCustSpecificationRow : DocumentGridRow, ISaleRow
        {
            #region Property-полєй по яким треба скидати ForceValidationBit при ReCacheRow()
            /// <summary>
            /// A new item type also resets Storage, so a storage check that was forced for the old
            /// type is not kept for the new one.
            /// </summary>
            partial void OnItemTypeChanged(string value)
            {
                ResetForceValidationBit(nameof(this.ItemType), nameof(this.Storage));
            }
            partial void OnStorageChanged(string value)
            {
                ResetForceValidationBit(nameof(this.Storage));
            }
            /// <summary>
            /// A new item code also resets UnitCode, because the unit was chosen for the previous
            /// item.
            /// </summary>
            partial void OnItemCodeChanged(string value)
            {
                ResetForceValidationBit(nameof(this.ItemCode), nameof(this.UnitCode));
            }
            partial void OnUnitCodeChanged(string value)
            {
                ResetForceValidationBit(nameof(this.UnitCode));
            }
            /// <summary>
            /// Numeric fields reset only their own bit, so editing Quantity leaves any forced state
            /// on Price or Summa as it is.
            /// </summary>
            partial void OnQuantityChanged(decimal value)
            {
                ResetForceValidationBit(nameof(this.Quantity));
            }
            partial void OnPriceChanged(decimal value)
            {
                ResetForceValidationBit(nameof(this.Price));
            }
            partial void OnDiscountPriceChanged(decimal value)
            {
                ResetForceValidationBit(nameof(this.DiscountPrice));
            }
            partial void OnSummaChanged(decimal value)
            {
                ResetForceValidationBit(nameof(this.Summa));
            }
            partial void OnCountryChanged(string value)
            {
                ResetForceValidationBit(nameof(this.Country));
            }
            partial void OnProducerChanged(string value)
            {
                ResetForceValidationBit(nameof(this.Producer));
            }
            partial void OnProperty1Changed(string value)
            {
                ResetForceValidationBit(nameof(this.Property1));
            }
            partial void OnProperty2Changed(string value)
            {
                ResetForceValidationBit(nameof(this.Property2));
            }
            /// <summary>
            /// Captions get their own hooks, so a caption change resets a bit separate from the one
            /// for the property value.
            /// </summary>
            partial void OnProperty1CaptionChanged(string value)
            {
                ResetForceValidationBit(nameof(this.Property1Caption));
            }
            partial void OnProperty2CaptionChanged(string value)
            {
                ResetForceValidationBit(nameof(this.Property2Caption));
            }
            #endregion
        }


        public partial class MTReturnFromCustomerFilteredSearchList : IResultList
        {
            /// <summary>
            /// The owning window is stored by the constructor and is not replaced afterwards.
            /// </summary>
            private readonly MTReturnFromCustomerWindow _docWindow;
            /// <summary>
            /// Callers see the same collection as typed rows, so a row added to _itemSource appears
            /// here at once.
            /// </summary>
            public IEnumerable<DocumentGridRow> ItemsSource => _itemSource;

            /// <summary>
            /// Created empty with the instance and readonly, so ItemsSource always refers to this
            /// one collection.
            /// </summary>
            private readonly ObservableCollection<MTRetFromCustSpecificationRow> _itemSource =
                new ObservableCollection<MTRetFromCustSpecificationRow>();

            public MTReturnFromCustomerFilteredSearchList(MTReturnFromCustomerWindow docWindow)
            {
                this._docWindow = docWindow;
            }
        }

    }
}
