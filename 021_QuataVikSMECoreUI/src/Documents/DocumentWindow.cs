/*
 * Provides a base editing window for documents of type T, built on POWindow<T>. It resolves the
 * document definition from the window's own type and decides the view mode from user permissions
 * and the working period. It adds optional ribbon and toolbar buttons for child documents, linked
 * documents, internet-bank actions and e-invoicing. Saving runs in a fixed order: validate, fill
 * the document, the BeforeStore hook, StoreAndLoad, AfterStore, then a data-view refresh. Derived
 * windows fill in the empty virtual handlers and must create a ribbon group before adding its
 * buttons. Entry grids join validation, refresh and save-error handling through the public events.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.Models.InternetBank;
using QuataVik.SME.Common.Models.SmartEnums;
using QuataVik.SME.Common.Models.UserAccess;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Constants;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Core.UI.Services;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Ribbon;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace QuataVik.SME.Core.UI.Documents
{
	public abstract class DocumentWindow<T> : POWindow<T> where T : Document, new()
	{
		#region delegates

		public delegate void RefreshRequiredEntriesGridsEventHandler();

		public delegate void InnerValidateEntriesControlEventHandler(System.Windows.Controls.Control myControl, StoreRequest sr);

		public delegate void RefreshSystemGeneratedEntriesEventHandler(ASException ex);

		public delegate void CallErrorOnSaveExceptionEventEventHandler(ASException ex);

		public delegate void ClearEntriesRowsEventHandler();

		/// <summary>
		/// Raised from RefreshRequiredGrids, after the base grids have been refreshed.
		/// </summary>
		public event RefreshRequiredEntriesGridsEventHandler RefreshRequiredEntriesGrids;

		/// <summary>
		/// Raised from CustomControlValidate with a new StoreRequest whose State is Draft or
		/// Processed, following the draft flag.
		/// </summary>
		public event InnerValidateEntriesControlEventHandler InnerValidateEntriesControl;

		/// <summary>
		/// Raised only when InnerSave catches an ASException that carries a field name and the
		/// StoreRequest has RegenerateEntries set.
		/// </summary>
		public event RefreshSystemGeneratedEntriesEventHandler RefreshSystemGeneratedEntries;

		/// <summary>
		/// Raised when a caught ASException has no field name and its message equals the generic
		/// ErrorInSave text, which is also the message used when validation fails without its own
		/// text.
		/// </summary>
		public event ClearEntriesRowsEventHandler ClearEntriesRows;

		/// <summary>
		/// Raised for every ASException caught in InnerSave, after focus and entry handling, just
		/// before it returns false.
		/// </summary>
		public event CallErrorOnSaveExceptionEventEventHandler CallErrorOnSaveExceptionEvent;

		#endregion delegates

		/// <summary>
		/// Փաստաթղթի սահմանումը
		/// </summary>
		protected DocDefinition _definition;

		/// <summary>
		/// Document number editor; SetNextDocumentNumber writes into it whenever the definition has
		/// a next-number parameter, so it must be assigned by then.
		/// </summary>
		protected ButtonEditExt _docNum;

		public DateEditControl _date;

		/// <summary>
		/// Stays null unless ConstructUI finds child document types; AddToolbarItems checks it for
		/// null.
		/// </summary>
		protected BarButtonItem _barButtonCreateBasedOnDoc;

		/// <summary>
		/// Stays null unless ConstructUI finds linked types; SetReportBarButtonsEnable and
		/// AddToolbarItems check it for null.
		/// </summary>
		protected BarButtonItem _barButtonDocumentLinkedList;

		/// <summary>
		/// Created lazily by CreateRibbonPageGroupIBActions through AddIBRibbonPage.
		/// </summary>
		protected RibbonPage _ribbonPageIB;

		protected RibbonPageGroup _ribbonPageGroupIBActions;

		/// <summary>
		/// The e-invoicing page and group follow the same lazy pattern as the internet-bank ones.
		/// </summary>
		protected RibbonPage _ribbonPageEInvoicing;
		protected RibbonPageGroup _ribbonPageGroupEInvoicing;
		/// <summary>
		/// The five internet-bank buttons are all assigned together in AddIBBarButtons.
		/// </summary>
		protected BarButtonItem _barButtonExportToBank;

		protected BarButtonItem _barButtonRefreshIBState;
		protected BarButtonItem _barButtonSign;
		protected BarButtonItem _barButtonDeleteFromIB;
		protected BarButtonItem _barButtonCancel;

		/// <summary>
		/// AddEInvoicingBarButtons creates these three together, so AddToolbarItems tests only the
		/// first one for null before using all three.
		/// </summary>
		protected BarButtonItem _barButtonExportToEInvoicing;
		protected BarButtonItem _barButtonEInvoicingSettings;
		protected BarButtonItem _barButtonExportedInvoiceButton;

		public override bool StoredInDb => PO.StoredInDb;

		public override byte State => PO.State;

		/// <summary>
		/// CheckDocsSavedModeBeforeOperation uses this to treat a draft or deleted document like an
		/// unsaved one.
		/// </summary>
		public bool IsDraftOrDeleted => State == DocumentStateSE.Draft ||
										State == DocumentStateSE.Deleted;

		/// <summary>
		/// While true, OnEdit and AfterStore write the document into history; derived windows may
		/// override it.
		/// </summary>
		protected override bool WriteInHistory => true;

		/// <summary>
		/// Lazily maps the runtime window type to a POType and resolves that type's definition. The
		/// TryResolve result is discarded, so a failed lookup leaves the field null and the lookup
		/// runs again on the next access. ConstructUI and SetNextDocumentNumber read the
		/// _definition field directly, so they see null unless this property has been read first.
		/// </summary>
		public override DocDefinition Definition
		{
			get
			{
				if (_definition == null)
				{
					DefinitionMappingsService.IsDocumentWindow(GetType(), out short POType);
					_ = DefinitionMappingsService.TryResolveDocumentDefinition(POType, out _definition);
				}

				return _definition;
			}
		}

		/// <summary>
		/// Defaults to false; a derived window must override it before ConstructUI adds the
		/// create-based-on button.
		/// </summary>
		protected virtual bool AllowCreateChildDoc { get; }

		/// <summary>
		/// Defaults to true; ConstructUI still needs at least one linked child or base type before
		/// it adds the button.
		/// </summary>
		protected virtual bool ShowLinkedDocsFunction { get; } = true;

		/// <summary>
		/// Հաշվեհամարի նախաձայնման տվյալների աղբյուրը
		/// </summary>
		protected DocNumOfferSource _docNumOfferSource = DocNumOfferSource.FromParam;

		public DocumentWindow()
			: base()
		{
		}

		public DocumentWindow(T doc)
			: base(doc)
		{
			PO = doc;
		}

		/// <summary>
		/// The base setup runs first, then the editor receives an offered number.
		/// </summary>
		protected override void OnNew()
		{
			base.OnNew();

			SetNextDocumentNumber();
		}

		/// <summary>
		/// Swaps in a fresh empty document of the same POType before the base resets the window, so
		/// the base and the number offer both work on the new instance.
		/// </summary>
		protected override void OnNewAfterSave()
		{
			PO = Settings.DocumentService.Create<T>(Definition.POType);

			base.OnNewAfterSave();

			SetNextDocumentNumber();
		}

		/// <summary>
		/// Opening an existing document for editing records it in history when WriteInHistory
		/// holds.
		/// </summary>
		protected override void OnEdit()
		{
			base.OnEdit();

			if (WriteInHistory)
			{
				HistoryHelpers.WriteDocumentItemInHistory(PO);
			}
		}

		public override void Show(WindowViewMode? viewMode = null, bool disableGridValidators = false)
		{
			// With no mode given, a stored document opens in Edit and an unstored one opens in
			// NewCreate.
			viewMode ??= StoredInDb ? WindowViewMode.Edit : WindowViewMode.NewCreate;
			// Permission and period checks run only for a positive POType; any other value goes
			// straight to base.Show with the chosen mode.
			if (PO.POType > 0)
			{
				POPermission permissions = Settings.UserAccessService.GetDocumentPermission(PO.POType);
				if (viewMode == WindowViewMode.NewCreate || viewMode == WindowViewMode.NewAfterSave)
				{
					if (!permissions.AllowAdd)
					{
						// Creating without AllowAdd throws ASException code 20008, and the window
						// is not shown.
						throw new ASException(string.Format(Common.Resources.DontHavePermissionToCreatePO, Definition.Caption), 20008);
					}
				}

				if (viewMode == WindowViewMode.Edit)
				{
					// Example: a stored document opened by a user with AllowView but without
					// AllowEdit is switched to View, and the working-period check is skipped.
					if (!permissions.AllowEdit && permissions.AllowView)
					{
						viewMode = WindowViewMode.View;
					}
					else
					{
						// Any exception from the working-period check is swallowed and the
						// document opens read-only; documents with DateOnly.MinValue as date skip
						// the check.
						try
						{
							if (PO.DocDate != DateOnly.MinValue)
							{
								Settings.CommonCoreHelper.CheckWorkingPeriod(PO.DocDate);
							}
						}
						catch
						{
							viewMode = WindowViewMode.View;
						}
					}
				}
			}

			// Convert.ToBoolean turns a null setting into false, so recording is off when the
			// config or flag is missing. The logged mode is the final one after the permission
			// checks.
			if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
			{
				CallsRecordingHelper.RecordCallStepInFile(
						PO.POName + " (" + Definition.POType +
						") document window show with " + viewMode + " view mode start");
			}
			base.Show(viewMode, disableGridValidators);

			if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
			{
				CallsRecordingHelper.RecordCallStepInFile(
						PO.POName + " (" + Definition.POType +
						") document window show with " + viewMode + " view mode finished");
			}

			// The definition export runs after base.Show so the controls it collects already
			// exist.
			if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordDocumentDefinition))
			{
				CallsRecordingHelper.ExportDocumetWindowDefinition(
						PO.POName,
						Caption,
						GetControlsInfoForRecord(true));
			}
		}

		protected override void ConstructUI()
		{
			base.ConstructUI();

			// `is { Count: > 0 }` is false for both a null and an empty list, so either one hides
			// the button.
			var haveChildDocTypes = Settings.DocumentService.GetChildDocTypes(_definition, false, true) is { Count: > 0 };
			if (AllowCreateChildDoc & haveChildDocTypes)
			{
				CreateRibbonPageGroupActions();
				_barButtonCreateBasedOnDoc = new BarButtonItem()
				{
					Content = Common.Resources.CreateBasedOnDoc,
					KeyGesture = HotKeys.WithModifier.Control_Shift_Y,
					Glyph = ImageService.GetImage("doc_based_on_16.svg"),
					LargeGlyph = ImageService.GetImage("doc_based_on_32.svg"),
				};
				_barManager.Items.Add(_barButtonCreateBasedOnDoc);
				_ribbonPageGroupActions.ItemLinks.Add(_barButtonCreateBasedOnDoc.CreateLink());
				// SafeDocumentEventHandler wraps the click together with this window.
				_barButtonCreateBasedOnDoc.ItemClick += new SafeDocumentEventHandler<DevExpress.Xpf.Bars.ItemClickEventArgs>(BarButtonCreateBasedOnDoc_ItemClick, this).Handler;
			}

			// The linked-documents button appears when either the child-type or the base-type
			// query, both run with the other flag pair, returns at least one row.
			if (ShowLinkedDocsFunction && ((Settings.DocumentService.GetChildDocTypes(_definition, true, false) is { Count: > 0 }) ||
										   (Settings.DocumentService.GetBaseDocTypes(_definition, true, false) is { Count: > 0 })))
			{
				CreateRibbonPageGroupReports();
				_barButtonDocumentLinkedList = new()
				{
					Content = Common.Resources.LinkedDoc,
					Glyph = ImageService.GetImage("report_link_16.svg"),
					LargeGlyph = ImageService.GetImage("report_link_32.svg"),
				};
				_barManager.Items.Add(_barButtonDocumentLinkedList);
				_ribbonPageGroupReports.ItemLinks.Add(_barButtonDocumentLinkedList.CreateLink());
				_barButtonDocumentLinkedList.ItemClick += new SafeDocumentEventHandler<DevExpress.Xpf.Bars.ItemClickEventArgs>(BarButtonDocumentLinkedList_ItemClick, this).Handler;
			}
		}

		/// <summary>
		/// Only the linked-list button follows isEnabled. The internet-bank buttons ignore it and
		/// are enabled exactly when the window is not in View mode. Example: View mode with
		/// isEnabled true turns the linked list on and Send off.
		/// </summary>
		protected override void SetReportBarButtonsEnable(bool isEnabled)
		{
			if (_barButtonDocumentLinkedList != null)
			{
				_barButtonDocumentLinkedList.IsEnabled = isEnabled;
			}

			if (_barButtonExportToBank != null)
			{
				_barButtonExportToBank.IsEnabled = _viewMode != WindowViewMode.View;
			}

			if (_barButtonRefreshIBState != null)
			{
				_barButtonRefreshIBState.IsEnabled = _viewMode != WindowViewMode.View;
			}

			if (_barButtonSign != null)
			{
				_barButtonSign.IsEnabled = _viewMode != WindowViewMode.View;
			}

			if (_barButtonDeleteFromIB != null)
			{
				_barButtonDeleteFromIB.IsEnabled = _viewMode != WindowViewMode.View;
			}

			if (_barButtonCancel != null)
			{
				_barButtonCancel.IsEnabled = _viewMode != WindowViewMode.View;
			}
		}

		/// <summary>
		/// Toolbar copies are added in a fixed order: the e-invoicing trio, create-based-on, linked
		/// list, then the internet-bank buttons, each only if it exists.
		/// </summary>
		protected override void AddToolbarItems()
		{
			base.AddToolbarItems();

			if (_barButtonExportToEInvoicing != null)
			{
				Ribbon.ToolbarItemLinks.Add(_barButtonExportToEInvoicing.ConvertForToolbar("t_doc_export_16.svg", true));
				Ribbon.ToolbarItemLinks.Add(_barButtonEInvoicingSettings.ConvertForToolbar("t_page_white_gear_16.svg", true));
				Ribbon.ToolbarItemLinks.Add(_barButtonExportedInvoiceButton.ConvertForToolbar("t_TaxService_16.svg", true));
			}

			if (_barButtonCreateBasedOnDoc != null)
			{
				Ribbon.ToolbarItemLinks.Add(_barButtonCreateBasedOnDoc.ConvertForToolbar("t_doc_based_on_16.svg", true));
			}

			if (_barButtonDocumentLinkedList != null)
			{
				Ribbon.ToolbarItemLinks.Add(_barButtonDocumentLinkedList.ConvertForToolbar("t_report_link_16.svg", true));
			}

			if (_barButtonExportToBank != null)
			{
				Ribbon.ToolbarItemLinks.Add(_barButtonExportToBank.ConvertForToolbar("t_doc_export_16.svg", true));
			}

			if (_barButtonRefreshIBState != null)
			{
				Ribbon.ToolbarItemLinks.Add(_barButtonRefreshIBState.ConvertForToolbar("t_doc_update_16.svg", true));
			}

			if (_barButtonSign != null)
			{
				Ribbon.ToolbarItemLinks.Add(_barButtonSign.ConvertForToolbar("t_doc_accept_16.svg", true));
			}

			if (_barButtonDeleteFromIB != null)
			{
				Ribbon.ToolbarItemLinks.Add(_barButtonDeleteFromIB.ConvertForToolbar("t_doc_delete_16.svg", true));
			}

			if (_barButtonCancel != null)
			{
				Ribbon.ToolbarItemLinks.Add(_barButtonCancel.ConvertForToolbar("t_doc_cancel_16.svg", true));
			}
		}

		/// <summary>
		/// Idempotent: the page and the group are each created once. It must run before
		/// AddIBBarButtons, which adds links to the group.
		/// </summary>
		protected void CreateRibbonPageGroupIBActions()
		{
			if (_ribbonPageIB == null)
			{
				AddIBRibbonPage();
			}

			if (_ribbonPageGroupIBActions == null)
			{
				_ribbonPageGroupIBActions = new()
				{
					AllowCollapse = false,
					Caption = Common.Resources.Operations,
				};

				_ribbonPageIB.Groups.Add(_ribbonPageGroupIBActions);
			}
		}

		/// <summary>
		/// The ??= keeps an existing page, but Pages.Add runs on every call, so callers go through
		/// CreateRibbonPageGroupIBActions, which only calls this while the page field is null. The
		/// page goes into the first ribbon category.
		/// </summary>
		protected void AddIBRibbonPage()
		{
			_ribbonPageIB ??= new()
			{
				CaptionTemplate = (DataTemplate)Settings.GenericResources["RibbonPageHeaderTemplate"],
			};

			Ribbon.Categories[0].Pages.Add(_ribbonPageIB);

			_ribbonPageIB.Caption = Common.Resources.InternetBank;
		}

		/// <summary>
		/// Requires _ribbonPageGroupIBActions to exist. Buttons are linked into the group directly
		/// and, unlike the ConstructUI buttons, are not added to _barManager.Items. Each click goes
		/// through SafeEventHandler to an empty virtual handler that a derived window overrides.
		/// </summary>
		protected void AddIBBarButtons()
		{
			_barButtonExportToBank = new()
			{
				Content = Common.Resources.Send,
				Glyph = ImageService.GetImage("doc_export_16.svg"),
				LargeGlyph = ImageService.GetImage("doc_export_32.svg"),
			};
			_ribbonPageGroupIBActions.ItemLinks.Add(_barButtonExportToBank.CreateLink());
			_barButtonRefreshIBState = new()
			{
				Content = Common.Resources.Refresh,
				Glyph = ImageService.GetImage("doc_update_16.svg"),
				LargeGlyph = ImageService.GetImage("doc_update_32.svg"),
			};
			_ribbonPageGroupIBActions.ItemLinks.Add(_barButtonRefreshIBState.CreateLink());
			_barButtonSign = new()
			{
				Content = Common.Resources.SignPayment,
				Glyph = ImageService.GetImage("doc_accept_16.svg"),
				LargeGlyph = ImageService.GetImage("doc_accept_32.svg"),
			};
			_ribbonPageGroupIBActions.ItemLinks.Add(_barButtonSign.CreateLink());
			_barButtonDeleteFromIB = new()
			{
				Content = Common.Resources.Delete,
				Glyph = ImageService.GetImage("doc_delete_16.svg"),
				LargeGlyph = ImageService.GetImage("doc_delete_32.svg"),
			};
			_ribbonPageGroupIBActions.ItemLinks.Add(_barButtonDeleteFromIB.CreateLink());
			_barButtonCancel = new()
			{
				Content = Common.Resources.CancelPayment,
				Glyph = ImageService.GetImage("doc_cancel_16.svg"),
				LargeGlyph = ImageService.GetImage("doc_cancel_32.svg"),
			};
			_ribbonPageGroupIBActions.ItemLinks.Add(_barButtonCancel.CreateLink());

			_barButtonExportToBank.ItemClick += new SafeEventHandler<DevExpress.Xpf.Bars.ItemClickEventArgs>(BarButtonExportToBank_ItemClick).Handler;
			_barButtonRefreshIBState.ItemClick += new SafeEventHandler<DevExpress.Xpf.Bars.ItemClickEventArgs>(BarButtonRefreshIBState_ItemClick).Handler;
			_barButtonSign.ItemClick += new SafeEventHandler<DevExpress.Xpf.Bars.ItemClickEventArgs>(BarButtonSign_ItemClick).Handler;
			_barButtonDeleteFromIB.ItemClick += new SafeEventHandler<DevExpress.Xpf.Bars.ItemClickEventArgs>(BarButtonDeleteFromIB_ItemClick).Handler;
			_barButtonCancel.ItemClick += new SafeEventHandler<DevExpress.Xpf.Bars.ItemClickEventArgs>(BarButtonCancel_ItemClick).Handler;
		}

		/// <summary>
		/// Same idempotent page-then-group sequence as the internet-bank variant, for the
		/// e-invoicing page.
		/// </summary>
		protected void CreateRibbonPageGroupEInvoicing()
		{
			if (_ribbonPageEInvoicing == null)
			{
				AddEInvoicingRibbonPage();
			}

			if (_ribbonPageGroupEInvoicing == null)
			{
				_ribbonPageGroupEInvoicing = new()
				{
					AllowCollapse = false,
					Caption = Common.Resources.Operations,
				};

				_ribbonPageEInvoicing.Groups.Add(_ribbonPageGroupEInvoicing);
			}
		}

		protected void AddEInvoicingRibbonPage()
		{
			_ribbonPageEInvoicing ??= new()
			{
				CaptionTemplate = (DataTemplate)Settings.GenericResources["RibbonPageHeaderTemplate"],
			};

			Ribbon.Categories[0].Pages.Add(_ribbonPageEInvoicing);

			_ribbonPageEInvoicing.Caption = Common.Resources.EInvoicing;
		}

		/// <summary>
		/// Requires _ribbonPageGroupEInvoicing to exist; the submitted-invoice button's handler
		/// takes RoutedEventArgs rather than ItemClickEventArgs.
		/// </summary>
		protected void AddEInvoicingBarButtons()
		{
			_barButtonExportToEInvoicing = new()
			{
				Content = Common.Resources.Export,
				Glyph = ImageService.GetImage("doc_export_16.svg"),
				LargeGlyph = ImageService.GetImage("doc_export_32.svg"),
			};
			_ribbonPageGroupEInvoicing.ItemLinks.Add(_barButtonExportToEInvoicing.CreateLink());
			_barButtonExportToEInvoicing.ItemClick += new SafeEventHandler<DevExpress.Xpf.Bars.ItemClickEventArgs>(BarButtonExportToEInvoicing_ItemClick).Handler;

			_barButtonEInvoicingSettings = new()
			{
				Content = Common.Resources.Settings,
				Glyph = ImageService.GetImage("page_white_gear_16.svg"),
				LargeGlyph = ImageService.GetImage("page_white_gear_32.svg"),
			};

			_ribbonPageGroupEInvoicing.ItemLinks.Add(_barButtonEInvoicingSettings.CreateLink());
			_barButtonEInvoicingSettings.ItemClick += new SafeEventHandler<DevExpress.Xpf.Bars.ItemClickEventArgs>(BarButtonEInvoicingSettings_ItemClick).Handler;

			_barButtonExportedInvoiceButton = new()
			{
				Content = Common.Resources.SubmitedInvoice,
				Glyph = ImageService.GetImage("TaxService_line_16.svg"),
				LargeGlyph = ImageService.GetImage("TaxService_32.svg"),
			};

			_ribbonPageGroupEInvoicing.ItemLinks.Add(_barButtonExportedInvoiceButton.CreateLink());
			_barButtonExportedInvoiceButton.ItemClick += new SafeEventHandler<RoutedEventArgs>(BarButtonExportedInvoiceButton_ItemClick).Handler;
		}

		/// <summary>
		/// Draft saving is allowed or refused per document type by its definition.
		/// </summary>
		protected override bool AllowDraft()
		{
			return this.Definition.AllowStoreAsDraft;
		}

		protected override void BarButtonShowISN_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
		{
			try
			{
				// Any failure while showing the ISN goes to the shared error handler instead of
				// propagating.
				MessageBox.Show(PO.ISN.ToString(), Common.Resources.DocumentISN);
			}
			catch (Exception ex)
			{
				Settings.ErrorHandler(ex);
			}
		}

		protected override void GetPO()
		{
			// The new document comes from the document service for the definition's POType, so
			// Definition must resolve here.
			PO = Settings.DocumentService.Create<T>(Definition.POType);
		}

		protected override void RefreshRequiredGrids()
		{
			base.RefreshRequiredGrids();
			RefreshRequiredEntriesGrids?.Invoke();
		}

		/// <summary>
		/// Reloads by ISN and type, then clears IsChanged so the freshly loaded state is not
		/// treated as unsaved edits.
		/// </summary>
		protected override void ReLoad()
		{
			PO = Settings.DocumentService.Load<T>(PO.ISN, Definition.POType, true);
			IsChanged = false;
		}

		protected override bool InnerSave(bool isAsDraft = false)
		{
			if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
			{
				CallsRecordingHelper.RecordCallStepInFile(
						PO.POName + " (" + Definition.POType +
						") document window save start");
			}

			// The requested state is Draft for a draft save and Processed otherwise; validation
			// below receives the same flag.
			StoreRequest sr = new()
			{
				State = isAsDraft ? DocumentStateSE.Draft : DocumentStateSE.Processed
			};

			bool success = false;
			try
			{
				// A failed validation throws ASException with the validator's text, or with the
				// generic ErrorInSave text when that is blank; the catch below then raises
				// ClearEntriesRows for the generic case.
				if (InnerValidate(out string v, sr.State == DocumentStateSE.Draft))
				{
					// Captured before storing because StoredInDb reads PO, which is replaced by
					// the stored copy.
					bool isNewDocument = !StoredInDb;
					// Tells the store whether the current number is still the offered one or was
					// typed by the user.
					sr.DocNumOfferSource = _docNumOfferSource;
					FillDocument(sr);
					// A false result from BeforeStore cancels the save quietly: no error is shown
					// and false is returned.
					if (BeforeStore(sr))
					{
						if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordDocument))
						{
							CallsRecordingHelper.ExportDocumentWindow(PO.POName, this);
						}

						// A null result keeps the old PO and returns false, but AfterStore and the
						// panel refresh below still run.
						T storedDoc = Settings.DocumentService.StoreAndLoad<T>(PO, sr, this);
						if (storedDoc != null)
						{
							PO = storedDoc;
							success = true;
						}
						// AfterStore, and with it the history write, runs only when the
						// StoreRequest ends with StoreMode.AfterCallProcedure.
						if (sr.StoreMode == StoreMode.AfterCallProcedure)
						{
							AfterStore(sr, isNewDocument);
						}
						UpdateDataViewPanel(DVPID);

						if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
						{
							CallsRecordingHelper.RecordCallStepInFile(
									PO.POName + " (" + Definition.POType +
									") document window save finished");
						}

						return success;
					}
					else
					{
						if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
						{
							CallsRecordingHelper.RecordCallStepInFile(
									PO.POName + " (" + Definition.POType +
									") document window save finished");
						}

						return false;
					}

				}
				else
				{
					throw new ASException((string.IsNullOrWhiteSpace(v)) ? Common.Resources.ErrorInSave : v);
				}
			}
			catch (ASException ex)
			{
				Settings.ErrorHandler(ex);
				if (ex.FieldName != null)
				{
					_setFocusAfterInvalidSave = ControlByName(ex.FieldName);
					_setFocusAfterInvalidSave.SetFocus();
					if (sr.RegenerateEntries)
					{
						RefreshSystemGeneratedEntries?.Invoke(ex);
					}
				}
				else if (ex.Message == Common.Resources.ErrorInSave)
				{
					ClearEntriesRows?.Invoke();
				}

				CallErrorOnSaveExceptionEvent?.Invoke(ex);

				return false;
			}
			catch (Exception ex)
			{
				Settings.ErrorHandler(ex);
				return false;
			}
		}

		/// <summary>
		/// Always returns true; entry-grid checks for the control run through
		/// InnerValidateEntriesControl with a StoreRequest built from the draft flag.
		/// </summary>
		protected override bool CustomControlValidate(System.Windows.Controls.Control control, bool isAsDraft)
		{
			base.CustomControlValidate(control, isAsDraft);
			StoreRequest sr = new()
			{
				State = isAsDraft ? DocumentStateSE.Draft : DocumentStateSE.Processed
			};
			InnerValidateEntriesControl?.Invoke(control, sr);
			return true;
		}

		/// <summary>
		/// Hook where derived windows copy control values into PO; InnerSave and OnPrintPreview
		/// both call it before using the document.
		/// </summary>
		protected virtual void FillDocument(StoreRequest sr)
		{
			base.FillDocument(sr);
		}

		/// <summary>
		/// Writes history after the base post-store work, so the entry reflects the stored
		/// document.
		/// </summary>
		protected virtual void AfterStore(StoreRequest sr, bool isNewDocument)
		{
			base.AfterStore(sr, isNewDocument);
			if (WriteInHistory)
			{
				HistoryHelpers.WriteDocumentItemInHistory(PO);
			}
		}

		/// <summary>
		/// The panel is refreshed for the current document's ISN.
		/// </summary>
		protected override void UpdateDataViewPanel(DataViewPanel dvp)
		{
			dvp.Update(PO.ISN);
		}

		/// <summary>
		/// Default lets every save proceed; override and return false to cancel without an error.
		/// </summary>
		protected virtual bool BeforeStore(StoreRequest sr)
		{
			return true;
		}

		/// <summary>
		/// A null template does nothing. Otherwise PO is filled from the controls with an empty
		/// StoreRequest, so the preview shows unsaved edits. GetRequiredService throws if the
		/// substitution service is not registered.
		/// </summary>
		protected override void OnPrintPreview(TemplatesCacheRow template, PrintMode mode)
		{
			if (template != null)
			{
				FillDocument(new StoreRequest());
				base.OnPrintPreview(template, mode);
				var printingService = Settings.ServiceProvider.GetRequiredService<ITemplateSubstitutionService>();
				printingService.PrintPreview(PO, mode, template.Name, null, 1);
			}
		}

		protected virtual void BarButtonCreateBasedOnDoc_ItemClick(object sender, ItemClickEventArgs e)
		{
			// An unsaved or changed document must be saved first; answering No (the default) or a
			// failed save cancels the action.
			if (!PO.StoredInDb || IsChanged)
			{
				if (MessageBox.Show(Common.Resources.ForActionMustSaveDoc, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
				{
					if (!SaveDocument(false))
					{
						return;
					}
				}
				else
				{
					return;
				}
			}

			ContextMenu menu = new()
			{
				FontFamily = Settings.FontFamily,
				FontSize = Settings.GetFontSize()
			};
			List<Client.Data.SmartEnumDataProvider.DataRow> childDocTypes = Settings.DocumentService.GetChildDocTypes(_definition, false, true);

			// With one child type the document is created directly; with several, a context menu
			// centred on the window lists them, each item tagged with its Code.
			if (childDocTypes.Count == 1)
			{
				CreateChildDocument(short.Parse(childDocTypes.First().Code), PO);
				return;
			}

			foreach (Client.Data.SmartEnumDataProvider.DataRow dr in childDocTypes)
			{
				MenuItem mni = new()
				{
					Header = dr.Caption,
					Tag = dr.Code
				};
				mni.Click += new SafeDocumentEventHandler<RoutedEventArgs>(CreateChildDocument, this).Handler;
				menu.Items.Add(mni);
			}
			menu.ToolTip = Common.Resources.NewDocuments;
			menu.PlacementTarget = this;
			menu.Placement = PlacementMode.Center;
			menu.VerticalOffset = 0;
			menu.HorizontalOffset = 0;
			menu.IsOpen = true;
		}

		/// <summary>
		/// Menu click handler; the item's Tag holds the type Code, which must parse as a short.
		/// </summary>
		protected void CreateChildDocument(object sender, RoutedEventArgs e)
		{
			MenuItem mi = (MenuItem)sender;
			CreateChildDocument(short.Parse(mi.Tag.ToString()), PO);
		}

		/// <summary>
		/// Empty by default; derived windows create the child document of the given type from
		/// baseDoc.
		/// </summary>
		protected virtual void CreateChildDocument(short childDocType, T baseDoc)
		{
		}

		protected virtual void BarButtonDocumentLinkedList_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
		{
		}

		/// <summary>
		/// Clears a shown error while editing, re-offers a number, validates it and selects the
		/// text for overwriting.
		/// </summary>
		protected void DocNum_MagicClick(object sender, MagicClickEventArgs e)
		{
			if (_docNum.IsEditorActive)
			{
				_docNum.ClearError();
			}

			SetNextDocumentNumber();

			_docNum.DoValidate();
			_docNum.SelectAll();
		}

		/// <summary>
		/// A manual edit marks the number as no longer offered. If this is wired to _docNum, the
		/// EditValue assignment in SetNextDocumentNumber fires it first, and the assignment after
		/// it restores the service's source.
		/// </summary>
		protected void DocNum_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
		{
			_docNumOfferSource = DocNumOfferSource.None;
		}

		/// <summary>
		/// Does nothing when the definition has no next-number parameter. Otherwise the service
		/// returns a pair: the key is the number and the value is its offer source.
		/// </summary>
		protected virtual void SetNextDocumentNumber()
		{
			if (!_definition.NextDocNumParamId.HasValue)
			{
				return;
			}

			var nextNumData = Settings.DocumentService.GetNextDocNum(_definition.POType, NextDocNumberRelatedInfo());
			_docNum.EditValue = nextNumData.Key;
			_docNumOfferSource = nextNumData.Value;
		}

		/// <summary>
		/// Default extra input for the next-number lookup; derived windows return their own text.
		/// </summary>
		protected virtual string NextDocNumberRelatedInfo()
		{
			return "";
		}

		protected override void BarButtonExportXML_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
		{
			ValidateWithNoneAndAlsoFillDocumentForPrint(true);

			// The default file name carries month, day, hour and minute; a blank name from the
			// dialog ends the export with nothing written.
			string fileName = Settings.CommonCoreHelper.GetFileNameFromExportDialog(".xml", "XML Files (.xml)|*.xml", "Export_" + DateTime.Now.ToString("MMdd_HHmm"));
			if (!string.IsNullOrWhiteSpace(fileName))
			{
				// FileMode.Create overwrites an existing file; the bytes come from the exchange
				// API for this POType and ISN.
				using (var fs = new System.IO.FileStream(fileName, System.IO.FileMode.Create))
				{
					fs.Write(Settings.CreateApiClient().Exchange.ExportDocument(Definition.POType, POISN()));
				}
			}
		}

		/// <summary>
		/// Empty hooks wired by AddIBBarButtons; derived windows override the ones they expose.
		/// </summary>
		protected virtual void BarButtonExportToBank_ItemClick(object sender, ItemClickEventArgs e) { }
		protected virtual void BarButtonRefreshIBState_ItemClick(object sender, ItemClickEventArgs e) { }
		protected virtual void BarButtonSign_ItemClick(object sender, ItemClickEventArgs e) { }
		protected virtual void BarButtonDeleteFromIB_ItemClick(object sender, ItemClickEventArgs e) { }
		protected virtual void BarButtonCancel_ItemClick(object sender, ItemClickEventArgs e) { }

		/// <summary>
		/// Empty hooks wired by AddEInvoicingBarButtons.
		/// </summary>
		protected virtual void BarButtonExportToEInvoicing_ItemClick(object sender, ItemClickEventArgs e) { }
		protected virtual void BarButtonEInvoicingSettings_ItemClick(object sender, ItemClickEventArgs e) { }
		protected virtual void BarButtonExportedInvoiceButton_ItemClick(object sender, RoutedEventArgs e) { }

		/// <summary>
		/// Փաստաթղթի փորձագիտական պահպանումից հետո հետագա գործողության ժամանակ այն
		/// փորձագիտական/փաստացի պահպանելու տեսակի զննում
		/// եթե փաստացի չի պահպանված կամ՝ փաստացի պահպանված է sr.IsAsDraft=true տեսքով, ապա բացում է հարցման պատուհան
		/// փաստացի պահպանելու համար։
		/// </summary>
		/// <returns>True՝ փաստացի պահպանված է կամ Yes կոճակը սեղմած է հարցման պատուհանի վրա,
		/// False՝ փորձագիտական տեսքով պահպանելու No կոճակը սեղմած է հարցման պատուհանի վրա</returns>
		protected virtual bool CheckDocsSavedModeBeforeOperation()
		{
			// Unsaved changes, a never-stored document, and Draft or Deleted state all require a
			// full save before the operation continues.
			if (IsChanged || !PO.StoredInDb || IsDraftOrDeleted)
			{
				if (MessageBox.Show(Common.Resources.SaveAndContinue, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
				{
					if (!SaveDocument(false))
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}

			return true;
		}
	}
}
