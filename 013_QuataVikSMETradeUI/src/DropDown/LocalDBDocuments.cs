/*
 * Shows locally stored ECR check documents for a date range in a drop-down, with columns for date,
 * time, number, check number, type, sum, cash desk, shift and owner. The filter properties stay on
 * the view and reach LocalDBDocumentsDataProvider only when ApplyParametersToDataProvider copies
 * them into ParametersProvider. Each row is cast to DocumentsDataRow: ISN serves as the key, and
 * Comment serves as both value and comment.
 */
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Common.Extensions;
using System;
using QuataVik.SME.Trade.UI.DataViewDataProvider.Offline;
using QuataVik.SME.Client.Data;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.DropDown;
public class LocalDBDocuments : DropDownView<LocalDBDocumentsDataProvider.DataRow, LocalDBDocumentsDataProvider.Param>
{
    public required DateOnly StartDate { get; set; }
    public required DateOnly EndDate { get; set; }
    public string? CurrCode { get; set; }
    public string? CashDeskCode { get; set; }
    public string? CashierShiftNumber { get; set; }
    /// <summary>
    /// Sent to the provider as text, so the default 0 becomes "0" and 3 becomes "3".
    /// </summary>
    public byte DocumentState { get; set; }
    public bool OrderByAscedning { get; set; }
    public string? DocType { get; set; }

    public LocalDBDocuments() : base()
    {
        DataProvider = new LocalDBDocumentsDataProvider();
        ConfigureColumns();
    }

    private void ConfigureColumns()
    {
        Columns.Add(nameof(DocumentsDataRow.DocDate), CommonResources.DateWord);
        // Shows only the time of LastModifyDate in 24-hour form, with no leading zero on the hour,
        // for example 9:05:07 or 17:40:00.
        Columns.Add(nameof(DocumentsDataRow.LastModifyDate), CommonResources.Time).Format = "H:mm:ss";
        Columns.Add(nameof(DocumentsDataRow.DocNum), CommonResources.DocNumber);
        // Given as a literal rather than nameof, so the compiler does not check that the row has
        // this member; "Cashdesk" below works the same way.
        Columns.Add("ECRCheckNum", CommonResources.ECRCheckNum);
        Columns.Add(nameof(DocumentsDataRow.DocTypeName), CommonResources.TypeWord);
        Columns.Add(nameof(LocalDBDocumentsDataProvider.DataRow.Summ), CommonResources.Summa).Format =
            DecimalExtension.GetCurrencyFormat(16, 2);
        Columns.Add("Cashdesk", CommonResources.Cash);
        Columns.Add(nameof(LocalDBDocumentsDataProvider.DataRow.CashierShiftNumber), Trade.Common.Resources.CashierShiftNum);
        Columns.Add(nameof(LocalDBDocumentsDataProvider.DataRow.DocOwner), CommonResources.DocOwner);
    }

    /// <summary>
    /// Built from the journal title, a space and the two dates joined by " - ", so it changes
    /// whenever StartDate or EndDate is reassigned.
    /// </summary>
    public override string Caption =>
        CommonResources.OfflineECRChecksJournal
        + " "
        + StartDate.FormatDDMMYY()
        + " - "
        + EndDate.FormatDDMMYY();

    public override string Name => nameof(LocalDBDocuments);

    public override ReloadMode ReloadMode => ReloadMode.ReloadAlways;

    public override string HelpId => "Sales_Journals_ECR_Offline";

    /// <summary>
    /// The value is the Comment text, so it may be up to 255 characters long.
    /// </summary>
    public override short ValueMemberLength() => 255;

    public override bool KeyMemberSupported => true;

    /// <summary>
    /// Both the key and the value read the row through a cast to DocumentsDataRow, not through the
    /// view's generic row type.
    /// </summary>
    public override object KeyMember(int index) => ((DocumentsDataRow)Data[index]).ISN;

    public override string ValueMember(int index) => ((DocumentsDataRow)Data[index]).Comment;

    public override string CommentMember(int index) => ((DocumentsDataRow)Data[index]).Comment;

    /// <summary>
    /// Copies every filter property on each call, so values set after construction apply to the
    /// next load.
    /// </summary>
    protected override void ApplyParametersToDataProvider()
    {
        ParametersProvider.StartDate = StartDate;
        ParametersProvider.EndDate = EndDate;
        ParametersProvider.DocState = DocumentState.ToString();
        ParametersProvider.CurrCode = CurrCode;
        ParametersProvider.CashDeskCode = CashDeskCode;
        ParametersProvider.CashierShiftNumber = CashierShiftNumber;
        ParametersProvider.OrderByAscedning = OrderByAscedning;
        ParametersProvider.DocType = DocType;
    }
}
