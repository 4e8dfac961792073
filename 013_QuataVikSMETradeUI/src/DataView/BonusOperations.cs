/*
 * Shows a journal of partner bonus operations, filtered by a date period, partner group, partner,
 * contract, document types or a single document. Each filter is registered by name in the
 * constructor and read back through typed properties over the Parameters collection. The nested
 * dialog fills its controls from those properties or from defaults, validates them, and writes
 * them back in ApplyParams. ApplyParametersToDataProvider then copies the filters to the provider,
 * while ShowLinks and AdditionalCaption stay on the view and only affect the link column and the
 * caption. When DocISN is set, the date period is hidden and ignored.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.SmartEnums;
using DevExpress.Data;
using DevExpress.Xpf.LayoutControl;
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using Resources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using CommonResources = QuataVik.SME.Common.Resources;

#nullable enable

namespace QuataVik.SME.Trade.UI.DataView;

[DataView(DataProviderTypeSE.BonusOpJournalConst)]
public class BonusOperations : TradeDataView<BonusOperationsDataProvider.DataRow, BonusOperationsDataProvider.Param>
{
  public BonusOperations()
    : base()
  {
    // Each name passed to AddParameter is the key that the property of the same name reads and
    // casts, so both sides must change together. The dates start as null; the other values start
    // as an empty string, Guid.Empty or false.
    DataProvider = new BonusOperationsDataProvider(TradeSettings.CreateTradeClient());
    AddParameter("StartDate", Resources.DatePeriodBegin, null, "dd/MM/yy");
    AddParameter("EndDate", Resources.DatePeriodEnd, null, "dd/MM/yy");
    AddParameter("PartnerGroup", Resources.Group, string.Empty);
    AddParameter("PartnerCode", Resources.Partner, string.Empty);
    AddParameter("Contract", Resources.Contract, string.Empty);
    AddParameter("DocType", Resources.DocumentType, string.Empty);
    AddParameter("DocISN", Resources.DocumentISN, Guid.Empty);
    AddParameter("ShowLinks", TradeResources.ActivateLinksForCodeColumn, false);
    AddParameter("AdditionalCaption", Resources.AdditionalCaption, string.Empty);
    FillColumnsFromDataProvider();
  }

  public override string HelpId
    => "Purchases_Reports_BonusReports_PartnersOperations";

  /// <summary>
  /// Edit, delete and copy follow AllowOperation, while viewing, preview and document history are
  /// always allowed.
  /// </summary>
  public override bool AllowEdit
    => AllowOperation;

  public override bool AllowView
    => true;

  public override bool AllowDelete
    => AllowOperation;

  public override bool AllowCreateCopy
    => AllowOperation;

  public override bool AllowPreview
    => true;

  public override bool AllowDocumentHistory
    => true;

  public override bool DialogSupported
    => true;

  /// <summary>
  /// When a single document is selected (DocISN not empty), the caption shows AdditionalCaption
  /// instead of the period. This matches the dialog, which hides the dates in that case. Otherwise
  /// both dates follow the base caption, formatted as day/month/two-digit year.
  /// </summary>
  public override string Caption
    => DocISN != Guid.Empty ? $"{base.Caption} - {AdditionalCaption}" : $"{base.Caption} - {StartDate.FormatDDMMYY()} - {EndDate.FormatDDMMYY()}";

  /// <summary>
  /// This is the base caption without the suffix that Caption adds, with null turned into an empty
  /// string. The dialog uses it as its title.
  /// </summary>
  private string InnerCaption
    => base.Caption ?? "";

  public override LoadIndication LoadingIndication
    => LoadIndication.None;

  public override DataViewParametersDialogWindow CreateDialog(
    bool useParamValues,
    bool isRefreshMode)
    => new DataViewDialog(this, useParamValues, isRefreshMode);

  /// <summary>
  /// Only the filters the provider queries on are copied. ShowLinks and AdditionalCaption are left
  /// out because only this view uses them.
  /// </summary>
  protected override void ApplyParametersToDataProvider()
  {
    ParametersProvider.StartDate = StartDate;
    ParametersProvider.EndDate = EndDate;
    ParametersProvider.PartnerGroup = PartnerGroup;
    ParametersProvider.PartnerCode = PartnerCode;
    ParametersProvider.Contract = Contract;
    ParametersProvider.DocType = DocType;
    ParametersProvider.DocISN = DocISN;
  }

  public override void BeforeLoadData(DataViewPanel dvp)
  {
    base.BeforeLoadData(dvp);
    // The default ascending Date sort applies only when the panel has no sort yet, so a sort the
    // user chose survives reloads.
    if (!dvp.IsSorted)
      dvp.Set_ColumnSortOrder("Date", ColumnSortOrder.Ascending);

    // The partner link column over PartCode and PartName is set up on every load with the current
    // ShowLinks value, so changing the option in the dialog takes effect on the next load.
    Columns.AddDirectoryLinkColumn((short) DirectoryTypeSE.Partner, "PartCode", "PartName", "", "", ShowLinks);
  }

  public DateOnly? StartDate
  {
    get => (DateOnly?) Parameters["StartDate"].Value;
    set => Parameters["StartDate"].Value = value;
  }

  public DateOnly? EndDate
  {
    get => (DateOnly?) Parameters["EndDate"].Value;
    set => Parameters["EndDate"].Value = value;
  }

  public string PartnerGroup
  {
    get => (string) Parameters["PartnerGroup"].Value;
    set => Parameters["PartnerGroup"].Value = value;
  }

  public string PartnerCode
  {
    get => (string) Parameters["PartnerCode"].Value;
    set => Parameters["PartnerCode"].Value = value;
  }

  public string Contract
  {
    get => (string) Parameters["Contract"].Value;
    set => Parameters["Contract"].Value = value;
  }

  public string DocType
  {
    get => (string) Parameters["DocType"].Value;
    set => Parameters["DocType"].Value = value;
  }

  /// <summary>
  /// Guid.Empty means no single document is selected. Any other value switches the caption, the
  /// dialog, validation and ApplyParams into a mode without a date period.
  /// </summary>
  public Guid DocISN
  {
    get => (Guid) Parameters["DocISN"].Value;
    set => Parameters["DocISN"].Value = value;
  }

  public bool ShowLinks
  {
    get => (bool) Parameters["ShowLinks"].Value;
    set => Parameters["ShowLinks"].Value = value;
  }

  public string AdditionalCaption
  {
    get => (string) Parameters["AdditionalCaption"].Value;
    set => Parameters["AdditionalCaption"].Value = value;
  }

  private class DataViewDialog : TradeDataViewParametersDialogWindow
  {
    /// <summary>
    /// This is the view the dialog edits; ApplyParams writes the control values back into it.
    /// </summary>
    private readonly BonusOperations _dataView;
    private readonly DateEditControl _startDate;
    private readonly DateEditControl _endDate;
    private readonly PartnerContractGroupControls _partnerContractControl;
    private readonly MultiSelectDropDownControl _docTypes;
    private readonly CheckEditExt _showLinks;

    public DataViewDialog(BonusOperations dataView, bool useParamValues, bool isRefreshMode)
      : base(dataView)
    {
      _dataView = dataView;

      Caption = dataView.InnerCaption;
      Name = dataView.Name;
      HelpId = dataView.HelpId;

      LayoutGroupExt layoutGroup1 = AddHorizontalLayoutGroup();
      // The store-values button is left out when the dialog is opened in refresh mode.
      if (!isRefreshMode)
        AddStoreValuesButton(layoutGroup1);

      // With useParamValues the controls start from the view's current parameters. Otherwise they
      // start from the host's default period and empty filters.
      _startDate = AddDateControl(layoutGroup1, "StartDate", CommonResources.DatePeriod, false, true, !useParamValues, CommonResources.DatePeriodBegin);
      _startDate.EditValue = useParamValues ? dataView.StartDate : HostingEnvironment.DateBegin;

      _endDate = AddDateControl(layoutGroup1, "EndDate", "", false, true, !useParamValues, CommonResources.DatePeriodEnd);
      _endDate.EditValue = useParamValues ? dataView.EndDate : HostingEnvironment.DateEnd;
      AddSpecialDateButton(layoutGroup1, _startDate, _endDate);

      // For a single document the period is neither shown nor required, and ApplyParams leaves the
      // stored dates untouched. The parent element of each date control is collapsed rather than
      // the control itself.
      if (dataView.DocISN != Guid.Empty)
      {
        _startDate.IsRequired = false;
        ((UIElement) _startDate.Parent).Visibility = Visibility.Collapsed;

        _endDate.IsRequired = false;
        ((UIElement) _endDate.Parent).Visibility = Visibility.Collapsed;
      }

      LayoutGroupExt layoutGroup2 = AddVerticalLayoutGroup();
      _partnerContractControl = AddPartnerContractGroupControls();
      _partnerContractControl.ConstructDlgUI(layoutGroup2, !useParamValues);
      if (useParamValues)
      {
        _partnerContractControl.PartnerGroup.Code = _dataView.PartnerGroup;
        _partnerContractControl.PartnerCode.Code = _dataView.PartnerCode;
        _partnerContractControl.Contract.Code = _dataView.Contract;
      }

      AddLine();
      // Only the document types tied to the bonus document report type are offered. The selection
      // is passed as one string through SelectedString.
      _docTypes = AddMultiSelectDropDownControl("DocTypes", CommonResources.TypeWord, new DocumentType(CommonHelpers.GetDocumentTypesByReportType(ReportTypesSE.BonusDocument)), false, !useParamValues);
      _docTypes.SelectedString = useParamValues ? dataView.DocType : string.Empty;

      AddLine();
      _showLinks = AddBooleanControl("ShowLinks", TradeResources.ActivateLinksForCodeColumn, !useParamValues);
      _showLinks.EditValue = useParamValues ? dataView.ShowLinks : false;
    }

    protected override void DialogValidation(DialogWindowValidationArgs args)
    {
      // The period checks run only when no single document is selected. ValidateWrongPeriod checks
      // the start/end pair, and then the actualness check on the end date sets args.isValid. Any
      // exception from these checks or from the base validation goes to the error handler and
      // leaves the dialog invalid.
      try
      {
        base.DialogValidation(args);
        if (_dataView.DocISN == Guid.Empty)
        {
          ValidationService.ValidateWrongPeriod(_startDate.EditValue, _endDate.EditValue, true);
          args.isValid = CheckPeriodForActualness(_endDate.EditValue!.Value);
        }
      }
      catch (Exception ex)
      {
        Settings.ErrorHandler(ex);
        args.isValid = false;
      }
    }

    public override void ApplyParams(bool useParamValues, bool isRefreshMode)
    {
      // Dates are written back only when the period was visible. The partner, contract, type and
      // link values are always copied back.
      if (_dataView.DocISN == Guid.Empty)
      {
        _dataView.StartDate = _startDate.EditValue!.Value;
        _dataView.EndDate = _endDate.EditValue!.Value;
      }
      _dataView.PartnerGroup = _partnerContractControl.PartnerGroup.Code;
      _dataView.PartnerCode = _partnerContractControl.PartnerCode.Code;
      _dataView.Contract = _partnerContractControl.Contract.Code;
      _dataView.DocType = _docTypes.SelectedString;
      _dataView.ShowLinks = _showLinks.IsChecked!.Value;
    }
  }
}
