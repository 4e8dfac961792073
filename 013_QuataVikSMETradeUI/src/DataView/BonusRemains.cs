/*
 * Shows bonus remainders per partner, optionally split by contract, as of one date, filtered by
 * partner group, partner and contract. Parameters are registered by name in the constructor and
 * read through typed properties. The nested dialog fills, validates and writes them back, and
 * ApplyParametersToDataProvider passes all of them except ShowLinks to the provider.
 * DetailsByContracts and ShowPartnerData also decide which columns are visible and how rows are
 * sorted. From the selected or focused rows the view can open a bonus T-account viewer or start a
 * bonus group correction document, each offered only when the user's permissions allow it.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.ReportViewers.Partner;
using DevExpress.Data;
using DevExpress.Xpf.LayoutControl;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using Resources = QuataVik.SME.Trade.Common.Resources;
using CommonResources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

#nullable enable

namespace QuataVik.SME.Trade.UI.DataView;

[DataView(DataProviderTypeSE.BonusRemainsConst)]
public class BonusRemains : TradeDataView<BonusRemainsDataProvider.DataRow, BonusRemainsDataProvider.Param>
{
  public BonusRemains()
    : base()
  {
    DataProvider = new BonusRemainsDataProvider(TradeSettings.CreateTradeClient());
    // Here Date defaults to the host's current date and ShowLinks to true. Each key must match the
    // one used by the property of the same name.
    AddParameter("Date", CommonResources.DateWord, QuataVik.SME.Core.UI.Settings.HostingEnvironment.CurrentDate, "dd/MM/yy");
    AddParameter("PartnerGroup", CommonResources.Group, string.Empty);
    AddParameter("PartnerCode", CommonResources.Code, string.Empty);
    AddParameter("Contract", CommonResources.Contract, string.Empty);
    AddParameter("DetailsByContracts", Resources.ShowNCCSummaWithVAT, false);
    AddParameter("ShowPartnerData", Resources.ShowPartnerData, false);
    AddParameter("ShowLinks", Resources.ActivateLinksForCodeColumn, true);
    FillColumnsFromDataProvider();
  }

  public override string HelpId
    => "Purchases_Reports_BonusReports_Remains";

  public override bool DialogSupported => true;

  /// <summary>
  /// The caption always ends with the remainder date, formatted as day/month/two-digit year.
  /// </summary>
  public override string Caption
    => $"{base.Caption} - {Date.FormatDDMMYY()}";

  /// <summary>
  /// This is the base caption without the date suffix, with null turned into an empty string. The
  /// dialog uses it as its title.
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
  /// This names the context function that InitContextFunctions registers only when the user may
  /// view the bonus T-account provider.
  /// </summary>
  public override string GetDefaultFunction() => "OpenBonusTAccount";

  public override void InitContextFunctions()
  {
    base.InitContextFunctions();

    // Permissions are checked each time the functions are initialised, so a function the user may
    // not use is not added to the panel.
    if (Settings.UserAccessService.GetProviderPermission((short) DataProviderTypeSE.BonusTAccount).AllowView)
      HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "OpenBonusTAccount", Resources.BonusTAccount, OpenBonusTAccount);

    // The correction is offered only when contract detail is on. Each document line copies the
    // row's ContractCode, and the contract columns are hidden otherwise.
    if (Settings.UserAccessService.GetDocumentPermission((short)DocumentTypeSE.BonusGroupCorrect).AllowAdd && DetailsByContracts)
      HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "CreateBonusGroupCorrect", Resources.BonusGroupCorrect, CreateBonusGroupCorrect);
  }

  /// <summary>
  /// Builds one AccRestRow per selected or focused row, passing the contract code as AccCode. It
  /// then opens the T-account viewer over the host's default period, not the report Date.
  /// </summary>
  private void OpenBonusTAccount()
  {
    List<Data.Reports.AccRestRow> accRestRowList = [];
    foreach (BonusRemainsDataProvider.DataRow selectedOrFocusedRow in HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<BonusRemainsDataProvider.DataRow>())
    {
      Data.Reports.AccRestRow accRestRow = new()
      {
        PartID = selectedOrFocusedRow.PartID,
        AccCode = selectedOrFocusedRow.ContractCode,
        PartnerCode = selectedOrFocusedRow.PartCode
      };
      accRestRowList.Add(accRestRow);
    }
    new BonusTAccountReportViewer(accRestRowList)
    {
      DateBegin = HostingEnvironment.DateBegin,
      DateEnd = HostingEnvironment.DateEnd
    }.Show(true);
  }

  /// <summary>
  /// Creates a bonus group correction dated with the host's current date, adds one line per
  /// selected or focused row, and shows it in a document window. Nothing here saves the document.
  /// </summary>
  private void CreateBonusGroupCorrect()
  {
    var document = Settings.DocumentService.Create<BonusGroupCorrect>((short) DocumentTypeSE.BonusGroupCorrect);
    document.DocDate = HostingEnvironment.CurrentDate;
    foreach (BonusRemainsDataProvider.DataRow selectedOrFocusedRow in HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<BonusRemainsDataProvider.DataRow>())
    {
      // Both amounts take the negated RemNCC: a row with a remainder of 150 gives a line with
      // Summa and SummaNCC of -150.
      document.PartRemList.Add(new()
      {
        Contract = selectedOrFocusedRow.ContractCode,
        PartCode = selectedOrFocusedRow.PartCode,
        PartName = selectedOrFocusedRow.PartName,
        PartID = selectedOrFocusedRow.PartID,
        Summa = -selectedOrFocusedRow.RemNCC,
        SummaNCC = -selectedOrFocusedRow.RemNCC
      });
    }

    Settings.DocumentService.CreateWindow(document).Show();
  }
  public override void BeforeLoadData(DataViewPanel dvp)
  {
    base.BeforeLoadData(dvp);
    // Contract columns follow DetailsByContracts, and the tax code, address and phone columns
    // follow ShowPartnerData. Both are re-applied on every load.
    dvp.Set_ColumnVisible("ContractCode", DetailsByContracts);
    dvp.Set_ColumnVisible("ContractName", DetailsByContracts);
    dvp.Set_ColumnVisible("ContractDate", DetailsByContracts);
    dvp.Set_ColumnVisible("TaxCode", ShowPartnerData);
    dvp.Set_ColumnVisible("Address", ShowPartnerData);
    dvp.Set_ColumnVisible("Phone", ShowPartnerData);
    // The default sort applies only when the user has not sorted. Rows are sorted by PartCode,
    // then by ContractCode when they are split by contract, so each partner's contracts stay
    // together.
    if (!dvp.IsSorted)
    {
      dvp.Set_ColumnSortOrder("PartCode", ColumnSortOrder.Ascending);
      if (DetailsByContracts)
        dvp.Set_ColumnSortOrder("ContractCode", ColumnSortOrder.Ascending);
    }
    // The partner link column is rebuilt on each load with the current ShowLinks value.
    Columns.AddDirectoryLinkColumn((short) DirectoryTypeSE.Partner, "PartCode", "PartName", "", "", ShowLinks);
  }

  /// <summary>
  /// ShowLinks is not sent to the provider; it only affects the link column.
  /// </summary>
  protected override void ApplyParametersToDataProvider()
  {
    ParametersProvider.Date = Date;
    ParametersProvider.PartnerGroup = PartnerGroup;
    ParametersProvider.PartnerCode = PartnerCode;
    ParametersProvider.Contract = Contract;
    ParametersProvider.DetailsByContracts = DetailsByContracts;
    ParametersProvider.ShowPartnerData = ShowPartnerData;
  }

  /// <summary>
  /// The constructor gives a default date, and ApplyParams always writes one, so the non-nullable
  /// cast has a value to read.
  /// </summary>
  public DateOnly Date
  {
    get => (DateOnly) Parameters["Date"].Value;
    set => Parameters["Date"].Value = value;
  }

  public string PartnerCode
  {
    get => (string) Parameters["PartnerCode"].Value;
    set => Parameters["PartnerCode"].Value = value;
  }

  public string PartnerGroup
  {
    get => (string) Parameters["PartnerGroup"].Value;
    set => Parameters["PartnerGroup"].Value = value;
  }

  public string Contract
  {
    get => (string) Parameters["Contract"].Value;
    set => Parameters["Contract"].Value = value;
  }

  public bool DetailsByContracts
  {
    get => (bool) Parameters["DetailsByContracts"].Value;
    set => Parameters["DetailsByContracts"].Value = value;
  }

  public bool ShowPartnerData
  {
    get => (bool) Parameters["ShowPartnerData"].Value;
    set => Parameters["ShowPartnerData"].Value = value;
  }

  public bool ShowLinks
  {
    get => (bool) Parameters["ShowLinks"].Value;
    set => Parameters["ShowLinks"].Value = value;
  }

  private class DataViewDialog : TradeDataViewParametersDialogWindow
  {
    /// <summary>
    /// This is the view being edited; ApplyParams writes every control value back into it.
    /// </summary>
    private readonly BonusRemains _dataView;
    private readonly DateEditControl _remDate;
    private readonly PartnerContractGroupControls _partnerContractControl;
    private readonly CheckEditExt _detailsByContracts;
    private readonly CheckEditExt _showPartnerData;
    private readonly CheckEditExt _showLinks;

    public DataViewDialog(BonusRemains dataView, bool useParamValues, bool isRefreshMode)
      : base(dataView)
    {
      _dataView = dataView;
      
      Caption = dataView.InnerCaption;
      Name = dataView.Name;
      HelpId = dataView.HelpId;

      LayoutGroupExt layoutGroup1 = AddHorizontalLayoutGroup();
      // The store-values button is left out in refresh mode.
      if (!isRefreshMode)
        AddStoreValuesButton(layoutGroup1);

      _remDate = AddDateControl(layoutGroup1, "Date", CommonResources.DateWord, false, true, !useParamValues);
      // With useParamValues the controls mirror the view. Otherwise the date is the current date
      // and both detail options start unchecked.
      _remDate.EditValue = useParamValues ? dataView.Date : QuataVik.SME.Core.UI.Settings.HostingEnvironment.CurrentDate;
      AddSpecialDateButton(layoutGroup1, _remDate);

      LayoutGroupExt layoutGroup2 = AddVerticalLayoutGroup();
      _partnerContractControl = AddPartnerContractGroupControls();
      _partnerContractControl.ConstructDlgUI(layoutGroup2, !useParamValues);
      if (useParamValues)
      {
        _partnerContractControl.PartnerGroup.Code = dataView.PartnerGroup;
        _partnerContractControl.PartnerCode.Code = dataView.PartnerCode;
        _partnerContractControl.Contract.Code = dataView.Contract;
      }

      AddLine(layoutGroup2);
      _detailsByContracts = AddBooleanControl(layoutGroup2, "DetailsByContracts", TradeResources.DetailByContrac);
      _detailsByContracts.IsChecked = useParamValues ? dataView.DetailsByContracts : false;
      _showPartnerData = AddBooleanControl(layoutGroup2, "ShowPartnerData", TradeResources.ShowPartnerData);
      _showPartnerData.IsChecked = useParamValues ? dataView.ShowPartnerData : false;

      AddLine();
      _showLinks = AddBooleanControl("ShowLinks", TradeResources.ActivateLinksForCodeColumn, !useParamValues);
      // A dialog opened without parameter values starts with the link box unchecked, although the
      // parameter's own default is true.
      _showLinks.EditValue = useParamValues ? dataView.ShowLinks : false;
    }

    protected override void DialogValidation(DialogWindowValidationArgs args)
    {
      try
      {
        // The actualness check of the date sets args.isValid first, and the base validation runs
        // afterwards with that value already set. Any exception goes to the error handler and
        // leaves the dialog invalid.
        args.isValid = CheckPeriodForActualness(_remDate.EditValue!.Value);
        base.DialogValidation(args);
      }
      catch (Exception ex)
      {
        Settings.ErrorHandler(ex);
        args.isValid = false;
      }
    }

    public override void ApplyParams(bool useParamValues, bool isRefreshMode)
    {
      // The date is always written back because this view has no single-document mode; every other
      // control value is copied back as well.
      _dataView.Date = _remDate.EditValue!.Value;
      _dataView.PartnerGroup = _partnerContractControl.PartnerGroup.Code;
      _dataView.PartnerCode = _partnerContractControl.PartnerCode.Code;
      _dataView.Contract = _partnerContractControl.Contract.Code;
      _dataView.DetailsByContracts = _detailsByContracts.IsChecked!.Value;
      _dataView.ShowPartnerData = _showPartnerData.IsChecked!.Value;
      _dataView.ShowLinks = _showLinks.IsChecked!.Value;
    }
  }
}
