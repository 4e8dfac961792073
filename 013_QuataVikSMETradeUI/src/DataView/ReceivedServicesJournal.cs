/*
 * Shows a journal of received services and goods receipts in a grid, filtered by period, document
 * type, partner, item and document state. The constructor registers six named parameters with
 * defaults. The filter dialog copies its controls into those parameters through the typed
 * properties. ApplyParametersToDataProvider then checks storage access and copies the values into
 * the data provider. BeforeLoadData shows or hides columns by the chosen document type, so the
 * grid layout follows the current filter, and the dialog's item picker switches between a services
 * list and a goods list the same way.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Common;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common.SmartEnums;
using System.Collections.Generic;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Common.Models.SmartEnums;
using QuataVik.SME.Trade.Common.Parameters;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.DataView;

[DataView(10058)]
public class ReceivedServicesJournal : TradeDataView<ReceivedServicesJournalDataProvider.DataRow, ReceivedServicesJournalDataProvider.Param> {
	/// <summary>
	/// Set only in the constructor, so a later change to the setting does not reach an existing
	/// view.
	/// </summary>
	private bool ParamAllowDiscountInPurchase;

	public ReceivedServicesJournal() {
		DataProvider =
			new ReceivedServicesJournalDataProvider(TradeSettings.CreateTradeClient());

		ParamAllowDiscountInPurchase = Settings.ParametersService.AllowDiscountInPurchase();

		// Each name registered here is the key the typed properties below read and write, so
		// renaming a parameter means renaming it in both places. Dates default to the hosting
		// environment period and the text filters to empty.
		AddParameter("StartDate", Resources.DatePeriodBegin,
			(object)Settings.HostingEnvironment.DateBegin, "dd/MM/yyyy");
		AddParameter("EndDate", Resources.DatePeriodEnd,
			(object)Settings.HostingEnvironment.DateEnd, "dd/MM/yyyy");
		AddParameter("DocType", Resources.DocumentType,
			(object)string.Empty);
		AddParameter("PartnerCode", Resources.Partner,
			(object)string.Empty);
		AddParameter("ItemCode", Resources.Service, (object)string.Empty);
		AddParameter("DocState", Resources.State,
			(object)string.Empty);

		FillColumnsFromDataProvider();
	}

	public override void BeforeLoadData(DataViewPanel dvp) {
		base.BeforeLoadData(dvp);

		// Document types are compared as two-digit strings: 20 gives "20" and 7 gives "07", so a
		// DocType of "7" would match neither. Service documents also count as goods here, so
		// isGoods is true for both codes.
		var isService = DocType == ((short)20).ToString().PadLeft(2, '0');
		var isGoods = isService ||
		              DocType == ((short)7).ToString().PadLeft(2, '0');

		// ISN, DocState, DocType and VATType are hidden whatever the document type.
		dvp.Set_ColumnVisible("ISN", false);
		dvp.Set_ColumnVisible("Storage", isGoods);
		dvp.Set_ColumnVisible("StorageCaption", isGoods);
		// When discounts in purchases are off, the discount columns are left untouched here rather
		// than hidden.
		if (ParamAllowDiscountInPurchase) {
			dvp.Set_ColumnVisible("Discount", isGoods);
			dvp.Set_ColumnVisible("DiscountPrice", isGoods);
		}

		// Markup and sale price columns show only for the service type code.
		dvp.Set_ColumnVisible("ExtraPercent", isService);
		dvp.Set_ColumnVisible("SalePrice", isService);
		dvp.Set_ColumnVisible("SaleSumma", isService);
		dvp.Set_ColumnVisible("UseLife", isGoods);
		dvp.Set_ColumnVisible("Country", isGoods);
		dvp.Set_ColumnVisible("Producer", isGoods);
		dvp.Set_ColumnVisible("Property1", isGoods);
		dvp.Set_ColumnVisible("Property2", isGoods);
		dvp.Set_ColumnVisible("DocState", false);
		dvp.Set_ColumnVisible("DocType", false);
		dvp.Set_ColumnVisible("VATType", false);

		// Rows sort by date, then by number within a date.
		dvp.Set_ColumnSortOrder("DocDate", DevExpress.Data.ColumnSortOrder.Ascending);
		dvp.Set_ColumnSortOrder("DocNum", DevExpress.Data.ColumnSortOrder.Ascending);

		dvp.Set_ColumnFooterSum("Quantity", true);
		dvp.Set_ColumnFooterSum("Summ", true);
	}

	public override string HelpId => "Purchases_Reports_ReceivedServicesJournal";

	public override bool DialogSupported => true;

	/// <summary>
	/// Editing and deleting follow AllowOperation, while viewing, preview and history are always
	/// allowed.
	/// </summary>
	public override bool AllowEdit => AllowOperation;

	public override bool AllowView => true;

	public override bool AllowDelete => AllowOperation;

	public override bool AllowPreview => true;

	public override bool AllowDocumentHistory => true;

	public override LoadIndication LoadingIndication => LoadIndication.AlwaysInside;

	public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode) {
		return new DataViewDialog(this, useParamValues, isRefreshMode);
	}

	protected override void ApplyParametersToDataProvider() {
		// Any type other than received service needs at least one available storage for the user;
		// otherwise loading stops with an error naming the user.
		if (Convert.ToInt16(DocType) != DocumentTypeSE.ReceivedService.Value &&
		    !TradeSettings.CreateTradeClient().CommonServices.ExistsAvailableStorage()) {
			throw new ASException(Resources.AccessToStoragesDenied, Settings.LoginService.UserName);
		}

		ParametersProvider.StartDate = StartDate.Value;
		ParametersProvider.EndDate = EndDate.Value;
		// The round trip through Int16 drops leading zeros, so a dialog code of "07" reaches the
		// provider as "7".
		ParametersProvider.DocType = Convert.ToInt16(DocType).ToString();
		ParametersProvider.PartnerCode = PartnerCode;
		ParametersProvider.ItemCode = ItemCode;
		ParametersProvider.DocState = DocState;
	}

	/// <summary>
	/// The typed properties are thin wrappers over the parameters registered in the constructor;
	/// the date getters unbox the stored value to DateOnly.
	/// </summary>
	public DateOnly? StartDate {
		get { return (DateOnly)Parameters["StartDate"].Value; }
		set { Parameters["StartDate"].Value = value; }
	}

	public DateOnly? EndDate {
		get { return (DateOnly)Parameters["EndDate"].Value; }
		set { Parameters["EndDate"].Value = value; }
	}

	public string DocType {
		get { return (string?)Parameters["DocType"].Value; }
		set { Parameters["DocType"].Value = value; }
	}

	public string PartnerCode {
		get { return (string?)Parameters["PartnerCode"].Value; }
		set { Parameters["PartnerCode"].Value = value; }
	}

	public string ItemCode {
		get { return (string?)Parameters["ItemCode"].Value; }
		set { Parameters["ItemCode"].Value = value; }
	}

	public string DocState {
		get { return (string?)Parameters["DocState"].Value; }
		set { Parameters["DocState"].Value = value; }
	}

	#region Диалоговое окно фильтра документов

	/// <summary>
	/// Filter dialog for the journal; its controls start from the view's current values or from
	/// defaults, and ApplyParams writes them back.
	/// </summary>
	private class DataViewDialog : DataViewParametersDialogWindow {
		private readonly ReceivedServicesJournal _dataView;

		private DateEditControl _startDate;
		private DateEditControl _endDate;
		private DropDownControl _docType;
		private DropDownControl _partnerCode;
		private DropDownControl _itemCode;
		private DropDownControl _docState;
		/// <summary>
		/// The document types offered in the type dropdown; the item picker also uses this list to
		/// reject any other type.
		/// </summary>
		private List<short> _docTypes;

		public DataViewDialog(ReceivedServicesJournal dataView, bool useParamValues,
			bool isRefreshMode) : base(dataView) {
			_dataView = dataView;
			Caption = _dataView.Caption;

			var dialogLayout = AddHorizontalLayoutGroup();
			// The button for storing values is added only outside refresh mode.
			if (!isRefreshMode) { AddStoreValuesButton(dialogLayout); }

			_startDate = AddDateControl(dialogLayout, "StartDate", CommonResources.OperationDatePeriod, false, true, !useParamValues);
			_startDate.EditValue = useParamValues ? dataView.StartDate : Settings.HostingEnvironment.DateBegin;
			_endDate = AddDateControl(dialogLayout, "EndDate", string.Empty, false, true, !useParamValues);
			_endDate.EditValue = useParamValues ? dataView.EndDate : Settings.HostingEnvironment.DateEnd;
			AddSpecialDateButton(dialogLayout, _startDate, _endDate);

			// Only these three types can be chosen; received service is the default when the
			// dialog does not start from current values.
			_docTypes = [DocumentTypeSE.MTIncome.Value, DocumentTypeSE.MTIncomeRetail.Value, DocumentTypeSE.ReceivedService.Value];
			_docType = AddDropDownControl("DocType", CommonResources.DocumentType, new Core.UI.DropDowns.DocumentType(_docTypes, CaptionMember.FullCaption), true, !useParamValues, false, true);
			_docType.Code = useParamValues ? dataView.DocType : DocumentTypeSE.ReceivedService.Value.ToString();
			_partnerCode = AddDropDownControl("PartnerCode", CommonResources.Partner, new DropDown.PartnersFilter(DropDown.PartnersFilter.ShowPartnersModeType.CodeCaption), false, false, !useParamValues, true);
			_partnerCode.Code = useParamValues ? dataView.PartnerCode : string.Empty;
			_itemCode = AddDropDownControl("ItemCode", Common.Resources.MaterialOrService, new DropDown.GoodsFilter(true), false, false, !useParamValues, true);
			_itemCode.Code = useParamValues ? dataView.ItemCode : string.Empty;
			// The item dropdown opens a custom browser whose list depends on the selected document
			// type, instead of the goods filter given above.
			_itemCode.ClickDropDown += new SafeEventHandler<DropDownControlEventArgs>((s, e) => ItemCode_ClickDropDown(s, e)).Handler;
			_docState = AddDropDownControl("DocState", CommonResources.State, new DropDown.DocumentState(), false, false, !useParamValues, true);
			// Without current values the state filter starts at draft or processed.
			_docState.Code = useParamValues ? dataView.DocState : DocumentStateSE.DraftOrProcessed.ValueUI;
		}

		/// <summary>
		/// Copies every control straight into the view; both arguments are ignored.
		/// </summary>
		public override void ApplyParams(bool useParamValues, bool isRefreshMode) {
			_dataView.StartDate = _startDate.EditValue;
			_dataView.EndDate = _endDate.EditValue;
			_dataView.DocType = _docType.Code;
			_dataView.PartnerCode = _partnerCode.Code;
			_dataView.ItemCode = _itemCode.Code;
			_dataView.DocState = _docState.Code;
		}
		/// <summary>
		/// Any exception from the base checks or the period check is reported through the error
		/// handler and marks the dialog invalid instead of propagating.
		/// </summary>
		protected override void DialogValidation(DialogWindowValidationArgs args) {
			try {
				base.DialogValidation(args);

				//MT.Проверка корректности окончаний периода
				ValidationService.ValidateWrongPeriod(_startDate.EditValue, _endDate.EditValue, true);
			}
			catch (Exception e) {
				Settings.ErrorHandler(e, true);
				args.isValid = false;
			}
		}

		private void ItemCode_ClickDropDown(object sender, DropDownControlEventArgs e) {
			// An empty type code becomes 0, which is not in the allowed list, so the user is asked
			// to choose a document type first.
			var docType = (short)0;
			if (!string.IsNullOrWhiteSpace(_docType.Code)) {
				docType = short.Parse(_docType.Code);
			}

			if (!_docTypes.Contains(docType)) {
				// The default dropdown is cancelled before the error is thrown.
				e.Cancel = true;
				throw new ASException(Common.Resources.ChooseDocType);
			}

			// Received service documents list services; the other two types list goods.
			var isServicesRow = docType == DocumentTypeSE.ReceivedService.Value;
			var dropDown = new DropDown.GoodsFilter(false, isServicesRow ? ItemTypesSE.Services : ItemTypesSE.Goods);
			// The browser opens at the dropdown's position with the current code as its lookup
			// value.
			var browser = new ModalBrowser(dropDown)
				{ LookUpValue = _itemCode.Code, Owner = e.Owner, Left = e.Left, Top = e.Top };
			// The code changes only when the browser is confirmed.
			if (browser.Show()) {
				_itemCode.Code = dropDown.ValueMember(browser.SelectedRowIndex);
			}

			// Cancelling keeps the control's own dropdown from opening after the custom browser
			// closes.
			e.Cancel = true;
		}
	}
	#endregion
}
