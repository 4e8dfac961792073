/*
 * Lists bonus cards from BonusCardsDataProvider, filtered by one card-number parameter. The value
 * lives in the Parameters collection under the "CardNumber" key, and the CardNumber property reads
 * and writes it there. The dialog edits it through ApplyParams, and ApplyParametersToDataProvider
 * passes it on to the provider. A context function opens the transactions journal for the focused
 * card.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.UI.DataViewDataProvider;
using DevExpress.Xpf.LayoutControl;
using static QuataVik.SME.Trade.UI.DataViewDataProvider.BonusCardsDataProvider;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.DataView.Directories;

[DataView(10120)]
public class BonusCardsDataView : TradeDataView<DataRow, Param>
{
	#region Constructors

	public BonusCardsDataView()
	{
		DataProvider = new BonusCardsDataProvider();

		// Registers the parameter with an empty-string default; the CardNumber property looks it
		// up by this same key and casts its value to string.
		AddParameter("CardNumber", TradeResources.PartnerCard, string.Empty);
		// Runs after DataProvider is assigned, because the columns are read from that provider.
		FillColumnsFromDataProvider();
	}

	#endregion

	public override string HelpId => "b2b_quatavik_am_DiscountServer_BonusCards";

	public override bool DialogSupported => true;

	/// <summary>
	/// Adds nothing when there is no current panel, when the focused row is not a DataRow, or when
	/// the user may not view the DiscountServerBonusTransactions provider.
	/// </summary>
	public override void InitContextFunctions()
	{
		var dvp = HostingEnvironment.CurrentViewPanel;
		var row = dvp?.FocusedRow() as DataRow;
		if (dvp == null || row == null) return;
		if (!UserAccessService
			    .GetProviderPermission((short)DataProviderTypeSE.DiscountServerBonusTransactions)
			    .AllowView) return;

		dvp.AddContextFunction("ContextFunctions", "ShowTransactionsJournal", TradeResources.OperationsJournal,
			ShowTransactionsJournal, "cloud_16.svg");
	}

	/// <summary>
	/// Reads the focused row again at click time and opens a BonusTransactionsDataView preset to
	/// that row's card number.
	/// </summary>
	private void ShowTransactionsJournal() =>
		new BonusTransactionsDataView
			{
				CardNumber =
					((DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow())
					.
					CardNumber
			}
			.Show(true, false, null, false);

	#region Parameters dialog

	public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
	{
		return new DataViewDialog(this, useParamValues, isRefreshMode);
	}

	/// <summary>
	/// Passes the card number chosen in the dialog to the provider's parameter object before data
	/// is loaded.
	/// </summary>
	protected override void ApplyParametersToDataProvider()
	{
		ParametersProvider.CardNumber = CardNumber;
	}

	public string CardNumber
	{
		get => (string)Parameters["CardNumber"].Value;
		set => Parameters["CardNumber"].Value = value;
	}

	public class DataViewDialog : DataViewParametersDialogWindow
	{
		private readonly BonusCardsDataView _dataView;
		private readonly TextEditExt _cardNumber;

		public DataViewDialog(BonusCardsDataView dataView, bool useParamValues, bool isRefreshMode)
			: base(dataView, null)
		{
			_dataView = dataView;
			Caption = _dataView.Caption;
			Name = _dataView.Name;
			HelpId = dataView.HelpId;


			#region ЖЛ

			// The store-values button appears only when the dialog is not in refresh mode.
			var Row1 = AddHorizontalLayoutGroup();
			if (!isRefreshMode) AddStoreValuesButton(Row1);
			_cardNumber = AddStringControl(Row1, "CardNumber", TradeResources.DiscountCardCode, 255);
			// Prefills the text box from the view's current parameter, or leaves it empty for a
			// fresh query; input is limited to 255 characters.
			_cardNumber.Text = useParamValues ? _dataView.CardNumber : string.Empty;

			#endregion
		}


		public override void ApplyParams(bool useParamValues, bool isRefreshMode)
		{
			// Copies the typed text back whatever the two flags are, so a cleared box becomes an
			// empty card filter.
			_dataView.CardNumber = _cardNumber.Text;
		}
	}
	#endregion
}
