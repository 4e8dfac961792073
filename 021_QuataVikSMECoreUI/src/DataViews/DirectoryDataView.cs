/*
 * Provides the shared behaviour of grid views over directory rows. It maps a directory type to its
 * definition and to the current user's permissions. It turns panel actions into calls on the
 * directory service, the data-processing request helper, the exchange API client and the print
 * template service. Each action reads the focused or selected rows of ParentViewPanel and converts
 * each row key into a typed overload argument or a JSON string. It then performs the operation and
 * updates or refreshes the panel. Derived classes supply DirectoryType and can enable PO windows,
 * barcode search or code editing through the virtual flags.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Directories;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Common.Models.PrintableElements;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews.Reports;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Core.UI.DPR;
using QuataVik.SME.Core.UI.MetaData;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Core.UI.Report;
using QuataVik.SME.Core.UI.Services;
using DevExpress.Xpf.Editors;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Input;
using Directory = QuataVik.SME.Common.Models.Directories.Directory;

namespace QuataVik.SME.Core.UI.DataViews
{
	/// <summary>
	/// Заготовочный класс для представления справочников.  
	/// Содержит базовый функционал.
	/// </summary>
	public abstract class DirectoryDataView<R, P> : DataView<R, P>
		where R : ExtendableRow, IRowWithKey, new ()
		where P : class, new ()
	{
        /// <summary>
        /// Тип справочника.
        /// </summary>
        public abstract short DirectoryType { get; }

		public override bool AllowCreatePOExtensionDefinition
		{
			get
			{
				// Extension definitions can be created for any directory whose definition marks it
				// as extendable in some way, that is, anything other than POExtendableType.None.
				return DirectoryDefinition.IsExtendable != POExtendableType.None;
			}
		}

		/// <summary>
		/// Разрешить поисчк строки по штриуоду (MTCode).
		/// </summary>
		protected virtual bool AllowFindRowByMTBarcode => false;

		/// <summary>
		/// Наименование поля с MT Кодом.
		/// </summary>
		protected virtual string MTCodeColumnName => "DisplayCode";

		/// <summary>
		/// Свойство, определяющее необходимость открытия окна справочника, как окна Экземпляра Объекта(ES). 
		/// </summary>
		protected virtual bool IsPOWindow => false;

		/// <summary>
		/// Определение справочника.
		/// </summary>
		public DirectoryDefinition DirectoryDefinition
		{
			get
			{
                // The definition is looked up again on every access and is not cached here.
                // Whatever the out parameter holds is returned whether or not the lookup
                // succeeded, which is why some callers below check it for null.
                Services.DefinitionMappingsService.TryResolveDirectoryDefinition(DirectoryType, out DirectoryDefinition definition);
                return definition;
			}
		}

        /// <summary>
        /// Значение ключа для строки справочника.
        /// </summary>
        /// <param name="row">Данные из строки.</param>
        /// <returns>Ключ.</returns>
        public virtual object GetKey(object row) => ((IRowWithKey)row).GetKey();

		public override bool AllowAdd
		{
			get
			{
				// Permissions come from the user access service per directory type; AllowView,
				// AllowEdit and AllowDelete below read the same permission record.
				return Settings.UserAccessService.GetDirectoryPermission(DirectoryType).AllowAdd;
			}
		}

		public override bool AllowView
		{
			get
			{
				return Settings.UserAccessService.GetDirectoryPermission(DirectoryType).AllowView;
			}
		}

		public override bool AllowEdit
		{
			get
			{
				return Settings.UserAccessService.GetDirectoryPermission(DirectoryType).AllowEdit;
			}
		}

		public override bool AllowCreateCopy
		{
			get
			{
				// Copying needs the right to add plus either edit or view rights, so a user with
				// only add and view rights can still copy.
				return AllowAdd && (AllowEdit || AllowView);
			}
		}

		public override bool AllowDelete
		{
			get
			{
				return Settings.UserAccessService.GetDirectoryPermission(DirectoryType).AllowDelete;
			}
		}

		public override bool AllowDeleteSelected
		{
			get
			{
				return AllowDelete;
			}
		}

		public override bool AllowPreview
		{
			get
			{
				return false;
			}
		}

		public override bool AllowDocumentHistory
		{
			get
			{
				// A directory with no resolvable definition reports no history instead of failing.
				return DirectoryDefinition?.AllowLog ?? false;
			}
		}

		public virtual bool AllowEditCodeOfDirectories => false;

		public override bool AllowExport
		{
			get
			{
				// Export needs a definition marked exchangeable and at least view or edit rights;
				// a null definition yields false.
				return DirectoryDefinition != null && DirectoryDefinition.IsExchangeable && (AllowEdit || AllowView);
			}
		}

		/// <summary>
		/// Ссылка на View Panel для отображения справочника.
		/// </summary>
		public DataViewPanel ParentViewPanel
		{
			get
			{
				// When the view is shown as a transaction panel, the panel holding the rows is the
				// transactions control of the current panel, not the current panel itself.
				if (!ShowAsTransactionPanel)
				{
					return (DataViewPanel)Settings.HostingEnvironment.CurrentViewPanel;
				}
				else
				{
					return (DataViewPanel)Settings.HostingEnvironment.CurrentViewPanel.TransactionsControl;
				}
			}
		}

		public DirectoryDataView()
		{
			// This runs in the base constructor, so the abstract DirectoryType is read before the
			// derived constructor body runs; overrides must not depend on state set there. The
			// extension definition is built only when the core cache holds an extension keyed by
			// the directory PO type and this directory type.
			if (Settings.CoreCacheService.DocumentExtensions.ItemsWithKeys.TryGetValue(
				new Common.MetaData.Document.DocumentExtensionKey(POTypeSE.Directory.Value, DirectoryType), out DocumentExtensionCacheRow documentExtensionCache))
			{
				_extensionDefinition = new DocumentExtensionDefinition(documentExtensionCache.Xml, new UI.MetaData.Environment());
			}

			// Adds the closed-row formatting once per instance, based on the definition resolved
			// for this directory type.
			AddConditionalFormatting();
		}

		/// <summary>
		/// Загрузка справочника по нтекущей строке View Panel.
		/// </summary>
		/// <returns>Загруженный справочник (Директория).</returns>
		protected Directory LoadDirectory() => LoadDirectory(ParentViewPanel.FocusedRow());

		/// <summary>
		/// Загрузка справочника по строке.
		/// </summary>
		protected Directory LoadDirectory(object row)
		{
			// The key's runtime type decides which load overload runs. Int, short and string keys
			// go to typed overloads, and any other key is serialized to JSON and sent as a string;
			// a boxed long 5, for instance, becomes the string 5.
			object key = GetKey(row);
			Directory directory;
			if (key is int)
			{
				directory = Settings.DirectoryService.Load(DirectoryType, Convert.ToInt32(key));
			}
			else if (key is short)
			{
				directory = Settings.DirectoryService.Load(DirectoryType, Convert.ToInt16(key));
			}
			else if (key is string)
			{
				directory = Settings.DirectoryService.Load(DirectoryType, Convert.ToString(key));
			}
			else
			{
				directory = Settings.DirectoryService.Load(DirectoryType, System.Text.Json.JsonSerializer.Serialize(key));
			}
			return directory;
		}

		/// <summary>
		/// Добавить.
		/// </summary>
		public override void Add()
		{
			// PO windows are shown modeless and the method returns at once; otherwise a modal
			// new-record dialog opens. Both receive the id of the panel that launched them.
			if (IsPOWindow)
			{
				var window = Settings.DirectoryService.CreatePOWindow(DirectoryType);
				window.DVPID = ParentViewPanel.Id;
				window.Show(); //открытие окна как POWindow
				return;
			}

			IDirectoryDialogWindow dialog = Settings.DirectoryService.CreateDialogWindow(DirectoryType, DialogWindowMode.NewMode);
			dialog.DVPId = ParentViewPanel.Id;
			dialog.ShowDialog();
		}

		/// <summary>
		/// Редактирование.
		/// </summary>
		public override void Edit()
		{
			// Loads the full directory for the focused row before opening it in edit mode; View
			// below differs only in the window mode.
			Settings.DirectoryService.ShowWindow(LoadDirectory(), IsPOWindow, Enums.WindowViewMode.Edit, ParentViewPanel.Id);
		}

		/// <summary>
		/// Просмотр.
		/// </summary>
		public override void View()
		{
			Settings.DirectoryService.ShowWindow(LoadDirectory(), IsPOWindow, Enums.WindowViewMode.View, ParentViewPanel.Id);
		}

		public override void CreateCopy()
		{
			// The copy is produced by the directory service from the source row's key and then
			// opened in copy mode.
			object key = GetKey(ParentViewPanel.FocusedRow());
			Directory directory;
			if (key is int)
			{
				directory = Settings.DirectoryService.CreateCopy(DirectoryType, System.Convert.ToInt32(key));
			}
			else if (key is short)
			{
				directory = Settings.DirectoryService.CreateCopy(DirectoryType, System.Convert.ToInt32(key));
			}
			else if (key is string)
			{
				directory = Settings.DirectoryService.CreateCopy(DirectoryType, System.Convert.ToString(key));
			}
			else
			{
				directory = Settings.DirectoryService.CreateCopy(DirectoryType, System.Text.Json.JsonSerializer.Serialize(key));
			}

			Settings.DirectoryService.ShowWindow(directory, IsPOWindow, Enums.WindowViewMode.Copy, ParentViewPanel.Id);
		}

		/// <summary>
		/// Удалить выбранную строку.
		/// </summary>
		public override void Delete()
		{
			string message;
			// The confirmation text names the row's code when it has one, and uses the directory
			// caption alone for blank or whitespace codes.
			var code = ((IRowWithKey)ParentViewPanel.FocusedRow()).GetCode();
			if (string.IsNullOrWhiteSpace(code))
			{
				message = String.Format(Resources.ConfDirDel, Settings.DirectoryService.GetCaption(DirectoryType));
			}
			else
			{
				message = String.Format(Resources.ConfDirDelWithCode, Settings.DirectoryService.GetCaption(DirectoryType), code);
			}

			// No is the default result, so the deletion runs only after an explicit Yes.
			if (MessageBox.Show(message, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
			{
				System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

				// The key is read again from the focused row and dispatched by type as in
				// LoadDirectory; after the delete, Update is given the deleted key.
				object key = GetKey(ParentViewPanel.FocusedRow());
				if (key is int)
				{
					Settings.DirectoryService.Delete(DirectoryType, System.Convert.ToInt32(key));
				}
				else if (key is short)
				{
					Settings.DirectoryService.Delete(DirectoryType, System.Convert.ToInt16(key));
				}
				else if (key is string)
				{
					Settings.DirectoryService.Delete(DirectoryType, System.Convert.ToString(key));
				}
				else
				{
					Settings.DirectoryService.Delete(DirectoryType, System.Text.Json.JsonSerializer.Serialize(key));
				}

				ParentViewPanel.Update(key);

				System.Windows.Input.Mouse.OverrideCursor = null;
			}
		}

		public override void DeleteSelected()
		{
			// Errors the server reports for individual rows are collected in this viewer and shown
			// only if any occurred.
			EnumerateErrorsReportViewer reportErrors = new EnumerateErrorsReportViewer(Resources.DeleteErrors, "DeleteSelectedErrors");

			if (MessageBox.Show(Resources.ConfirmSelectedRowsDelete, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
			{
				bool useOldDeleteSelected = false;
				List<int> ids = new List<int>();
				List<string> codes = new List<string>();

				List<R> rows = ParentViewPanel.GetSelectedRows<R>();

				// Int keys go to Ids and string keys to Keys. Every other key type, short
				// included, is serialized to JSON and added to Keys, and it forces a full panel
				// refresh afterwards instead of a per-key update.
				foreach (R row in rows)
				{
					object key = GetKey(row);
					if (key is int)
					{
						ids.Add(Convert.ToInt32(key));
					}
					else if (key is string)
					{
						codes.Add(Convert.ToString(key));
					}
					else
					{
						useOldDeleteSelected = true;
						codes.Add(System.Text.Json.JsonSerializer.Serialize(key));
					}
				}

				var requestModel = new DirectoryDeleteSelectedRequestModel()
				{
					Type = DirectoryType,
					Ids = ids,
					Keys = codes
				};
				// All selected rows go out in one request; the response carries per-row exceptions
				// and the success count shown at the end.
				var responseModel = DataProcessingRequestHelper.Execute<DirectoryDeleteSelectedRequestModel, DirectoryDeleteSelectedResponseModel>(
					DPRType.Other, "DeleteSelectedDirectories", requestModel);

				if (responseModel.Exceptions != null && responseModel.Exceptions.Count > 0)
				{
					foreach (var error in responseModel.Exceptions)
					{
						reportErrors.AddError(error.Exception.Message);
					}
				}

				Mouse.OverrideCursor = Cursors.Wait;

				// Directory UI caches are refreshed before the panel is touched, whether or not
				// some rows failed.
				Settings.DirectoryService.RefreshDirectoryUICaches(DirectoryType);

				if (useOldDeleteSelected)
				{
					ParentViewPanel.Refresh();
				}
				else
				{
					List<object> res = new List<object>();
					foreach (R row in rows)
					{
						res.Add(GetKey(row));
					}
					// Every selected key, deleted or not, is passed to Update.
					ParentViewPanel.Update(res);
				}

				Mouse.OverrideCursor = null;

				if (reportErrors.HasErrors)
				{
					reportErrors.Show();
				}

				// The final message reports SuccessCount, also when it is zero.
				MessageBox.Show(String.Format(Resources.RemovedDirsCount, responseModel.SuccessCount), Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Information);
			}
		}

		protected override void EditSelectedRows(List<PropertyWithValue> properties, bool doRefresh, bool withoutValidation = false) => StoreSelectedFields(properties, doRefresh, withoutValidation, false);

		/// <summary>
		/// Отображение истории изменений справочника.
		/// </summary>
		public override void DocumentHistory()
		{
			// Nothing happens when no view panel is current or no row is focused; the log window
			// receives the key as int with the row's code and name.
			if (Settings.HostingEnvironment.CurrentViewPanel != null)
			{
				var row = (R)ParentViewPanel.FocusedRow();
				if (row != null)
				{
					var form = new DirectoryLog(DirectoryType, (int)row.GetKey(), row.GetCode() , row.GetName());
					form.Show();
				}
			}
		}

		public override IReadOnlyList<TemplatesCacheRow> PrintTemplates() => Settings.CoreCacheService.Template.GetTemplates(DirectoryType);

		public override TemplatesCacheRow DefaultPrintTemplate() => Settings.CoreCacheService.Template.GetDefaultPrintTemplate(DirectoryType, false);

		public override void Preview(int rowHandle, PrintMode mode, TemplatesCacheRow template = null)
		{
			object row;
			// A handle of -1 selects the focused row, and any other value is looked up by handle
			// on the current panel. Without a template, the directory type's default print
			// template is used.
			if (rowHandle == -1)
			{
				row = Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
			}
			else
			{
				row = Settings.HostingEnvironment.CurrentViewPanel.Row(rowHandle);
			}
			if (template == null)
			{
				template = DefaultPrintTemplate();
			}
			Settings.ServiceProvider.GetRequiredService<ITemplateSubstitutionService>().PrintPreview(LoadDirectory(row), mode, template.Name);
		}

		public override void PreviewSelected(List<int> rowsHandle, PrintMode? mode = null, TemplatesCacheRow template = null, bool insertPageBreaks = true)
		{
			List<PrintableElement> printableElements = new List<PrintableElement>();

			// Each handle is loaded as a full directory, which is added as a printable element; a
			// single preview call then covers all of them.
			foreach (int handle in rowsHandle)
			{
				printableElements.Add(LoadDirectory(Settings.HostingEnvironment.CurrentViewPanel.Row(handle)));
			}

			// A missing mode means print preview. Errors for individual elements land in the
			// report viewer, which is shown only when it has any.
			if (!mode.HasValue)
			{
				mode = PrintMode.PrintPreview;
			}

			if (template == null)
			{
				template = DefaultPrintTemplate();
			}

			var reportViewer = new EnumerateErrorsReportViewer(Resources.PreviewErrorsReportTitle, "PrintPreview");
			Settings.ServiceProvider.GetRequiredService<ITemplateSubstitutionService>().PrintPreview(printableElements, mode.Value, template?.Name, insertPageBreaks, null, reportViewer);

			if (reportViewer.HasErrors)
			{
				reportViewer.Show();
			}
		}

		public override void ExportToXML(string fileName, R row)
		{
			base.ExportToXML(fileName, row);

			List<R> rows = ParentViewPanel.GetSelectedOrFocusedRows<R>();

			List<string> codes = new List<string>();
			List<int> keys = new List<int>();

			// Rows with a code are exported by code. Rows without one fall back to their key:
			// value-type keys are converted to Int32, and other keys are serialized to JSON.
			foreach (R row_ in rows)
			{
				if (string.IsNullOrWhiteSpace(row_.GetCode()))
				{
					object key = row_.GetKey();
					if (key.GetType().IsValueType)
					{
						keys.Add(Convert.ToInt32(key));
					}
					else
					{
						codes.Add(System.Text.Json.JsonSerializer.Serialize(key));
					}
				}
				else
				{
					codes.Add(row_.GetCode());
				}
			}

			byte[] xml;
			// If at least one numeric key was collected, the export uses the key list alone;
			// otherwise the code list is sent.
			if (keys.Count > 0)
			{
				xml = Settings.CreateApiClient().Exchange.ExportDirectory(DirectoryType, keys);
			}
			else
			{
				xml = Settings.CreateApiClient().Exchange.ExportDirectory(DirectoryType, codes);
			}

			// FileMode.Create overwrites any existing file at fileName, and the using block closes
			// the stream after the bytes are written.
			System.IO.FileStream stream = new FileStream(fileName, System.IO.FileMode.Create); //Создадим поток
			using (stream)
			{
				stream.Write(xml); //Запись в поток
			}
		}

		public override void InitContextFunctions()
		{
			// The edit-code item appears only with a focused row, a derived class that enables
			// code editing, and edit permission; a separator follows it in the same group.
			if (ParentViewPanel.FocusedRow() != null && AllowEditCodeOfDirectories && AllowEdit)
			{
				ParentViewPanel.AddContextFunction("ContextFunctions", "EditCode", Resources.EditCodeOfDirectories, EditCode);
				ParentViewPanel.AddContextSeparator("ContextFunctions");
			}
		}

		protected override void CreatePOExtensionDefinition() => ExtensionUIHelper.CreatePOExtensionBySimpleWindow(POTypeSE.Directory, DirectoryDefinition.POType);

		protected override void EditSelectedRowsExtensionFields()
		{
			// The multi-field dialog is built from the extension definition loaded in the
			// constructor. Confirmed values are stored without a full refresh and flagged as
			// extension fields.
			DialogWindow editDocumentExtensionDialog = ExtensionUIHelper.CreateDocumentExtensionMultipleFieldsEditDialog(_extensionDefinition);
			editDocumentExtensionDialog.WindowValidation += EditSelectedDialogValidation;

			if (editDocumentExtensionDialog.ShowDialog().Value == true)
			{
				List<PropertyWithValue> properties = ApplyValuesFromEditSelectedDialog(editDocumentExtensionDialog, out bool withoutValidation);

				StoreSelectedFields(properties, false, withoutValidation, true);
			}
		}

		/// <summary>
		/// Изменение выделенных строк.
		/// </summary>
		/// <param name="properties">Значения полей, которые необходимо обновить для выделенных строк.</param>
		/// <param name="doRefresh">Выполнить обновление View Panel перед выставлением курсора на строку.</param>
		protected override void StoreSelectedFields(List<PropertyWithValue> properties, bool doRefresh, bool withoutValidation = false, bool areExtensionFields = false)
		{
			// Shows the wait cursor while keys are split as in DeleteSelected: int keys go to ids,
			// string keys are kept as they are, and other keys become JSON strings.
			Mouse.OverrideCursor = Cursors.Wait;

			//Для выделенных строк.
			List<R> rows = ParentViewPanel.GetSelectedRows<R>();
			List<int> ids = new List<int>();
			List<string> keys = new List<string>();
			foreach (R row in rows)
			{
				object key = GetKey(row);
				if (key is int)
				{
					ids.Add(Convert.ToInt32(key));
				}
				else if (key is string)
				{
					keys.Add(Convert.ToString(key));
				}
				else
				{
					keys.Add(System.Text.Json.JsonSerializer.Serialize(key));
				}
			}

			// EditSelectedDirectories returns its error report through reportErrors. The panel is
			// then either refreshed entirely or updated for the selected keys, depending on
			// doRefresh.
			EditSelectedDirectories(properties, ids, keys, DirectoryType, out var reportErrors, withoutValidation, areExtensionFields);

			if (doRefresh)
			{
				ParentViewPanel.Refresh();
			}
			else
			{
				List<object> res = new List<object>();
				foreach (R row in rows)
				{
					res.Add(GetKey(row));
				}
				ParentViewPanel.Update(res);
			}

			Mouse.OverrideCursor = null;

			// The panel is captured before the error report is shown and set as current again
			// afterwards, so the hosting environment's current panel is this view's panel when the
			// method ends.
			DataViewPanel parentViewPanel = ParentViewPanel;
			if (reportErrors.HasErrors)
			{
				reportErrors.Show();
			}
			Settings.HostingEnvironment.CurrentViewPanel = parentViewPanel;
		}

		private void EditCode()
		{
			// The dialog is seeded with the focused row's current code and name. The service
			// receives the dialog's trimmed old code and the trimmed new text.
			var row = (IRowWithKey)ParentViewPanel.FocusedRow();
			DirectoryEditCodeDialog editDialog = new DirectoryEditCodeDialog(DirectoryDefinition, row.GetCode(), row.GetName());
			if (editDialog.ShowDialog().Value)
			{
				var key = row.GetKey();
				Settings.DirectoryService.EditCode(DirectoryType, editDialog.OldCode.Trim(), editDialog.NewCode.Text.Trim());
				ParentViewPanel.Update(key);
				// After the update under the old key, a string key is treated as tied to the code,
				// so the panel is also updated under the trimmed new code.
				if (key is string)
				{
					ParentViewPanel.Update(editDialog.NewCode.Text.Trim());
				}
			}
		}

		private void AddConditionalFormatting()
		{
			// Only directories that support closing get the fixed rule that greys out every row
			// whose IsClosed column is true.
			if (DirectoryDefinition.IsClosedAvailable)
			{
				ConditionalFormattingList.Add(new AsCondititionFormat()
				{
					Expression = "[IsClosed]",
					ApplyToRow = true,
					FormatName = "Custom",
					CustomFormat = new UserDefinedFormat()
					{
						ForegroundColor = "#B3B3B3"
					},
					IsFixed = true
				});
			}
		}
	}
}
