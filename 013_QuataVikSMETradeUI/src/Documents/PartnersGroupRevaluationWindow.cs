/*
 * Edits a partners group revaluation document: header fields (date, number, comment, owner) plus a
 * grid of rows, each holding a partner, contract, currency and amount. LoadDataToControls copies
 * the document's rows into a local ObservableCollection bound to the grid, and FillDocument copies
 * them back and takes the document currency from the first row. The grid and view event handlers
 * keep each row consistent: picking a partner fills its id, name, default contract and currency,
 * and picking a contract fills the currency. The column-level contract dropdown is rebuilt for the
 * relevant partner on focus and edit changes. Ribbon and toolbar buttons open a documents journal
 * and a partner operations journal with parameters taken from the document, so AddItemsToRibbon
 * must create them before any code sets their parameters.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Core.UI.SmartEnums;
using QuataVik.SME.Trade.Client.Models;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Documents;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using CommunityToolkit.Mvvm.ComponentModel;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using DevExpress.XtraEditors.DXErrorProvider;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace QuataVik.SME.Trade.UI.Documents
{
	[DocumentWindow(25)]
	public partial class PartnersGroupRevaluationWindow : TradeDocumentWindow<PartnersGroupRevaluation>
	{
		/// <summary>
		/// Grid hosting the revaluation rows; its ItemsSource is pointed at _partRevalList on every
		/// load.
		/// </summary>
		private DocumentGridControl _partRevalGrid;
		private TableView _partRevalTableView;
		/// <summary>
		/// Working copy of the document's rows: grid edits land here and reach PO only when
		/// FillDocument copies them back.
		/// </summary>
		private ObservableCollection<RevaluationSpecificationRow> _partRevalList;

		#region կուսակցույթունների կառուցվածքի սյուների հղումները

		/// <summary>
		/// Column references are kept so the event handlers can compare e.Column against them and
		/// tell which cell was changed or clicked.
		/// </summary>
		private DocumentGridColumn _partCodeCol;
		private DocumentGridColumn _partNameCol;
		private DocumentGridColumn _contractCol;
		private DocumentGridColumn _currCodeCol;
		private DocumentGridColumn _summaCol;

		#endregion

		private ComboBoxEditExt _comment;
		private DropDownControl _owner;

		/// <summary>
		/// Unlike the other controls, these buttons are created in AddItemsToRibbon, not
		/// ConstructUI.
		/// </summary>
		private ReportBarButtonItem _barButtonJumpTo;
		private ReportBarButtonItem _barButtonPartnerOperationJournal;

		/// <summary>
		/// Created at field initialisation so they already exist when AddItemsToRibbon passes them
		/// by ref to AddInBarSubItem.
		/// </summary>
		private BarSubItem _barSubItemActions = new BarSubItem();
		private BarSubItem _barSubItemJournals = new BarSubItem();

		#region Construct UI

		/// <summary>
		/// Default and minimum window size overrides.
		/// </summary>
		protected override double WidthValue => 800;
		protected override double HeightValue => 500;
		protected override double MinWidthValue => 500;
		protected override double MinHeightValue => 320;

		/// <summary>
		/// No controls are created in either constructor; they are all built in ConstructUI.
		/// </summary>
		public PartnersGroupRevaluationWindow()
		{
		}

		public PartnersGroupRevaluationWindow(PartnersGroupRevaluation doc) : base(doc)
		{
		}

		protected override void ConstructUI()
		{
			base.ConstructUI();

			//կուսակցույթունների կառուցվածքի փաստաթղթի ընդհանուր տաբը
			DXTabControl mainTabControl = AddTabControl();
			LayoutGroup tabGeneral = AddTabbedGroup(mainTabControl, QuataVik.SME.Common.Resources.General);

			LayoutGroup basicGroup = AddLayoutGroup(tabGeneral);
			// _date and _docNum are inherited fields assigned here, which is why they have no
			// declaration in this class.
			_date = AddDateControl(basicGroup, Definition.Fields["DocDate"]);
			_date.Margin = new Thickness(0, 0, 10, 0);
			_docNum = AddButtonEditControl(basicGroup, Definition.Fields["DocNum"]);
			// Every handler in this class is wrapped in SafeDocumentEventHandler bound to this
			// window rather than attached directly.
			_docNum.MagicClick += new SafeDocumentEventHandler<MagicClickEventArgs>(DocNum_MagicClick, this).Handler;
			_docNum.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(DocNum_EditValueChanged, this).Handler;
			_docNum.AllowMagicButton = true;
			_docNum.MagicToolTip = QuataVik.SME.Common.Resources.DocNextNumbers;


			// The comment box offers the captions of the standard comments held in the trade
			// cache.
			_comment = AddComboBoxControl(tabGeneral, Definition.Fields["Comment"], TradeSettings.TradeCacheService.StandardComments.GetCaptionsList());

			_owner = AddDropDownControl(tabGeneral, Definition.Fields["Owner"], new UsersFilter());
			_owner.CodeWidth = 12;
			_owner.ShowComment = false;
			// Shrinks the owner code box to its own minimum width.
			_owner.InnerCodeEdit.Width = _owner.InnerCodeEdit.MinWidth;

			// For a non-admin user, when the parameters deny access to other owners' documents,
			// the owner field is hidden; OnNew still fills it with the current user.
			if (!Settings.LoginService.IsAdmin && ParametersExtensions.DenyAccessToOtherOwnerDocs(Settings.ParametersService))
			{
				((LayoutItemWithRequired)_owner.Parent).Visibility = Visibility.Collapsed;
			}

			// The grid raises AddingRow and DuplicatingRow so this window can create the row
			// objects in _partRevalList itself.
			_partRevalGrid = AddGrid(tabGeneral, Definition.Grids["RevaluationList"], HorizontalAlignment.Stretch, VerticalAlignment.Stretch);
			_partRevalGrid.AddingRow += new SafeDocumentEventHandler<DocumentGridAddingRowEventArgs>(PartRevalGrid_AddingRow, this).Handler;
			_partRevalGrid.DuplicatingRow += new SafeDocumentEventHandler<DocumentGridDuplicatingRowEventArgs>(PartRevalGrid_DuplicatingRow, this).Handler;
			_partRevalGrid.ClickDropDown += new SafeDocumentEventHandler<DocumentGridClickDropDownEventArgs>(PartRevalGrid_ClickDropDown, this).Handler;

			// Marks the grid as required, so the document is expected to hold at least one row.
			_partRevalGrid.IsRequired = true;

			_partRevalTableView = _partRevalGrid.View;
			_partRevalTableView.CellValueChanged += new SafeDocumentEventHandler<CellValueChangedEventArgs>(PartRevalTableView_CellValueChanged, this).Handler;
			_partRevalTableView.FocusedRowHandleChanged += new SafeDocumentEventHandler<FocusedRowHandleChangedEventArgs>(PartRevalTableView_FocusedRowHandleChangedEventArgs, this).Handler;
			_partRevalTableView.ShowingEditor += new SafeDocumentEventHandler<ShowingEditorEventArgs>(PartRevalTableView_ShowingEditor, this).Handler;
			_partCodeCol = _partRevalGrid.AddDropDownColumn(Definition.Grids["RevaluationList"].Columns["PartCode"], new PartnersFilter(PartnersFilter.ShowPartnersModeType.CodeCaption, "", false, false), true, false, false);
			_partNameCol = _partRevalGrid.AddStringColumn(Definition.Grids["RevaluationList"].Columns["PartName"], true);
			_partNameCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
			_partNameCol.Width = 225;
			// The contract dropdown starts with an empty partner code; it is replaced per partner
			// once rows are edited or focused.
			_contractCol = _partRevalGrid.AddDropDownColumn(Definition.Grids["RevaluationList"].Columns["Contract"], new QuataVik.SME.Trade.UI.DropDown.Contracts("", "", false, false, false, false, false), false, true, false);
			_currCodeCol = _partRevalGrid.AddDropDownColumn(Definition.Grids["RevaluationList"].Columns["CurrCode"], new QuataVik.SME.Core.UI.DropDowns.Currency(), false, false, false);
			_currCodeCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
			_summaCol = _partRevalGrid.AddNumberColumn(Definition.Grids["RevaluationList"].Columns["Summa"], true, true);
			_summaCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
			

			// Created once; later loads clear and refill this same instance.
			_partRevalList = new ObservableCollection<RevaluationSpecificationRow>();
		}


		protected override void OnNew()
		{
			base.OnNew();

			// A new document defaults to the current date and to the logged-in user as owner.
			_date.EditValue = Settings.HostingEnvironment.CurrentDate;
			_owner.Code = Settings.LoginService.UserName;
		}

		/// <summary>
		/// Always returns false, declining the base window's new-after-save behaviour.
		/// </summary>
		protected override bool AllowNewAfterSave()
		{
			return false;
		}

		protected override void OnEdit()
		{
			base.OnEdit();

			// When an existing document is opened for editing, focus goes to the document number
			// on activation.
			_setFocusOnActivation = _docNum;
		}


		protected override void LoadDataToControls()
		{
			base.LoadDataToControls();

			// Cleared and refilled rather than replaced, so the collection bound to the grid stays
			// the same object.
			_partRevalList.Clear();

			// The document's nested row type and the grid row type are distinct classes, so each
			// field is copied by hand; Trans has no grid column and only round-trips.
			foreach (PartnersGroupRevaluation.RevaluationSpecificationRow row in PO.RevaluationList)
				_partRevalList.Add(new RevaluationSpecificationRow
				{
					PartID = row.PartID,
					PartName = row.PartName,
					PartCode = row.PartCode,
					Contract = row.Contract,
					CurrCode = row.CurrCode,
					Summa = row.Summa,
					Trans = row.Trans
				});

			_partRevalGrid.ItemsSource = _partRevalList;

			// Journal parameters: the document type, a date range that starts and ends on the
			// document date, and the ISN of the row to select.
			_barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>
			{
				new PropertyWithValue("DocTypeParam", PO.POType.ToString()),
				new PropertyWithValue("StartDate", PO.DocDate.ToString()),
				new PropertyWithValue("EndDate", PO.DocDate.ToString()),
				new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString())
			};		
		}

		protected override void FillDocument(StoreRequest sr)
		{
			base.FillDocument(sr);

			// The document's rows are rebuilt from scratch, so rows deleted in the grid disappear
			// from the document.
			PO.RevaluationList.Clear();

			foreach (RevaluationSpecificationRow row in _partRevalList)
				PO.RevaluationList.Add(new PartnersGroupRevaluation.RevaluationSpecificationRow()
				{
					PartID = row.PartID,
					PartName = row.PartName,
					PartCode = row.PartCode,
					Contract = row.Contract,
					CurrCode = row.CurrCode,
					Summa = row.Summa,
					Trans = row.Trans
				});

			// The document currency comes from the first row; First() throws
			// InvalidOperationException on an empty list, so at least one row must exist here.
			PO.CurrCode = _partRevalList.First().CurrCode;
		}

		#region կուսակցույթունների կառուցվածքի տողերի կառավարման կոճակների միջոցառումները

		/// <summary>
		/// Appends an empty row (PartID -1, empty strings, Summa 0) and reports its index; with 3
		/// existing rows the new row is number 3.
		/// </summary>
		private void PartRevalGrid_AddingRow(object sender, DocumentGridAddingRowEventArgs e)
		{
			_partRevalList.Add(new RevaluationSpecificationRow());
			e.RowNumber = _partRevalList.Count - 1;
		}

		private void PartRevalGrid_DuplicatingRow(object sender,
		  DocumentGridDuplicatingRowEventArgs e)
		{
			// GetRow returns null when the handle is not a data row; then nothing is duplicated
			// and NewRowNumber is left unset.
			RevaluationSpecificationRow row =
				(RevaluationSpecificationRow)_partRevalGrid.Grid.GetRow(e.RowHandle);
			if (row != null)
			{
				RevaluationSpecificationRow newRow = new RevaluationSpecificationRow();
				// The copy is appended at the end of the list, not next to its source row.
				row.Clone(newRow);
				_partRevalList.Add(newRow);
				e.NewRowNumber = _partRevalList.Count - 1;
			}
		}

		private void PartRevalGrid_ClickDropDown(object sender, DocumentGridClickDropDownEventArgs e)
		{
			RevaluationSpecificationRow row = (RevaluationSpecificationRow)_partRevalGrid.Grid.GetRow(e.RowHandle);
			// Only the contract column gets a custom browser, built for the clicked row's partner
			// code.
			if (e.Column == _contractCol && row != null)
			{
				var drpFilter = new Contracts(row.PartCode, "", true);

				var modal = new ModalBrowser(drpFilter, false)
				{
					LookUpValue = e.Value,
					Owner = e.Owner,
					Left = e.Left,
					Top = e.Top
				};

				// Show() is compared with true, so a false or null result counts as cancelled and
				// leaves e.NewValue untouched.
				if (modal.Show() == true)
				{
					e.NewValue = drpFilter.ValueMember(modal.SelectedRowIndex);
					// When the row has no partner yet, picking a contract also fills the partner
					// id, code and name and the contract currency, looked up through the
					// contract's key.
					if (string.IsNullOrWhiteSpace(row.PartCode))
					{
						Client.Models.PartnersContract.Key contractKey = (Client.Models.PartnersContract.Key)drpFilter.KeyMember(modal.SelectedRowIndex);
						if (contractKey != null)
						{
							// partnerCacheRow is read only when contractRow is not null.
							PartnerCacheRow.ContractRow contractRow = TradeSettings.TradeCacheService.Partner.GetContract(contractKey.PartnerCode, contractKey.Contract, out var partnerCacheRow, false);
							if (contractRow != null)
							{
								row.PartID = partnerCacheRow.Id;
								row.PartCode = partnerCacheRow.PartCode;
								row.PartName = partnerCacheRow.Caption;
								row.CurrCode = contractRow.CurrCode;
							}
						}	
					}
				}
			}
			// Runs for every dropdown click, whichever column was clicked.
			_partRevalGrid.Grid.RefreshData();
		}

		#endregion

		#region կուսակցույթունների կառուցվածքի տողերի հետ գործողությունների միջոցառումները

		private void PartRevalTableView_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			RevaluationSpecificationRow row = (RevaluationSpecificationRow)_partRevalGrid.Grid.GetRow(e.RowHandle);
			if (row == null)
			{
				return;
			}

			if (e.Column == _partCodeCol)
			{
				try
				{
					// A blank partner code returns the row to its initial state: PartID -1, empty
					// strings, Summa 0, and a contract dropdown built with an empty code.
					if (e.Value == null || string.IsNullOrWhiteSpace(e.Value.ToString()))
					{
						row.PartID = -1;
						row.PartCode = "";
						row.PartName = "";

						row.Contract = "";
						row.CurrCode = "";
						row.Summa = 0;

						_contractCol.DataView = new QuataVik.SME.Trade.UI.DropDown.Contracts(row.PartCode, "", true);

					}
					else
					{
						string code = e.Value.ToString();
						// Any exception from the lookup or assignments below lands in the catch,
						// which resets the row exactly like a blank code and reports the error
						// through Settings.ErrorHandler.
						PartnerCacheRow partnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(code, true);

						row.PartID = partnerCacheRow.Id;
						row.PartCode = partnerCacheRow.PartCode;
						row.PartName = partnerCacheRow.Caption;

						// The partner's default contract supplies contract and currency; with no
						// default both are cleared.
						PartnerCacheRow.ContractRow contractRow = TradeSettings.TradeCacheService.Partner.GetDefaultContract(row.PartCode);
						if (contractRow != null)
						{
							row.Contract = contractRow.Contract;
							row.CurrCode = contractRow.CurrCode;
						}
						else
						{
							row.Contract = "";
							row.CurrCode = "";
						}

						_contractCol.DataView = new QuataVik.SME.Trade.UI.DropDown.Contracts(row.PartCode, "", true);

						// The amount is reset on every partner change, so a value typed for the
						// previous partner is not carried over.
						row.Summa = 0;

					}
				}
				catch (Exception ex)
				{
					row.PartID = -1;
					row.PartCode = "";
					row.PartName = "";

					row.Contract = "";
					row.CurrCode = "";
					row.Summa = 0;

					_contractCol.DataView = new QuataVik.SME.Trade.UI.DropDown.Contracts(row.PartCode, "", true);

					Settings.ErrorHandler(ex);
				}

			}
			else if (e.Column == _contractCol)
			{
				// Clearing the contract leaves the currency as it was.
				if (e.Value != null && !string.IsNullOrWhiteSpace(e.Value.ToString()))
				{
					// Looked up by PartID, which is -1 for a row without a partner.
					PartnerCacheRow.ContractRow contractRow = TradeSettings.TradeCacheService.Partner.GetContract(row.PartID, e.Value.ToString());

					row.CurrCode = contractRow != null ? contractRow.CurrCode : "";
				}
			}

			// Refreshes the grid so that values assigned in code to the row appear on screen.
			_partRevalGrid.Grid.RefreshData();
		}

		private void PartRevalTableView_FocusedRowHandleChangedEventArgs(
			object sender,
			FocusedRowHandleChangedEventArgs e)
		{
			// Reads the handle from the view instead of from the event arguments.
			int focusedRow = _partRevalTableView.FocusedRowHandle;
			RevaluationSpecificationRow row = (RevaluationSpecificationRow)_partRevalGrid.Grid.GetRow(focusedRow);
			if (row != null)
			{
				// The contract dropdown is one DataView shared by the whole column, so it is
				// rebuilt for the focused row's partner; moving from a row for partner A to one
				// for partner B swaps A's contracts for B's.
				ChangeColumnAdditonalView(row.PartCode);
			}
		}

		private void ChangeColumnAdditonalView(string partnerCode)
		{
			// Null or whitespace codes are passed on as an empty string.
			_contractCol.DataView = new QuataVik.SME.Trade.UI.DropDown.Contracts(string.IsNullOrWhiteSpace(partnerCode) ? "" : partnerCode, "", true);
		}

		private void PartRevalTableView_ShowingEditor(object sender, ShowingEditorEventArgs e)
		{
			// Opening the contract editor is cancelled when the row has no partner code or the
			// code is not found in the partner cache.
			if (e.Column == _contractCol)
			{
				if (e.Row != null)
				{
					RevaluationSpecificationRow row = (RevaluationSpecificationRow)e.Row;
					if (string.IsNullOrWhiteSpace(row.PartCode) || TradeSettings.TradeCacheService.Partner.GetItem(row.PartCode) is null)
					{
						e.Cancel = true;
					}
				}
			}
		}

		#endregion

		#region Reports

		protected override void AddToolbarItems()
		{
			base.AddToolbarItems();
			// Uses _barButtonJumpTo, so AddItemsToRibbon must already have created it.
			Ribbon.ToolbarItemLinks.Add(_barButtonJumpTo.ConvertForToolbar("t_doc_JumpTo_16.svg"));
			Ribbon.ToolbarItemLinks.Add(_barSubItemJournals.ConvertForToolbar("t_report_16.svg"));
		}

		protected override void AddItemsToRibbon()
		{
			base.AddItemsToRibbon();
			// The action and report page groups are created first, since the buttons below are
			// added into them by ref.
			CreateRibbonPageGroupActions();
			CreateRibbonPageGroupReports();
			// Կապակցված փաստաթղթերի կակղ 
			_barButtonJumpTo = new ReportBarButtonItem(
				(short)DataProviderTypeSE.AllDocumentsJournal,
				false,
				QuataVik.SME.Common.Resources.JumpTo,
				null,
				"doc_JumpTo_16.svg",
				"doc_JumpTo_32.svg");
			// Places the jump-to button inside the actions submenu of the actions group.
			_barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref _barSubItemActions);

			// Տեղեկատվական ցուցակների ենթախմբի կարգավորումը
			_barSubItemJournals.Content = "";
			_barSubItemJournals.Glyph = ImageService.GetImage("report_16.svg");
			_barSubItemJournals.LargeGlyph = ImageService.GetImage("report_32.svg");
		

			// Գործընկերների գործողությունների ցուցակ
			_barButtonPartnerOperationJournal = new ReportBarButtonItem(
				DataProviderTypeSE.PartOpJournal.Value,
				false,
				QuataVik.SME.Trade.Common.Resources.PartnerOp,
				null,
				"report_16.svg",
				"report_32.svg");
			_barButtonPartnerOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);
		}

		protected override void SetReportBarButtonsProperties()
		{
			base.SetReportBarButtonsProperties();

			// Կապակցված փաստաթղթերի կակղ 
			_barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>
			{
				new PropertyWithValue("DocTypeParam", PO.POType.ToString()),
				new PropertyWithValue("StartDate", PO.DocDate.ToString()),
				new PropertyWithValue("EndDate", PO.DocDate.ToString()),
				new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString())
			};
			

			// Գործընկերների գործողությունների ցուցակ
			_barButtonPartnerOperationJournal.PropertyWithValues = new List<PropertyWithValue>
			{
				new PropertyWithValue("DocISN", PO.ISN.ToString()),
				new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption()),
				new PropertyWithValue("ShowLinks", true.ToString())
			};

		}

		/// <summary>
		/// Հաշվետվությունների կոճակների ակտիվության արժեքի փոփոխության գործողությունը
		/// </summary>
		/// <param name="isEnabled">
		/// Կոճակի ակտիվության արժեքը
		/// </param>
		protected override void SetReportBarButtonsEnable(bool isEnabled)
		{
			// Both report buttons follow the single enabled flag passed in.
			base.SetReportBarButtonsEnable(isEnabled);

			// Կապակցված փաստաթղթերի կակղ 
			_barButtonJumpTo.IsEnabled = isEnabled;
			// Գործընկերների գործողությունների ցուցակ
			_barButtonPartnerOperationJournal.IsEnabled = isEnabled;

		}

		#endregion

		#region Settings

		protected override void StoreSettings(RegistryKey rk)
		{
			base.StoreSettings(rk);

			// The grid layout is saved under the same registry key as the window's own settings.
			_partRevalGrid.StoreSettings(rk);
		}

		/// <summary>
		/// Վերականգնում է կարգավորումների մոդուլի միջոցով պահպանված կարգավորումներ
		/// </summary>
		/// <param name="defaultWidth">Փաստաթղթի անունի տակ գտնվող եզրագծի լայնության լռելյայն արժեքը</param>
		/// <param name="defaultHeight">Փաստաթղթի անունի տակ գտնվող եզրագծի բարձրության լռելյայն արժեքը</param>
		/// <param name="rk">Կարգավորումների մոդուլի ռեեստրի գրառումը</param>
		protected override void RestoreSettings(double defaultWidth, double defaultHeight, RegistryKey rk)
		{
			base.RestoreSettings(defaultWidth, defaultHeight, rk);

			// Mirrors StoreSettings by reading the grid layout back from the same key.
			_partRevalGrid.RestoreSettings(rk);
		}

		#endregion

		#endregion

		public partial class RevaluationSpecificationRow : DocumentGridRow
		{
			/// <summary>
			/// Each [ObservableProperty] field generates a PascalCase property (Summa, Trans,
			/// PartID and so on) with change notification and a partial On...Changed hook; the
			/// class is partial so that generated code can be merged in.
			/// </summary>
			[ObservableProperty]
			public decimal summa;

			[ObservableProperty]
			public short trans;

			/// <summary>
			/// -1 marks a row with no partner; handlers set it back to -1 whenever the partner is
			/// cleared.
			/// </summary>
			[ObservableProperty]
			public int partID = -1;

			/// <summary>
			/// String fields start empty rather than null, so the IsNullOrWhiteSpace checks
			/// elsewhere treat a new row as blank.
			/// </summary>
			[ObservableProperty]
			public string partCode = string.Empty;

			[ObservableProperty]
			public string partName = string.Empty;

			[ObservableProperty]
			public string contract = string.Empty;

			[ObservableProperty]
			public string currCode = string.Empty;

			public RevaluationSpecificationRow()
			{
			}

			/// <summary>
			/// The static constructor registers validators once for the type, keyed by property
			/// name, for PartCode, Contract and CurrCode only.
			/// </summary>
			static RevaluationSpecificationRow()
			{
				RegisterPropertyValidators(typeof(RevaluationSpecificationRow), true, new Dictionary<string, Action<DocumentGridRow, ErrorInfo>>
				{
				   { nameof(PartCode), (row, info) => ValidatePartCode((RevaluationSpecificationRow)row, info) },
				   { nameof(Contract), (row, info) => ValidateContract((RevaluationSpecificationRow)row, info) },
				   { nameof(CurrCode), (row, info) => ValidateCurrCode((RevaluationSpecificationRow)row, info) }
				});
			}

			/// <summary>
			/// A partner change resets the validation bit of Contract as well, since a contract is
			/// validated against its partner.
			/// </summary>
			partial void OnPartCodeChanged(string value)
			{
				ResetForceValidationBit(new[] { nameof(PartCode), nameof(Contract) });
			}

			partial void OnContractChanged(string value)
			{
				ResetForceValidationBit(nameof(Contract));
			}

			partial void OnCurrCodeChanged(string value)
			{
				ResetForceValidationBit(nameof(CurrCode));
			}

			private static void ValidatePartCode(RevaluationSpecificationRow row, ErrorInfo info)
			{
				// Validates against the column taken from the static document definitions, not
				// from the window's Definition.
				TradePropertyValidator.ValidatePartner(row.PartCode, info, QuataVik.SME.Trade.Common.Documents.Definition.TradeAllDocDefinitions.PartnersGroupRevaluation.Grids["RevaluationList"].Columns["PartCode"]);
			}

			private static void ValidateContract(RevaluationSpecificationRow row, ErrorInfo info)
			{
				// PartCode is passed with the contract so the contract is checked for that
				// partner.
				TradePropertyValidator.ValidateContract(row.PartCode, row.Contract, info, QuataVik.SME.Trade.Common.Documents.Definition.TradeAllDocDefinitions.PartnersGroupRevaluation.Grids["RevaluationList"].Columns["Contract"], false);
			}
			private static void ValidateCurrCode(RevaluationSpecificationRow row, ErrorInfo info)
			{
				// A blank currency or the literal "AMD" is a critical error; for example an empty
				// CurrCode formats the message with an empty code. Any other non-blank value
				// passes this check.
				if (string.IsNullOrWhiteSpace(row.CurrCode) || row.CurrCode == "AMD")
				{
					info.ErrorType = ErrorType.Critical;
					info.ErrorText = string.Format(QuataVik.SME.Common.Resources.RvlAMDisntCurrency, row.CurrCode);
				}
			}
		}
	}

}
