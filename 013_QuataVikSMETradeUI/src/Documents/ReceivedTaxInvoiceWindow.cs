/*
 * Provides the editing window for a received tax invoice and links each invoice line to a good in
 * the local directory. Lines get linked in several ways: by the supplier's partner mapping, by
 * matching names and units, by creating new goods in bulk, by picking from dropdown browsers, by a
 * new-good window, or by a scanned barcode. The search dialog sets _isFullCaption, _isUnit and
 * _ignoreCase, and GetActiveGoodCodeAndName reads them. AddNewGoodDialog sets _itemCode and
 * _mtGroup, and AddNewGoodForOneRow uses them. Before a store, FillDocument rebuilds PO.Items from
 * the grid rows, and child documents are limited by the invoice's corrector flag.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Trade.UI.DataView;
using QuataVik.SME.Trade.UI.DropDown;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Editors;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Common;
using QuataVik.SME.Common.SmartEnums;
using DevExpress.Xpf.Bars;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.Directory;
using System;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Core.UI.Services;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using DataProviderTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DataProviderTypeSE;
using DirectoryTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DirectoryTypeSE;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;
using MTQntUnits = QuataVik.SME.Trade.UI.DropDown.MTQntUnits;
using CPACodes = QuataVik.SME.Core.UI.DropDowns.CPACodes;

namespace QuataVik.SME.Trade.UI.Documents
{
	/// <summary>
	/// Window for ReceivedTaxInvoice documents that adds code mapping, barcode input and
	/// child-document rules to the shared tax document window.
	/// </summary>
	[DocumentWindow(26)]
	public class ReceivedTaxInvoiceWindow : TaxDocumentWindow<ReceivedTaxInvoice>
	{
		#region Visual Controls
		//Buttons
		BarEditItemExt _fillCodes;
		/// <summary>
		/// Grid toolbar buttons created in ConstructUI and subscribed in SetEvents, so ConstructUI
		/// must have run before SetEvents.
		/// </summary>
		BarEditItemExt _addCodes;
		/// <summary>
		/// Opens the partner goods directory for the supplier found by the invoice's tax code.
		/// </summary>
		BarEditItemExt _partnerMT;
		#endregion
		#region Properties
		/// <summary>
		/// Enables the CreateChildDocument path below for this document type.
		/// </summary>
		protected override bool AllowCreateChildDoc => true;
		#endregion

		public ReceivedTaxInvoiceWindow() : base()
		{
		}

		public ReceivedTaxInvoiceWindow(ReceivedTaxInvoice doc) : base(doc)
		{
		}

		/// <summary>
		/// Shows the type, code, name, unit and directory CPA columns, and makes the code and unit
		/// columns editable so the user can map each line by hand.
		/// </summary>
		protected override void ConstructUI()
		{
			base.ConstructUI();
			#region Специфични колони
			_itemTypeNameCol.Visible = true;

			_itemCodeCol.Visible = true;
			_itemCodeCol.ReadOnly = false;

			_itemNameCol.Visible = true;

			_unitBriefCol.Visible = true;
			_unitBriefCol.ReadOnly = false;

			_cpaCodeFromDirectoryCol.Visible = true;

			// The invoice's own CPA column gets an "external" prefix so it is not confused with
			// the CPA code taken from the directory.
			_cpaCodeCol.Header = $"{QuataVik.SME.Common.Resources.External} {QuataVik.SME.Common.Resources.ADGGAAClassification}";
			#endregion
			#region Бутони
			_fillCodes = _grid.AddButton("fill_down_16.svg", QuataVik.SME.Common.Resources.FillCodes, QuataVik.SME.Common.Resources.FillCodes, 130);
			_addCodes = _grid.AddButton("add_16.svg", QuataVik.SME.Common.Resources.AddNewCodes, QuataVik.SME.Common.Resources.AddNewCodes, 150);
			_partnerMT = _grid.AddButton("", Trade.Common.Resources.PartnersMTDirectory, Trade.Common.Resources.PartnersMTDirectory, 200);
			#endregion
		}
		/// <summary>
		/// Every handler is wrapped in a SafeDocumentEventHandler bound to this window, and base
		/// events are attached first.
		/// </summary>
		protected override void SetEvents()
		{
			base.SetEvents();
			#region Grid/TableView
			// The dropdown click handler picks a browser according to the column clicked: item
			// code, item type or unit.
			_grid.ClickDropDown += new SafeDocumentEventHandler<DocumentGridClickDropDownEventArgs>(ReceivedTaxInvoiceGrid_ClickDropDown, this).Handler;
			// Opens the new-good window when the user asks to add a new value from the item code
			// dropdown.
			_grid.BeforeAddNewDropDown += new SafeDocumentEventHandler<DocumentGridClickDropDownEventArgs>(BeforeAddNewDropDown, this).Handler;

			_taxDocumentTableView.CellValueChanged += new SafeDocumentEventHandler<CellValueChangedEventArgs>(ReceivedTaxInvoiceTableView_CellValueChanged, this).Handler;
			_taxDocumentTableView.FocusedRowHandleChanged += new SafeDocumentEventHandler<FocusedRowHandleChangedEventArgs>(TaxDocumentTableView_FocusedRowHandleChangedEventArgs, this).Handler;
			#endregion
			_fillCodes.Click += new SafeDocumentEventHandler<RoutedEventArgs>(FillCodes_Click, this).Handler;
			_addCodes.Click += new SafeDocumentEventHandler<RoutedEventArgs>(AddCodes_Click, this).Handler;
			_partnerMT.Click += new SafeDocumentEventHandler<RoutedEventArgs>(PartnerMT_Click, this).Handler;
		}
		/// <summary>
		/// Sets the submission date to the invoice date when one exists, then sets the jump-to
		/// parameters. SetReportBarButtonsProperties sets the same values.
		/// </summary>
		protected override void LoadDataToControls()
		{
			base.LoadDataToControls();
			if (PO.InvoiceDate != null)
			{
				_submissionDate.EditValue = PO.InvoiceDate;
			}
			// Start and end date are both the document date, and the document's ISN is passed as
			// the selected row.
			this._barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>(4)
			{
				new PropertyWithValue("DocTypeParam", this.PO.POType.ToString()),
				new PropertyWithValue("StartDate", PO.DocDate.ToString()),
				new PropertyWithValue("EndDate", PO.DocDate.ToString()),
				new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString())
			};
		}
		/// <summary>
		/// After the search options are confirmed, tries to fill a code for every row that has
		/// none. Rows that already have a code are never touched.
		/// </summary>
		void FillCodes_Click(object sender, RoutedEventArgs e)
		{
			if (SearchOptionsDialog().Value)
			{
				// The tax code is trimmed here. When several partners share it, only the first one
				// is used.
				IReadOnlyList<PartnerCacheRow> partnerList = TradeSettings.TradeCacheService.Partner.GetPartnersByTaxCode(_supplierTaxCode.Text.Trim());
				// -1 means no partner, which makes GetActiveGoodCodeAndName skip the mapping
				// lookup and go straight to name matching.
				int partID = partnerList.Count > 0 ? partnerList[0].Id : -1;
				bool isChanged = false;
				foreach (SpecificationRow row in _receivedTaxInvoiceList)
				{
					if (string.IsNullOrWhiteSpace(row.ItemCode))
					{
						GetActiveGoodCodeAndName(partID, row, ref isChanged);
						// The type name is set from ItemType even when no good was found for the
						// row.
						if (row.ItemType == ItemTypesSE.Goods.Value)
						{
							row.ItemTypeName = Trade.Common.Resources.MaterialValue;
							isChanged = true;
						}
						if (row.ItemType == ItemTypesSE.Services.Value)
						{
							row.ItemTypeName = QuataVik.SME.Common.Resources.Service;
							isChanged = true;
						}
					}
				}
				// The window-level flag is raised only if at least one row was touched, which
				// avoids marking an unchanged document dirty.
				if (isChanged)
				{
					IsChanged = true;
				}
			}
		}
		/// <summary>
		/// Returns true on OK and false on cancel, never null. The three search flags are replaced
		/// only on OK; a cancel leaves the previous choices in place.
		/// </summary>
		bool? SearchOptionsDialog()
		{
			DialogWindow dialog = new DialogWindow(this) { Caption = QuataVik.SME.Common.Resources.SearchOptions, Name = "SearchOptions" };
			LayoutGroupExt param = dialog.AddHorizontalLayoutGroup();
			var verticalGroup = dialog.AddVerticalLayoutGroup();
			dialog.AddStoreValuesButton(param);

			dialog.AddBooleanControl(param, "FullCaption", QuataVik.SME.Common.Resources.SOFullName, false, false, "", false, "");
			dialog.AddBooleanControl(verticalGroup, "Unit", QuataVik.SME.Common.Resources.SOUnit, false, false, "", false, "");

			CheckEdit checkEdit = dialog.AddBooleanControl(verticalGroup, "IgnoreCase", QuataVik.SME.Common.Resources.Tar, false, false, "", false, "") as CheckEdit;
			// Only the case option is preset from the current field; the other two controls start
			// from the values passed to AddBooleanControl.
			checkEdit.IsChecked = _ignoreCase;
			if (dialog.ShowDialog().Value)
			{
				_isFullCaption = (bool)dialog["FullCaption"];
				_isUnit = (bool)dialog["Unit"];
				_ignoreCase = (bool)dialog["IgnoreCase"];
			}
			else
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Creates a new good for each row without a code, using the start code and group from
		/// AddNewGoodDialog.
		/// </summary>
		void AddCodes_Click(object sender, RoutedEventArgs e)
		{
			if (AddNewGoodDialog())
			{
				bool isChanged = false;
				try
				{
					bool stopAndExit = false;
					// New goods get VAT = true unless the VAT type parameter is one of the two
					// cost-without-VAT or cost-zero-VAT values.
					bool vat = !QuataVik.SME.Common.Parameters.ParametersExtensions.VATType(Settings.ParametersService).InList(VatTypesSE.CostWithoutVAT.Value, VatTypesSE.CostZeroVAT.Value);
					foreach (SpecificationRow row in _receivedTaxInvoiceList)
					{
						// Set by AddNewGoodForOneRow when a store fails and the user answers No,
						// which ends the loop.
						if (stopAndExit)
						{
							break;
						}
						if (string.IsNullOrWhiteSpace(row.ItemCode))
						{
							AddNewGoodForOneRow(row, vat, ref stopAndExit);
							// Set once any row has been attempted, even when its store failed and
							// the user chose to continue.
							isChanged = true;
						}
					}
				}
				catch (Exception ex)
				{
					// An exception from a row ends the whole loop. The IsChanged check below still
					// runs because it sits outside the try.
					Settings.ErrorHandler(ex, true);
				}
				if (isChanged)
				{
					IsChanged = true;
				}
			}
		}

		/// <summary>
		/// Resolves one partner code from the supplier tax code, then opens the partner goods
		/// directory filtered to it.
		/// </summary>
		void PartnerMT_Click(object sender, RoutedEventArgs e)
		{
			PartnersGoods li = new PartnersGoods();

			string partCode = "";

			// Unlike FillCodes_Click, the tax code is not trimmed here.
			var partners = TradeSettings.TradeCacheService.Partner.GetPartnersByTaxCode(_supplierTaxCode.Text);
			if (partners.Count > 1)
			{
				// When several partners share the tax code, the browser offers only those
				// partners' codes.
				DropDown.PartnersFilter filter = new DropDown.PartnersFilter(DropDown.PartnersFilter.ShowPartnersModeType.CodeCaption, "", false, false, partners.Select(r => r.PartCode).ToList());

				ModalBrowser partner = new ModalBrowser(filter, false, true) { Owner = Owner, WindowStartupLocation = WindowStartupLocation.CenterOwner };

				if (partner.Show(false))
				{
					// If the browser is cancelled, partCode stays empty and no directory window
					// opens.
					partCode = filter.ValueMember((partner.SelectedRowIndex)) ?? "";
				}
			}
			else if (partners.Count == 1)
			{
				partCode = partners[0].PartCode;
			}
			else
			{
				// No partner with this tax code: the user is told and nothing opens.
				MessageBox.Show(string.Format(QuataVik.SME.Common.Resources.PartnerWithTINNotExist, _supplierTaxCode.Text));
				return;
			}

			if (!string.IsNullOrWhiteSpace(partCode))
			{
				li.PartCode = partCode;
				li.Show(false, false, null, true);
			}
		}

		/// <summary>
		/// Asks for an optional start code and a goods group, and stores them in _itemCode and
		/// _mtGroup only on OK.
		/// </summary>
		bool AddNewGoodDialog()
		{
			DialogWindow dialog = new DialogWindow(this) { Caption = QuataVik.SME.Common.Resources.AddNewCodes };
			dialog.AddStringControl("ItemCode", QuataVik.SME.Common.Resources.CodeInitvalue, 20, false, false, "", false, "");
			dialog.AddDropDownControl("MTGroup", QuataVik.SME.Common.Resources.Group, new DropDown.GoodsGroups(true, false), true, false, false, true, -1, false, "");
			if (dialog.ShowDialog().Value)
			{
				_mtGroup = (string)dialog["MTGroup"];
				_itemCode = (string)dialog["ItemCode"];
			}
			else
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Builds one Good from the row, stores it, and on success links the row to it.
		/// </summary>
		void AddNewGoodForOneRow(SpecificationRow row, bool vat, ref bool stopAndExit)
		{
			try
			{
				// Takes the first cached unit that matches the row's non-zero UnitID, or whose
				// caption or brief equals UnitBrief with ordinal, case-insensitive comparison. If
				// none matches, the unit code is empty.
				var unit = TradeSettings.TradeCacheService.QntUnit.GetList().FirstOrDefault(x => (x.UnitID == row.UnitID && x.UnitID != 0) || string.Equals(x.Caption, row.UnitBrief, StringComparison.OrdinalIgnoreCase) || string.Equals(x.Brief, row.UnitBrief, StringComparison.OrdinalIgnoreCase));
				var mtGood = Settings.DirectoryService.Create<Good>(DirectoryTypeSE.Goods.Value);
				string unitCode = unit?.Code ?? "";
				// The user's start code is used only while _itemCode still holds it. After each
				// successful store, _itemCode moves to the next material code parameter. A blank
				// start code takes the code from GetNextMaterialCode.
				if (string.IsNullOrWhiteSpace(_itemCode))
				{
					mtGood.Code = DocumentHelpers.GetNextMaterialCode();
				}
				else
				{
					mtGood.Code = _itemCode;
				}
				mtGood.Type = row.ItemType;
				mtGood.Name = row.ItemName;
				mtGood.FullName = mtGood.Name;
				mtGood.ExpenseMethod = "1";
				mtGood.Unit = unitCode;
				mtGood.AltUnit = unitCode;
				mtGood.Group = _mtGroup;
				mtGood.CPACode = row.CPACode;
				mtGood.VAT = vat;
				try
				{
					Settings.DirectoryService.Store(mtGood, new DirStoreRequest { IsImported = true, LogComment = Trade.Common.Resources.AssignMTCode });
				}
				catch (Exception ex)
				{
					// On a store error the user chooses whether to continue. No sets stopAndExit.
					// Either way the row stays unlinked and _itemCode is not advanced.
					if (MessageBox.Show(ex.Message + ":" + System.Environment.NewLine + QuataVik.SME.Common.Resources.AskContinue, QuataVik.SME.Common.Resources.AddNewCodes, MessageBoxButton.YesNo, MessageBoxImage.Error, MessageBoxResult.No, this) == MessageBoxResult.No)
					{
						stopAndExit = true;
					}
					return;
				}

				// Advances the code for the next row. It is read from the parameter service after
				// the store, so each new good gets a fresh code.
				_itemCode = Common.Parameters.ParametersExtensions.NextMaterial(Settings.ParametersService);
				row.ItemID = mtGood.Id;
				row.ItemCode = mtGood.Code;
				row.ItemNameFromDirectory = mtGood.Name;
				row.UnitCodeFromDirectory = unitCode;
				// The brief comes from the cache by unit code and is null when the code is empty
				// or unknown.
				row.UnitBriefFromDirectory = TradeSettings.TradeCacheService.QntUnit.GetItem(unitCode)?.Brief;
				row.CPACodeFromDirectory = mtGood.CPACode;
			}
			catch (Exception)
			{
				// Rethrows so AddCodes_Click reports the error and stops processing the remaining
				// rows.
				throw;
			}
		}

		/// <summary>
		/// Keeps the directory fields in line with edits to the type and code cells. Other columns
		/// are ignored.
		/// </summary>
		void ReceivedTaxInvoiceTableView_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			int rowHandle = e.RowHandle;
			if (!(_grid.Grid.GetRow(rowHandle) is SpecificationRow row))
				return;

			// A new type clears the code and every directory link, then switches the code and CPA
			// dropdowns to the new type.
			if (Equals(e.Column, _itemTypeNameCol))
			{
				row.ItemID = -1;
				row.ItemCode = "";
				row.ItemNameFromDirectory = "";
				row.UnitCodeFromDirectory = "";
				row.UnitBriefFromDirectory = "";
				row.CPACodeFromDirectory = "";
				ChangeItemCodeColumnAdditonalView(row.ItemType);
			}
			else if (Equals(e.Column, _itemCodeCol))
			{
				// Clearing the code unlinks the row completely.
				if (string.IsNullOrWhiteSpace(Convert.ToString(e.Value)))
				{
					row.ItemID = -1;
					row.ItemCode = "";
					row.ItemNameFromDirectory = "";
					row.UnitCodeFromDirectory = "";
					row.UnitBriefFromDirectory = "";
					row.CPACodeFromDirectory = "";
					return;
				}

				var item = TradeSettings.TradeCacheService.Material.GetItem(Convert.ToString(e.Value));
				// An unknown code stays as typed, but ID becomes -1 and the directory fields are
				// cleared.
				if (item == null)
				{
					row.ItemID = -1;
					row.ItemNameFromDirectory = "";
					row.UnitCodeFromDirectory = "";
					row.UnitBriefFromDirectory = "";
					row.CPACodeFromDirectory = "";
					return;
				}

				// A known code also overwrites the row's type and type name with those of the
				// directory item.
				row.ItemType = item.Type;
				row.ItemTypeName = item.Type == ItemTypesSE.Services.Value ? QuataVik.SME.Common.Resources.Service : Trade.Common.Resources.MaterialValue;
				row.ItemID = item.Id;
				row.ItemNameFromDirectory = item.Caption;
				row.UnitCodeFromDirectory = item.Unit;
				row.UnitBriefFromDirectory = item.UnitRow.Brief;
				row.CPACodeFromDirectory = item.CPACode;
			}
		}

		/// <summary>
		/// Reads the row before resetting e.RowHandle, which is reset for every column. The window
		/// opens only for the item code column.
		/// </summary>
		void BeforeAddNewDropDown(object sender, DocumentGridClickDropDownEventArgs e)
		{
			var row = _grid.Grid.GetRow(e.RowHandle) as SpecificationRow;

			e.RowHandle = -1;

			if (Equals(e.Column, _itemCodeCol))
			{
				// Deferred through the dispatcher so the window opens after the current dropdown
				// event has returned.
				this.Dispatcher.BeginInvoke((Action)(() =>
				{
					ShowAddNewDocumentDialog(row, e);
				}));
			}
		}

		/// <summary>
		/// Opens a new-good window prefilled from the invoice row and, on save, writes the new code
		/// into the focused code cell.
		/// </summary>
		void ShowAddNewDocumentDialog(SpecificationRow row, DocumentGridClickDropDownEventArgs e)
		{
			try
			{
				POWindow<Good> matWind;
				// A parameter chooses the simple or the full good window.
				if (Common.Parameters.ParametersExtensions.GoodAddSimpleMode(Settings.ParametersService))
				{
					matWind = new Trade.UI.Directory.GoodDocumentSimpleWindow();
				}
				else
				{
					matWind = new Directory.GoodDocumentWindow();
				}

				var good = Settings.DirectoryService.Create<Good>(DirectoryTypeSE.Goods.Value);
				good.Name = row.ItemName;
				good.Type = row.ItemType;
				// The code is left empty so the user or the good window supplies it.
				good.Code = "";
				good.FullName = good.Name;
				good.ExpenseMethod = "1";
				// Resolves the unit key from the row's brief text and leaves it empty if nothing
				// matches.
				good.Unit = GetUnitByName(row.UnitBrief);
				good.AltUnit = good.Unit;
				good.CPACode = row.CPACode;
				matWind.PO = good;

				if (Convert.ToBoolean(matWind.ShowDialog()))
				{
					// Only a saved good writes back its code. The editor is committed and reopened
					// in both cases.
					_taxDocumentTableView.Grid.SetFocusedRowCellValue((GridColumn)e.Column, good.Code);
				}
				_taxDocumentTableView.CommitEditing();
				_taxDocumentTableView.ShowEditor();
			}
			catch (Exception ex)
			{
				Settings.ErrorHandler(ex, true);
			}
		}
		/// <summary>
		/// Switches the code and CPA dropdowns to the focused row's type whenever focus moves.
		/// </summary>
		void TaxDocumentTableView_FocusedRowHandleChangedEventArgs(object sender, FocusedRowHandleChangedEventArgs e)
		{
			int rowHandle = _taxDocumentTableView.FocusedRowHandle;
			if (_grid.Grid.GetRow(rowHandle) is SpecificationRow row)
			{
				ChangeItemCodeColumnAdditonalView(row.ItemType);
			}
		}

		/// <summary>
		/// Returns the key of the first cached unit whose brief, or trimmed caption, equals the
		/// given name in current-culture case-insensitive comparison, or an empty string when none
		/// does.
		/// </summary>
		static string GetUnitByName(string unitName)
		{

			QntUnitCacheRow unit = TradeSettings.TradeCacheService.QntUnit.GetList().FirstOrDefault(x => x.Brief.Equals(unitName, StringComparison.CurrentCultureIgnoreCase) || x.Caption.Trim().Equals(unitName.Trim(), StringComparison.CurrentCultureIgnoreCase));
			return unit?.Key ?? string.Empty;
		}
		/// <summary>
		/// Goods limit the code dropdown to goods and the CPA dropdown to CNFEA codes; services use
		/// the CPA list. Any other value shows all item types and leaves the CPA dropdown
		/// unchanged.
		/// </summary>
		void ChangeItemCodeColumnAdditonalView(string typeValue)
		{
			string itemType = ItemTypesSE.All.Value;
			if (typeValue == ItemTypesSE.Goods.Value)
			{
				itemType = ItemTypesSE.Goods.Value;
				_cpaCodeCol.DataView = new CPACodes(CPACodesTypeSE.CNFEA.Value);
			}
			else if (typeValue == ItemTypesSE.Services.Value)
			{
				itemType = ItemTypesSE.Services.Value;
				_cpaCodeCol.DataView = new CPACodes(CPACodesTypeSE.CPA.Value);
			}

			_itemCodeCol.DataView = new GoodsFilter(true, itemType, "", false, "", true, "");
		}

		/// <summary>
		/// Links one row first through the partner mapping, then by matching against the material
		/// cache. The first match wins, and a row with no match is left unchanged.
		/// </summary>
		void GetActiveGoodCodeAndName(int partID, SpecificationRow row, ref bool isChanged)
		{
			// Only the mapping branch sets isChanged; the name-matching branches below do not.
			if (partID != -1)
			{
				// The mapping is looked up by partner ID, the row's external code and its unit
				// brief. It is used only if it gives a material ID that is still in the cache.
				var partToActiveGood = TradeSettings.CreateTradeClient().CommonServices.GetMTFromMapping(partID, row.ItemExternalCode, row.UnitBrief);
				if (partToActiveGood != null && partToActiveGood.ItemID != -1)
				{
					var gg = TradeSettings.TradeCacheService.Material.GetItemById(partToActiveGood.ItemID);
					if (gg != null)
					{
						row.ItemType = gg.Type;
						row.ItemID = gg.Id;
						row.ItemCode = gg.MTCode;
						row.ItemNameFromDirectory = gg.Caption;
						row.UnitCodeFromDirectory = gg.Unit;
						row.UnitBriefFromDirectory = gg.UnitRow.Brief;
						row.CPACodeFromDirectory = gg.CPACode;
						isChanged = true;
						return;
					}
				}
			}
			// Fallback matching. Row name and unit brief are trimmed once here, and cache values
			// are trimmed in each comparison.
			IReadOnlyList<MaterialCacheRow> matList = TradeSettings.TradeCacheService.Material.GetList();
			IReadOnlyList<QntUnitCacheRow> qntList = TradeSettings.TradeCacheService.QntUnit.GetList();
			string itemName = row.ItemName.Trim();
			string unitBrief = row.UnitBrief.Trim();

			// The three search flags choose one of six searches: FullCaption or Caption, with or
			// without a unit, and with culture case-insensitive or exact ordinal comparison.
			if (_isFullCaption)
			{
				if (_isUnit)
				{
					if (_ignoreCase)
					{
						// Pairs every material with each of its units, joins the pairs to the unit
						// cache by code, and compares the unit's brief. For example, row
						// "Cement"/"kg" matches material "CEMENT" with a unit whose brief is "KG"
						// only when ignoring case.
						var good = matList.SelectMany(matItem => matItem.QntUnits, (matItem, materialUnit) => new { matItem, materialUnit })
									.Join(qntList,
											r => r.materialUnit.QntUnit,
											qntItem => qntItem.Code,
											(r, qntItem) => new { r.matItem, r.materialUnit, qntItem })
									.FirstOrDefault(r => r.matItem.FullCaption.Trim().Equals(itemName, StringComparison.CurrentCultureIgnoreCase) && r.qntItem.Brief.Trim().Equals(unitBrief, StringComparison.CurrentCultureIgnoreCase));
						if (good != null)
						{
							row.ItemID = good.matItem.Id;
							row.ItemType = good.matItem.Type;
							row.ItemCode = good.matItem.MTCode.Trim();
							row.ItemNameFromDirectory = good.matItem.Caption.Trim();
							// With unit matching, the unit written back is the matched unit, which
							// may differ from the material's main unit.
							row.UnitCodeFromDirectory = good.materialUnit.QntUnit;
							row.UnitBriefFromDirectory = good.qntItem.Brief.Trim();
							row.CPACodeFromDirectory = good.matItem.CPACode;
							return;
						}
					}
					else
					{
						var good = matList.SelectMany(matItem => matItem.QntUnits, (matItem, materialUnit) => new { matItem, materialUnit })
						   .Join(qntList,
						   r => r.materialUnit.QntUnit,
						   qntItem => qntItem.Code,
						   (r, qntItem) => new { r.matItem, r.materialUnit, qntItem })
						   .FirstOrDefault(r => r.matItem.FullCaption.Trim().Equals(itemName) && r.qntItem.Brief.Trim().Equals(unitBrief));
						if (good != null)
						{
							row.ItemID = good.matItem.Id;
							row.ItemType = good.matItem.Type;
							row.ItemCode = good.matItem.MTCode.Trim();
							row.ItemNameFromDirectory = good.matItem.Caption.Trim();
							row.UnitCodeFromDirectory = good.materialUnit.QntUnit;
							row.UnitBriefFromDirectory = good.qntItem.Brief.Trim();
							row.CPACodeFromDirectory = good.matItem.CPACode;
							return;
						}
					}
				}
				else
				{
					if (_ignoreCase)
					{
						// Without unit matching, the material's main unit and its brief are
						// written back.
						var good = matList.FirstOrDefault((p => p.FullCaption.Trim().Equals(itemName, StringComparison.CurrentCultureIgnoreCase)));
						if (good != null)
						{
							row.ItemID = good.Id;
							row.ItemType = good.Type;
							row.ItemCode = good.MTCode.Trim();
							row.ItemNameFromDirectory = good.Caption.Trim();
							row.UnitCodeFromDirectory = good.Unit;
							row.UnitBriefFromDirectory = good.UnitRow.Brief.Trim();
							row.CPACodeFromDirectory = good.CPACode;
							return;
						}
					}
					else
					{
						var good = matList.FirstOrDefault((p => p.FullCaption.Trim().Equals(itemName)));
						if (good != null)
						{
							row.ItemID = good.Id;
							row.ItemType = good.Type;
							row.ItemCode = good.MTCode.Trim();
							row.ItemNameFromDirectory = good.Caption.Trim();
							row.UnitCodeFromDirectory = good.Unit;
							row.UnitBriefFromDirectory = good.UnitRow.Brief.Trim();
							row.CPACodeFromDirectory = good.CPACode;
							return;
						}
					}
				}
			}
			else if (_isUnit)
			{
				// Same as the unit searches above, but comparing Caption instead of FullCaption.
				if (_ignoreCase)
				{
					var good = matList.SelectMany(matItem => matItem.QntUnits, (matItem, materialUnit) => new { matItem, materialUnit })
								.Join(qntList,
										r => r.materialUnit.QntUnit,
										qntItem => qntItem.Code,
										(r, qntItem) => new { r.matItem, r.materialUnit, qntItem })
								.FirstOrDefault(r => r.matItem.Caption.Trim().Equals(itemName, StringComparison.CurrentCultureIgnoreCase) && r.qntItem.Brief.Trim().Equals(unitBrief, StringComparison.CurrentCultureIgnoreCase));
					if (good != null)
					{
						row.ItemID = good.matItem.Id;
						row.ItemType = good.matItem.Type;
						row.ItemCode = good.matItem.MTCode.Trim();
						row.ItemNameFromDirectory = good.matItem.Caption.Trim();
						row.UnitCodeFromDirectory = good.materialUnit.QntUnit;
						row.UnitBriefFromDirectory = good.qntItem.Brief.Trim();
						row.CPACodeFromDirectory = good.matItem.CPACode;
						return;
					}
				}
				else
				{
					var good = matList.SelectMany(matItem => matItem.QntUnits, (matItem, materialUnit) => new { matItem, materialUnit })
								.Join(qntList,
										r => r.materialUnit.QntUnit,
										qntItem => qntItem.Code,
										(r, qntItem) => new { r.matItem, r.materialUnit, qntItem })
								.FirstOrDefault(r => r.matItem.Caption.Trim().Equals(itemName) && r.qntItem.Brief.Trim().Equals(unitBrief));
					if (good != null)
					{
						row.ItemID = good.matItem.Id;
						row.ItemType = good.matItem.Type;
						row.ItemCode = good.matItem.MTCode.Trim();
						row.ItemNameFromDirectory = good.matItem.Caption.Trim();
						row.UnitCodeFromDirectory = good.materialUnit.QntUnit;
						row.UnitBriefFromDirectory = good.qntItem.Brief.Trim();
						row.CPACodeFromDirectory = good.matItem.CPACode;
						return;
					}
				}
			}
			else if (_ignoreCase)
			{
				// Name-only searches on Caption, case-insensitive here and exact in the else
				// branch below.
				var good = matList.FirstOrDefault((p => p.Caption.Trim().Equals(itemName, StringComparison.CurrentCultureIgnoreCase)));
				if (good != null)
				{
					row.ItemID = good.Id;
					row.ItemType = good.Type;
					row.ItemCode = good.MTCode.Trim();
					row.ItemNameFromDirectory = good.Caption.Trim();
					row.UnitCodeFromDirectory = good.Unit;
					row.UnitBriefFromDirectory = good.UnitRow.Brief.Trim();
					row.CPACodeFromDirectory = good.CPACode;
					return;
				}
			}
			else
			{
				var good = matList.FirstOrDefault((p => p.Caption.Trim().Equals(itemName)));
				if (good != null)
				{
					row.ItemID = good.Id;
					row.ItemType = good.Type;
					row.ItemCode = good.MTCode.Trim();
					row.ItemNameFromDirectory = good.Caption.Trim();
					row.UnitCodeFromDirectory = good.Unit;
					row.UnitBriefFromDirectory = good.UnitRow.Brief.Trim();
					row.CPACodeFromDirectory = good.CPACode;
					return;
				}
			}
		}

		/// <summary>
		/// Shows the right modal browser for the clicked column and copies the choice into
		/// e.NewValue and the directory fields.
		/// </summary>
		void ReceivedTaxInvoiceGrid_ClickDropDown(object sender, DocumentGridClickDropDownEventArgs e)
		{
			var row = _grid.Grid.GetRow(e.RowHandle) as SpecificationRow;
			if (Equals(e.Column, _itemCodeCol))
			{
				GoodsFilter filt = null;
				// Services browse services; any other type, including an empty one, browses goods.
				if (row.ItemType == ItemTypesSE.Services.Value)
				{
					filt = new GoodsFilter(true, ItemTypesSE.Services.Value, "", false, "", true, "");
				}
				else
				{
					filt = new GoodsFilter(true, ItemTypesSE.Goods.Value, "", false, "", true, "");
				}
				ModalBrowser good = new ModalBrowser(filt, false, true)
				{
					LookUpValue = e.Value,
					Owner = e.Owner,
					Left = e.Left,
					Top = e.Top
				};
				if (good.Show(false))
				{
					e.NewValue = filt.ValueMember(good.SelectedRowIndex);
					var item = TradeSettings.TradeCacheService.Material.GetItem(e.NewValue);
					// A choice missing from the material cache leaves the row unlinked. On a
					// match, the row's type is not updated here, unlike a typed code.
					if (item == null)
					{
						row.ItemID = -1;
						row.ItemNameFromDirectory = "";
						row.UnitCodeFromDirectory = "";
						row.UnitBriefFromDirectory = "";
						row.CPACodeFromDirectory = "";
						return;
					}
					row.ItemID = item.Id;
					row.ItemNameFromDirectory = item.Caption;
					row.UnitCodeFromDirectory = item.Unit;
					row.UnitBriefFromDirectory = item.UnitRow.Brief;
					row.CPACodeFromDirectory = item.CPACode;
				}
			}
			else if (Equals(e.Column, _itemTypeNameCol))
			{
				SmartEnum filt = new SmartEnum(typeof(GoodsTypesSE), null, false, '0', false, default, default, null, null, true, null);
				ModalBrowser goodType = new ModalBrowser(filt, false, true)
				{
					LookUpValue = e.Value,
					Owner = e.Owner,
					Left = e.Left,
					Top = e.Top
				};
				if (goodType.Show(false))
				{
					// The cell shows the service or material label, and the raw type value goes
					// into ItemType.
					e.NewValue = Convert.ToString(filt.ValueMember((goodType.SelectedRowIndex)) == ItemTypesSE.Services.Value ? QuataVik.SME.Common.Resources.Service : Trade.Common.Resources.MaterialValue);
					row.ItemType = filt.ValueMember((goodType.SelectedRowIndex));
					// An existing code is looked up again so the directory fields are refreshed. A
					// code missing from the cache leaves them as they were.
					if (!string.IsNullOrWhiteSpace(row.ItemCode))
					{
						var item = TradeSettings.TradeCacheService.Material.GetItem(row.ItemCode);

						if (item != null)
						{
							row.ItemID = item.Id;
							row.ItemNameFromDirectory = item.Caption;
							row.UnitCodeFromDirectory = item.Unit;
							row.UnitBriefFromDirectory = item.UnitRow.Brief;
							row.CPACodeFromDirectory = item.CPACode;
						}
					}
				}
			}
			else if (Equals(e.Column, _unitBriefCol))
			{
				// Lists units for the row's item code and preselects the current directory unit.
				MTQntUnits units = new DropDown.MTQntUnits(row.ItemCode, false, false, "", "0", true);
				ModalBrowser unit = new ModalBrowser(units, false, true)
				{
					LookUpValue = row.UnitCodeFromDirectory,
					Owner = e.Owner,
					Left = e.Left,
					Top = e.Top
				};
				if (unit.Show(false))
				{
					// The chosen code is trimmed. Only a code found in the unit cache updates the
					// row; the cell then shows its brief.
					var unitCode = units.ValueMember((unit.SelectedRowIndex))?.Trim();
					var item = TradeSettings.TradeCacheService.QntUnit.GetItem(unitCode);
					if (item != null)
					{
						row.UnitCodeFromDirectory = item.Code;
						e.NewValue = item.Brief;
					}
				}
			}
		}
		/// <summary>
		/// Rebuilds PO.Items from the grid rows after the base fill. Existing items are cleared
		/// first, so removed rows disappear.
		/// </summary>
		protected override void FillDocument(StoreRequest sr)
		{
			base.FillDocument(sr);
			PO.Items.Clear();
			foreach (var row in this._receivedTaxInvoiceList)
			{
				// ItemID is looked up again from the cache by code rather than copied, giving -1
				// for an empty or unknown code.
				PO.Items.Add(new TaxDocument.SpecificationRow
				{
					ItemType = row.ItemType,
					ItemTypeName = row.ItemTypeName,
					ItemCode = row.ItemCode,
					ItemID = TradeSettings.TradeCacheService.Material.GetItem(row.ItemCode)?.Id ?? -1,
					UnitCodeFromDirectory = row.UnitCodeFromDirectory,
					ItemExternalCode = row.ItemExternalCode,
					ItemName = row.ItemName,
					UnitID = row.UnitID,
					UnitBrief = row.UnitBrief,
					Volume = row.Volume,
					Quantity = row.Quantity,
					Price = row.Price,
					Discount = row.Discount,
					Sum = row.Sum,
					TarePrice = row.TarePrice,
					ExciseRate = row.ExciseRate,
					Excise = row.Excise,
					VAT = row.VAT,
					SumVAT = row.SumVAT,
					TotalSum = row.TotalSum,
					RowNum = row.RowNum,
					DealType = row.DealType,
					CPACode = row.CPACode,
					ItemNameFromDirectory = row.ItemNameFromDirectory,
					UnitBriefFromDirectory = row.UnitBriefFromDirectory,
					CPACodeFromDirectory = row.CPACodeFromDirectory
				});
			}
		}
		/// <summary>
		/// Checks that a child document may be created from this invoice, then hands creation to
		/// CreateBasedOnDocHelper.
		/// </summary>
		protected override void CreateChildDocument(short childDocType, ReceivedTaxInvoice baseDoc)
		{
			base.CreateChildDocument(childDocType, baseDoc);
			try
			{
				// If children already exist, the user must confirm. No, which is also the default,
				// aborts.
				if ((Settings.DocumentService.GetChildrenDocsCount(PO.ISN) != 0) && (MessageBox.Show(QuataVik.SME.Common.Resources.AlreadyDocBased, Trade.Common.Resources.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.No))
					return;

				foreach (var row in _receivedTaxInvoiceList)
				{
					if (string.IsNullOrWhiteSpace(row.ItemCode))
					{
						// Asks once, at the first row without a code. Any answer other than No
						// continues with all rows; No aborts.
						if (MessageBox.Show(QuataVik.SME.Common.Resources.ExistsRowsWithoutCodeMapping, Trade.Common.Resources.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) != MessageBoxResult.No)
							break;

						return;
					}
				}
				// A corrector invoice may only create a return to supplier, and a normal invoice
				// may create anything except that. Either violation raises an ASException, which
				// is reported below.
				if (((ReceivedTaxInvoice)this.PO).IsCorrector)
				{
					if (childDocType != DocumentTypeSE.MTReturnToSupplier.Value)
						throw new ASException(Trade.Common.Resources.CreateRetToSuppForCorrInv);
				}
				else
				{
					if (childDocType == DocumentTypeSE.MTReturnToSupplier.Value)
						throw new ASException(Trade.Common.Resources.ReturnToSuppvalidate);
				}
				CreateBasedOnDocHelper.CreateDocument(DocumentTypeSE.FromValue(childDocType),
					PO.ISN,
					this.DVPID);
			}
			catch (Exception exc)
			{
				Settings.ErrorHandler(exc, true);
			}
		}
		#region Обработки

		/// <summary>
		/// Opens the linked-documents list for this invoice, named by its document type caption
		/// when that value is known.
		/// </summary>
		protected override void BarButtonDocumentLinkedList_ItemClick(object sender, ItemClickEventArgs e)
		{
			base.BarButtonDocumentLinkedList_ItemClick(sender, e);
			string name = "";
			if (DocumentTypeSE.TryFromValue(PO.POType, out DocumentTypeSE caption))
			{
				name = caption.Caption;
			}

			DocumentLinkedList documents = new DocumentLinkedList
			{
				DocISN = PO.ISN,
				DocumentTypeName = name,
				BaseDocISN = PO.ParentDocs.FirstOrDefault().Key,
				DocDate = Convert.ToString(PO.DocDate),
				DocOwner = Common.Parameters.ParametersExtensions.DenyAccessToOtherOwnerDocs(Settings.ParametersService) ? Settings.LoginService.UserName : null
			};
			documents.Show(true, false, null, false);
			// Moves keyboard focus to the list's data view panel so it can be used at once.
			Keyboard.Focus(documents.DVP);
		}
		#endregion
		/// <summary>
		/// Shows both extra ribbon pages and puts the jump-to button on the toolbar. This depends
		/// on _barButtonJumpTo having already been created in AddItemsToRibbon.
		/// </summary>
		protected override void AddToolbarItems()
		{
			base.AddToolbarItems();
			this._ribbonPageOther.IsVisible = true;
			this._ribbonPageForOther.IsVisible = true;
			base.Ribbon.ToolbarItemLinks.Add(this._barButtonJumpTo.ConvertForToolbar("t_doc_JumpTo_16.svg", true));
		}
		protected override void AddItemsToRibbon()
		{
			base.AddItemsToRibbon();
			CreateRibbonPageGroupActions();
			CreateRibbonPageGroupReports();

			//Обработки
			BarSubItem barSubItem = new BarSubItem();
			// The jump-to button opens the all-documents journal. Its parameters are set in
			// LoadDataToControls and SetReportBarButtonsProperties.
			_barButtonJumpTo = new ReportBarButtonItem(DataProviderTypeSE.AllDocumentsJournal.Value, false, QuataVik.SME.Common.Resources.JumpTo, null, "doc_JumpTo_16.svg", "doc_JumpTo_32.svg");
			_barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref barSubItem);
		}

		protected override void SetReportBarButtonsProperties()
		{
			base.SetReportBarButtonsProperties();
			this._barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>(4)
			{
				new PropertyWithValue("DocTypeParam", this.PO.POType.ToString()),
				new PropertyWithValue("StartDate", PO.DocDate.ToString()),
				new PropertyWithValue("EndDate", PO.DocDate.ToString()),
				new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString())
			};
		}

		/// <summary>
		/// Enables or disables the jump-to button together with the base report buttons.
		/// </summary>
		protected override void SetReportBarButtonsEnable(bool isEnabled)
		{
			base.SetReportBarButtonsEnable(isEnabled);
			_barButtonJumpTo.IsEnabled = isEnabled;
		}
		/// <summary>
		/// After a store, updates this document's row in the owning data view panel, if the panel
		/// is found, and refreshes the UI caches of the partner-goods directory.
		/// </summary>
		protected override void AfterStore(StoreRequest sr, bool isNewDocument)
		{
			base.AfterStore(sr, isNewDocument);
			//Update DV
			Settings.HostingEnvironment.FindDataViewPanel(DVPID)?.Update(this.PO.ISN);
			Settings.DirectoryService.RefreshDirectoryUICaches(DirectoryTypeSE.PartnersGood.Value);
		}

		/// <summary>
		/// Barcode input is ignored while the grid is read-only.
		/// </summary>
		public override void OnScanner(string scannerData)
		{
			if (!_grid.IsReadOnly)
			{
				ReadBarcode(scannerData);
			}
		}


		/// <summary>
		/// Links the focused row to the item found by a scanned barcode, using the unit encoded in
		/// the barcode rather than the item's main unit.
		/// </summary>
		void ReadBarcode(string scannerData)
		{
			SpecificationRow row;

			try
			{
				object objectSelectedRow;
				objectSelectedRow = _grid.Grid.GetRow(_taxDocumentTableView.FocusedRowHandle);
				row = objectSelectedRow as SpecificationRow;
				if (row == null)
				{
					return;
				}
				// A pending cell edit is committed first, so it does not overwrite the values set
				// from the barcode.
				if (_taxDocumentTableView.IsEditing)
				{
					_taxDocumentTableView.CommitEditing();
				}
				// The lookup runs later on the dispatcher, so errors inside it need their own
				// handler; the outer try does not cover it.
				this.Dispatcher.BeginInvoke((Action)(() =>
				{
					try
					{
						decimal unitNumerator;
						string unitCode;
						string unitBrief;
						// scannerData is passed by ref, so the error message shows the value as it
						// stands after the lookup.
						var matItem = DocumentHelpers.TryGetItemByBarCode(ref scannerData, out unitNumerator, out unitCode, out unitBrief);
						if (matItem == null)
						{
							throw new ASException(string.Format(QuataVik.SME.Common.Resources.ErrBarCodeNotExist, scannerData));
						}
						row.ItemType = matItem.Type;
						row.ItemID = matItem.Id;
						row.ItemCode = matItem.MTCode;
						row.ItemNameFromDirectory = matItem.Caption;
						row.UnitCodeFromDirectory = unitCode;
						row.UnitBriefFromDirectory = unitBrief;
						row.CPACodeFromDirectory = matItem.CPACode;
						ChangeItemCodeColumnAdditonalView(row.ItemType);

						this._grid.View.CommitEditing();
					}
					catch (Exception ex)
					{
						Settings.ErrorHandler(ex, true);
					}
				}));
			}
			catch (Exception ex)
			{
				Settings.ErrorHandler(ex, true);
			}
		}
	}
}
