/*
 * Lists tax invoices whose tax status is Cancelled. TaxBase does the loading and parameter work,
 * and this class supplies the document type, status, data provider, help topic and column layout.
 * The constructor assigns DataProvider before it calls AddParameters and
 * FillColumnsFromDataProvider, so the provider is set when those calls run.
 */
using QuataVik.SME.Core.UI.DataViewsData.Reports;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.TaxService.Enums;

namespace QuataVik.SME.Core.UI.DataViews.Reports;

[DataView(Common.SmartEnums.DataProviderTypeSE.CancelledTaxInvoicesConst)]
public class CancelledTaxInvoices : TaxBase
{
    public override TaxDocType TaxDocType => TaxDocType.Invoice;
    public override Status TaxDocStatus => Status.Cancelled;

    public CancelledTaxInvoices()
    {
        DataProvider = new CancelledTaxInvoicesDataProvider();
        AddParameters();
        
        FillColumnsFromDataProvider();
    }
	
    public override string HelpId => "e-Invoicing_CancelledTaxInvoices";
	
    public override void BeforeLoadData(DataViewPanel dvp)
    {
        // The base setup runs first, and the hides of the creation date and supplier tax regime
        // columns are applied on top of it.
        base.BeforeLoadData(dvp);
        dvp.Set_ColumnVisible(TaxBaseDataProvider.DataContract.FieldName.CreationDate, false);
        dvp.Set_ColumnVisible(TaxBaseDataProvider.DataContract.FieldName.SupplierTaxRegimeStart, false);
        dvp.Set_ColumnVisible(TaxBaseDataProvider.DataContract.FieldName.SupplierTaxRegimeCaption, false);

        // The default descending submit-date sort is applied only to an unsorted panel, so an
        // existing sort is left alone.
        if (!dvp.IsSorted)
            dvp.Set_ColumnSortOrder(TaxBaseDataProvider.DataContract.FieldName.SubmitDate,
                DevExpress.Data.ColumnSortOrder.Descending);
    }
}
