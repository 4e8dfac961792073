/*
 * Runs a report of operations with partners. Its filter values live in named view parameters, and
 * the typed properties read and write them. A nested dialog is filled from those values or from
 * defaults, checks them, and writes them back through ApplyParams. ApplyParametersToDataProvider
 * then copies the filters into the data provider's parameters, and BeforeLoadData sets up the grid
 * columns for the chosen currency mode. A non-empty DocISN narrows the report to one document: the
 * date filters are hidden and not checked, and the caption shows AdditionalCaption instead of the
 * period.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Extensions;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Cache;
using DevExpress.Data;
using DevExpress.Xpf.LayoutControl;
using System;
using System.Collections.Generic;
using System.Windows;
using static QuataVik.SME.Trade.Client.Data.Reports.PartnersOperationsDataProvider;
using Resources = QuataVik.SME.Common.Resources;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.DataView
{
	[DataView(10052)]
	public class PartnersOperations : TradeDataView<DataRow, Param>
	{
		/// <summary>
		/// Filled once in the constructor with the view's own columns followed by the partner cache
		/// columns, and exposed through PotentiallyColumns.
		/// </summary>
		private List<ViewColumn> potentiallyColumns;

		public override string HelpId => "Purchases_Reports_PartnerReports_PartnersOperations";

		public override bool DialogSupported => true;

		public override bool AllowEdit => base.AllowOperation;

		public override bool AllowView => true;

		public override bool AllowDelete => base.AllowOperation;

		public override bool AllowCreateCopy => base.AllowOperation;

		public override bool AllowPreview => true;

		public override bool AllowDocumentHistory => true;

		public override List<ViewColumn> PotentiallyColumns => potentiallyColumns;

		/// <summary>
		/// Each property reads or writes the base.Parameters entry of the same name, so the key
		/// must match the one registered in the constructor; the dates are nullable because their
		/// registered default is null.
		/// </summary>
		public DateOnly? StartDate
		{
			get
			{
				return (DateOnly?)base.Parameters["StartDate"].Value;
			}
			set
			{
				base.Parameters["StartDate"].Value = value;
			}
		}

		public DateOnly? EndDate
		{
			get
			{
				return (DateOnly?)base.Parameters["EndDate"].Value;
			}
			set
			{
				base.Parameters["EndDate"].Value = value;
			}
		}

		public string PartnerGroup
		{
			get
			{
				return (string)base.Parameters["PartnerGroup"].Value;
			}
			set
			{
				base.Parameters["PartnerGroup"].Value = value;
			}
		}

		public string PartnerCode
		{
			get
			{
				return (string)base.Parameters["PartnerCode"].Value;
			}
			set
			{
				base.Parameters["PartnerCode"].Value = value;
			}
		}

		public string Contract
		{
			get
			{
				return (string)base.Parameters["Contract"].Value;
			}
			set
			{
				base.Parameters["Contract"].Value = value;
			}
		}

		public string CurrCode
		{
			get
			{
				return (string)base.Parameters["CurrCode"].Value;
			}
			set
			{
				base.Parameters["CurrCode"].Value = value;
			}
		}

		public string ReportCurrTypes
		{
			get
			{
				return (string)base.Parameters["ReportCurrTypes"].Value;
			}
			set
			{
				base.Parameters["ReportCurrTypes"].Value = value;
			}
		}

		public string DocType
		{
			get
			{
				return (string)base.Parameters["DocType"].Value;
			}
			set
			{
				base.Parameters["DocType"].Value = value;
			}
		}

		public string AdditionalCaption
		{
			get
			{
				return (string)base.Parameters["AdditionalCaption"].Value;
			}
			set
			{
				base.Parameters["AdditionalCaption"].Value = value;
			}
		}

		/// <summary>
		/// Defaults to Guid.Empty, which means the report is not tied to one document; a non-empty
		/// value changes the caption, the dialog layout, validation and ApplyParams.
		/// </summary>
		public Guid DocISN
		{
			get
			{
				return (Guid)base.Parameters["DocISN"].Value;
			}
			set
			{
				base.Parameters["DocISN"].Value = value;
			}
		}

		public bool ShowLinks
		{
			get
			{
				return (bool)base.Parameters["ShowLinks"].Value;
			}
			set
			{
				base.Parameters["ShowLinks"].Value = value;
			}
		}

		public override string Caption
		{
			get
			{
				// With no document the caption gets the period appended, e.g. "Caption - 01/03/24
				// - 31/03/24" through FormatDDMMYY; with a document it gets AdditionalCaption
				// instead.
				if (DocISN == Guid.Empty)
				{
					return base.Caption + " - " + StartDate.FormatDDMMYY() + " - " + EndDate.FormatDDMMYY();
				}
				return base.Caption + " - " + AdditionalCaption;
			}
		}

		/// <summary>
		/// The bare base caption without the period or document suffix, used as the dialog title;
		/// null becomes an empty string.
		/// </summary>
		private string InnerCaption => base.Caption ?? "";

		public override LoadIndication LoadingIndication => LoadIndication.Always;

		public PartnersOperations()
		{
			// The provider is assigned before FillColumnsFromDataProvider runs further down, so
			// columns are built from this provider.
			base.DataProvider = new PartnersOperationsDataProvider(TradeSettings.CreateTradeClient());
			AddParameter("StartDate", Resources.DatePeriodBegin, null, "dd/MM/yy");
			AddParameter("EndDate", Resources.DatePeriodEnd, null, "dd/MM/yy");
			AddParameter("DocISN", Resources.DocumentISN, Guid.Empty, "");
			AddParameter("PartnerGroup", Resources.Group, string.Empty, "");
			AddParameter("PartnerCode", Resources.Partner, string.Empty, "");
			AddParameter("Contract", Resources.Contract, string.Empty, "");
			AddParameter("CurrCode", Resources.Curr, string.Empty, "");
			// ReportCurrTypes starts at "1", which BeforeLoadData reads as hiding the
			// currency-amount columns.
			AddParameter("ReportCurrTypes", Resources.ReportCurr, "1", "");
			AddParameter("DocType", Resources.DocumentType, string.Empty, "");
			AddParameter("AdditionalCaption", Common.Resources.AdditionalCaption, string.Empty, "");
			// ShowLinks defaults to true here, while a fresh dialog starts it unchecked.
			AddParameter("ShowLinks", Common.Resources.ActivateLinksForCodeColumn, true, "");
			FillColumnsFromDataProvider();
			// Copies the columns present at this point, then appends the partner cache columns so
			// partner fields can also be chosen.
			potentiallyColumns = new List<ViewColumn>();
			potentiallyColumns.AddRange(base.Columns.ViewList);
			potentiallyColumns.AddRange(PartnerCache.GetDataViewColumns(Resources.Partner, "", ""));
		}

		protected override void SetColumnsProperties()
		{
			base.SetColumnsProperties();
			// All four amount columns are marked as system columns; whether each is shown is
			// decided per load in BeforeLoadData.
			base.Columns["SummIn"].IsSystem = true;
			base.Columns["CurrSummIn"].IsSystem = true;
			base.Columns["SummOut"].IsSystem = true;
			base.Columns["CurrSummOut"].IsSystem = true;
		}

		protected override void SetCacheRow(ExtendableRow row)
		{
			// Links each loaded row to its partner cache entry, looked up by the row's PartCode.
			DataRow dataRow = row as DataRow;
			dataRow.PartnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(dataRow.PartCode);
		}

		public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
		{
			return new DataViewDialog(this, useParamValues, isRefreshMode);
		}

		public override void BeforeLoadData(DataViewPanel dvp)
		{
			base.BeforeLoadData(dvp);
			// "1" hides the currency amounts, "2" hides the base amounts, and any other value
			// shows both; e.g. "2" gives showCurrSumm true and showSumm false.
			bool showCurrSumm = !(ReportCurrTypes == "1");
			dvp.Set_ColumnVisible("CurrSummIn", showCurrSumm);
			dvp.Set_ColumnVisible("CurrSummOut", showCurrSumm);
			bool showSumm = !(ReportCurrTypes == "2");
			dvp.Set_ColumnVisible("SummIn", showSumm);
			dvp.Set_ColumnVisible("SummOut", showSumm);
			dvp.Set_ColumnFooterSum("SummIn");
			dvp.Set_ColumnFooterSum("SummOut");
			// Currency-amount footers are totalled only when a currency code filter is set;
			// base-amount footers are always totalled.
			dvp.Set_ColumnFooterSum("CurrSummIn", !string.IsNullOrWhiteSpace(CurrCode));
			dvp.Set_ColumnFooterSum("CurrSummOut", !string.IsNullOrWhiteSpace(CurrCode));
			// Sorting by Date ascending is applied only when the panel has no sort yet, so a sort
			// the user chose is kept.
			if (!dvp.IsSorted)
			{
				dvp.Set_ColumnSortOrder("Date", ColumnSortOrder.Ascending);
			}
			// Adds the partner code and name column, with links active when ShowLinks is set.
			base.Columns.AddDirectoryLinkColumn(DirectoryTypeSE.Partner, "PartCode", "PartName", "", "", ShowLinks);
		}

		protected override void ApplyParametersToDataProvider()
		{
			// Copies every filter except AdditionalCaption and ShowLinks, which affect only the
			// caption and the grid display.
			base.ParametersProvider.StartDate = StartDate;
			base.ParametersProvider.EndDate = EndDate;
			base.ParametersProvider.DocISN = DocISN;
			base.ParametersProvider.PartnerGroup = PartnerGroup;
			base.ParametersProvider.PartnerCode = PartnerCode;
			base.ParametersProvider.Contract = Contract;
			base.ParametersProvider.CurrCode = CurrCode;
			base.ParametersProvider.ReportCurrTypes = ReportCurrTypes;
			base.ParametersProvider.DocType = DocType;
		}

		/// <summary>
		/// Parameter dialog for this view: the constructor builds and seeds the controls,
		/// DialogValidation checks them and ApplyParams writes them back to the view.
		/// </summary>
		private class DataViewDialog : TradeDataViewParametersDialogWindow
		{
			private readonly PartnersOperations _dataView;

			protected readonly DateEditControl _startDate;

			protected readonly DateEditControl _endDate;

			private readonly PartnerContractGroupControls _partnerContractControl;

			private readonly DropDownControl _repCurrType;

			private readonly MultiSelectDropDownControl _docTypes;

			private readonly CheckEditExt _showLinks;

			public DataViewDialog(PartnersOperations dataView, bool useParamValues, bool isRefreshMode)
				: base(dataView, null)
			{
				_dataView = dataView;
				base.Caption = dataView.InnerCaption;
				base.Name = dataView.Name;
				base.HelpId = dataView.HelpId;
				LayoutGroupExt layoutGroupExt = AddHorizontalLayoutGroup(null);
				// The store-values button, and later the column selection tab, are added only
				// outside refresh mode.
				if (!isRefreshMode)
				{
					AddStoreValuesButton(layoutGroupExt);
				}
				// The dates are required only for a fresh dialog; a fresh dialog starts them at
				// HostingEnvironment.DateBegin and DateEnd rather than the view's values.
				_startDate = AddDateControl(layoutGroupExt, "StartDate", CommonResources.DatePeriod, isRequired: !useParamValues, captionForStoreValue: CommonResources.DatePeriodBegin);
				_startDate.EditValue = (useParamValues ? dataView.StartDate : new DateOnly?(HostingEnvironment.DateBegin));
				_endDate = AddDateControl(layoutGroupExt, "EndDate", "", isRequired: !useParamValues, captionForStoreValue: CommonResources.DatePeriodEnd);
				_endDate.EditValue = (useParamValues ? dataView.EndDate : new DateOnly?(HostingEnvironment.DateEnd));
				AddSpecialDateButton(layoutGroupExt, _startDate, _endDate);
				DevExpress.Xpf.Core.DXTabControl tabControl = null;
				LayoutGroup group = null;
				// For a single document the date controls' parent containers are collapsed and
				// made optional, and no tab control is created, so the remaining controls get a
				// null group and tab control.
				if (dataView.DocISN != Guid.Empty)
				{
					_startDate.IsRequired = false;
					((FrameworkElement)(System.Windows.Controls.Control)((FrameworkElement)_startDate).Parent).Visibility = Visibility.Collapsed;
					_endDate.IsRequired = false;
					((FrameworkElement)(System.Windows.Controls.Control)((FrameworkElement)_endDate).Parent).Visibility = Visibility.Collapsed;
				}
				else
				{
					tabControl = AddTabControl(null);
					group = AddTabedGroup(tabControl, CommonResources.General);
				}
				LayoutGroup layoutGroup = AddVerticalLayoutGroup(group);
				_partnerContractControl = AddPartnerContractGroupControls();
				_partnerContractControl.ConstructDlgUI(layoutGroup, !useParamValues);
				// Partner, group, contract and currency are copied from the view only when seeding
				// from parameters; otherwise the controls keep their initial values.
				if (useParamValues)
				{
					_partnerContractControl.PartnerGroup.Code = dataView.PartnerGroup;
					_partnerContractControl.PartnerCode.Code = dataView.PartnerCode;
					_partnerContractControl.Contract.Code = dataView.Contract;
					_partnerContractControl.ContractCurrCode.Code = dataView.CurrCode;
				}
				AddLine(layoutGroup);
				_repCurrType = AddDropDownControl(layoutGroup, "ReportCurrTypes", CommonResources.ReportCurr, new SmartEnum(typeof(ReportCurrTypesSE)));
				// A fresh dialog starts at "1", the same default as the view parameter.
				_repCurrType.Code = (useParamValues ? dataView.ReportCurrTypes : "1");
				_docTypes = AddMultiSelectDropDownControl(layoutGroup, "DocType", CommonResources.DocumentType, new DocumentType(CommonHelpers.GetDocumentTypesByReportType(ReportTypesSE.PartnerDocument)), isRequired: !useParamValues);
				// A fresh dialog starts with no document types selected, and the control is then
				// required.
				_docTypes.SelectedString = (useParamValues ? dataView.DocType : string.Empty);
				AddLine(layoutGroup);
				_showLinks = AddBooleanControl(layoutGroup, "ShowLinks", Common.Resources.ActivateLinksForCodeColumn, !useParamValues);
				_showLinks.EditValue = (useParamValues ? dataView.ShowLinks : false);
				if (!isRefreshMode)
				{
					AddColumnsSelectionTab(tabControl, group, null);
				}
			}

			protected override void DialogValidation(DialogWindowValidationArgs args)
			{
				try
				{
					// Period checks run only when no document is set; for a single document
					// args.isValid is not changed here and base validation is skipped.
					if (_dataView.DocISN == Guid.Empty)
					{
						ValidationService.ValidateWrongPeriod(_startDate.EditValue, _endDate.EditValue);
						// The period-actualness result is written first, and base.DialogValidation
						// runs afterwards with the same args.
						args.isValid = CheckPeriodForActualness(_endDate.EditValue.Value);
						base.DialogValidation(args);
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
				// Dates are written back only when no document is set, so the hidden date controls
				// never overwrite the view's period.
				if (_dataView.DocISN == Guid.Empty)
				{
					_dataView.StartDate = _startDate.EditValue.Value;
					_dataView.EndDate = _endDate.EditValue.Value;
				}
				_dataView.PartnerGroup = _partnerContractControl.PartnerGroup.Code;
				_dataView.PartnerCode = _partnerContractControl.PartnerCode.Code;
				_dataView.Contract = _partnerContractControl.Contract.Code;
				_dataView.CurrCode = _partnerContractControl.ContractCurrCode.Code;
				_dataView.ReportCurrTypes = _repCurrType.Code;
				_dataView.DocType = _docTypes.SelectedString;
				// Every other filter is always written back, including empty codes, which replace
				// earlier values.
				_dataView.ShowLinks = _showLinks.IsChecked.Value;
			}
		}
	}
}
