/*
 * Adds invoice-specific state to the invoice window's specification row: a marking-mismatch flag,
 * an environmental fee amount and percent, and a text label for how the party was chosen.
 * CommunityToolkit.Mvvm's source generator turns each [ObservableProperty] field into a public
 * property that raises change notifications.
 */
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.UI.Helpers;
using CommunityToolkit.Mvvm.ComponentModel;

namespace QuataVik.SME.Trade.UI.Documents.Goods;

public partial class MTInvoiceWindow : MTInvoiceBaseWindow<MTInvoice>
{
    public partial class MTInvoiceSpecificationRow : MTInvoiceBaseWindow<MTInvoice>.MTInvoiceBaseSpecificationRow
    {
        [ObservableProperty]
        private bool markingHasMismatch;
        /// <summary>
        /// A plain internal field with no change notification, unlike the generated properties
        /// around it.
        /// </summary>
        internal bool _isUpdatingMarking;

        [ObservableProperty]
        private decimal envFeeSumma;

        #region Properties

        [ObservableProperty]
        private decimal envFeePercent;
        /// <summary>
        /// Maps the three-state IsPartySelected to a label: null gives an empty string, true gives
        /// the PartySelected resource and false gives the AutoSelection resource.
        /// </summary>
        public string PartyMethodName =>
            IsPartySelected == null
                ? string.Empty
                : IsPartySelected.GetValueOrDefault()
                    ? SME.Common.Resources.PartySelected
                    : SME.Common.Resources.AutoSelection;

        #endregion

    }
}
