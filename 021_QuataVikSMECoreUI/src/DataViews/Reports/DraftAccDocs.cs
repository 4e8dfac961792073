/*
 * Lists accounting documents in Draft tax status through the shared TaxBase view. This class sets
 * the document type, status, data provider, help topic and which columns show. Draft rows are
 * shown by creation date, and the columns for submission, tax serial number, supplier, status,
 * cancellation and ReceivedOrSubmitted are hidden.
 */
using QuataVik.SME.Core.UI.DataViewsData.Reports;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.TaxService.Enums;

namespace QuataVik.SME.Core.UI.DataViews.Reports;

[DataView(Common.SmartEnums.DataProviderTypeSE.DraftAccDocsConst)]
public class DraftAccDocs : TaxBase
{
    public override TaxDocType TaxDocType => TaxDocType.AccDoc;
    public override Status TaxDocStatus => Status.Draft;

    public DraftAccDocs()
    {
        // The provider is assigned first, so it is set when AddParameters and
        // FillColumnsFromDataProvider run.
        DataProvider = new DraftAccDocsDataProvider();
        AddParameters();
        
        FillColumnsFromDataProvider();
    }

	public override string HelpId => "e-Invoicing_DraftAccountingDoc";
	
    public override void BeforeLoadData(DataViewPanel dvp)
    {
        // The base setup runs before the hides, so these hides are what the panel ends up with for
        // this view.
        base.BeforeLoadData(dvp);
        // The submit date is hidden because the default sort below uses the creation date instead.
        dvp.Set_ColumnVisible(TaxBaseDataProvider.DataContract.FieldName.SubmitDate, false);
        dvp.Set_ColumnVisible(TaxBaseDataProvider.DataContract.FieldName.TaxSerialNumber, false);
        dvp.Set_ColumnVisible(TaxBaseDataProvider.DataContract.FieldName.SupplierTin, false);
        dvp.Set_ColumnVisible(TaxBaseDataProvider.DataContract.FieldName.SupplierName, false);
        dvp.Set_ColumnVisible(TaxBaseDataProvider.DataContract.FieldName.CoSignDate, false);
        dvp.Set_ColumnVisible(TaxBaseDataProvider.DataContract.FieldName.Status, false);
        dvp.Set_ColumnVisible(TaxBaseDataProvider.DataContract.FieldName.SubStatusName, false);
        dvp.Set_ColumnVisible(TaxBaseDataProvider.DataContract.FieldName.SupplierTaxRegimeCaption, false);
        dvp.Set_ColumnVisible(TaxBaseDataProvider.DataContract.FieldName.SupplierTaxRegimeStart, false);
        dvp.Set_ColumnVisible(TaxBaseDataProvider.DataContract.FieldName.FinalUse, false);
        dvp.Set_ColumnVisible(TaxBaseDataProvider.DataContract.FieldName.CancelledDate, false);
        dvp.Set_ColumnVisible(TaxBaseDataProvider.DataContract.FieldName.CancelResponseDate, false);
        dvp.Set_ColumnVisible(TaxBaseDataProvider.DataContract.FieldName.ReceivedOrSubmitted, false);

        // The creation-date sort, newest first, is set only when the panel has no sort, so a sort
        // the user chose is kept.
        if (!dvp.IsSorted)
            dvp.Set_ColumnSortOrder(TaxBaseDataProvider.DataContract.FieldName.CreationDate,
                DevExpress.Data.ColumnSortOrder.Descending);
    }
}
