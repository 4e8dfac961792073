/*
 * Lists tax invoices in Approved tax status, with loading and parameters inherited from TaxBase.
 * The provider is assigned before AddParameters and FillColumnsFromDataProvider, so it is set when
 * they run. Buyer, creation and cancellation columns are hidden, and the submit date gives the
 * default order.
 */
using QuataVik.SME.Core.UI.DataViewsData.Reports;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.TaxService.Enums;

namespace QuataVik.SME.Core.UI.DataViews.Reports;

public class ReceivedTaxInvoices : TaxBase
{
    public override TaxDocType TaxDocType => TaxDocType.Invoice;
    public override Status TaxDocStatus => Status.Approved;

    public ReceivedTaxInvoices()
    {
        DataProvider = new ReceivedTaxInvoicesDataProvider();
        AddParameters();
        
        FillColumnsFromDataProvider();
    }

	public override string HelpId => "e-Invoicing_ReceivedTaxInvoices";
	
    public override void BeforeLoadData(DataViewPanel dvp)
    {
        // The base setup runs first, and the view's own column hides are applied on top of it.
        base.BeforeLoadData(dvp);
        dvp.Set_ColumnVisible(TaxBaseDataProvider.DataContract.FieldName.CreationDate, false);
        dvp.Set_ColumnVisible(TaxBaseDataProvider.DataContract.FieldName.BuyerTin, false);
        dvp.Set_ColumnVisible(TaxBaseDataProvider.DataContract.FieldName.BuyerName, false);
        dvp.Set_ColumnVisible(TaxBaseDataProvider.DataContract.FieldName.CancelledDate, false);
        dvp.Set_ColumnVisible(TaxBaseDataProvider.DataContract.FieldName.CancelResponseDate, false);
        dvp.Set_ColumnVisible(TaxBaseDataProvider.DataContract.FieldName.ReceivedOrSubmitted, false);

        // The descending submit-date sort is applied only when the panel is unsorted, so an
        // existing sort is kept.
        if (!dvp.IsSorted)
            dvp.Set_ColumnSortOrder(TaxBaseDataProvider.DataContract.FieldName.SubmitDate,
                DevExpress.Data.ColumnSortOrder.Descending);
    }
}
