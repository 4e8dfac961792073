/*
 * Lists accounting documents whose tax status is Cancelled. TaxBase does the loading and parameter
 * work, and this class fixes only the document type, status, data provider, help topic and column
 * layout. The constructor assigns DataProvider before it calls AddParameters and
 * FillColumnsFromDataProvider, so the provider is set when those calls run.
 */
using QuataVik.SME.Core.UI.DataViewsData.Reports;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.TaxService.Enums;

namespace QuataVik.SME.Core.UI.DataViews.Reports;

[DataView(Common.SmartEnums.DataProviderTypeSE.CancelledAccDocsConst)]
public class CancelledAccDocs : TaxBase
{
    public override TaxDocType TaxDocType => TaxDocType.AccDoc;
    public override Status TaxDocStatus => Status.Cancelled;

    public CancelledAccDocs()
    {
        DataProvider = new CancelledAccDocsDataProvider();
        AddParameters();
        
        FillColumnsFromDataProvider();
    }
    
    public override string HelpId => "e-Invoicing_CancelledAccountingDocs";
	
    public override void BeforeLoadData(DataViewPanel dvp)
    {
        // The base setup runs first, and the three column hides below are applied on top of it.
        base.BeforeLoadData(dvp);
        dvp.Set_ColumnVisible(TaxBaseDataProvider.DataContract.FieldName.CreationDate, false);
        dvp.Set_ColumnVisible(TaxBaseDataProvider.DataContract.FieldName.SupplierTaxRegimeStart, false);
        dvp.Set_ColumnVisible(TaxBaseDataProvider.DataContract.FieldName.SupplierTaxRegimeCaption, false);

        // The newest-first order by submit date is applied only when the panel has no sort, so a
        // sort already on the panel is kept.
        if (!dvp.IsSorted)
            dvp.Set_ColumnSortOrder(TaxBaseDataProvider.DataContract.FieldName.SubmitDate,
                DevExpress.Data.ColumnSortOrder.Descending);
    }
}
