/*
 * This part of the persistable-object window handles ribbon and toolbar setup, change tracking,
 * and control inspection. Ribbon helpers lazily create the "Other" page and its groups, and each
 * check whether the page or group is already there. The change handlers set IsChanged unless the
 * window is still in its first activation, and most of them also refresh the document window.
 * Control lookups and call-recording snapshots walk the Controls descriptor list and the tab
 * items.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Core.UI.MetaData;
using QuataVik.SME.Core.UI.SmartEnums;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Validation.Native;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Ribbon;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml.Serialization;
using Resources = QuataVik.SME.Common.Resources;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.PersistableObject
{
	public partial class POWindow<T> : ThemedWindow, IPOWindow, IScanable, IMagneticCardReadable, IPOWindowInfo, System.ComponentModel.INotifyPropertyChanged
		where T : Common.Models.PersistableObject, new()
	{
		public readonly static DependencyProperty IsGridModeProperty = DependencyProperty.Register("GridMode", typeof(bool), typeof(POWindow<T>));
		public readonly static DependencyProperty IsChangedProperty = DependencyProperty.Register("IsChanged", typeof(bool), typeof(POWindow<T>));

		protected class ControlDescriptor
		{
			/// <summary>
			/// A Controls entry pairs a form control with its layout item and captions, and
			/// DataItemName is the key used by the lookups below.
			/// </summary>
			public Control Control { get; set; }
			public LayoutItemWithRequired LayoutItem { get; set; }
			public string Caption { get; set; }
			public string Name { get; set; }
			public string DataItemName { get; set; }
		}

		protected virtual void AddItemsToRibbon()
		{
		}

		protected virtual void AddToolbarItems()
		{
			// The toolbar is cleared and then rebuilt, so repeated calls do not duplicate the
			// button links.
			Ribbon.ToolbarItemLinks?.Clear();
			Ribbon.ToolbarItemLinks.Add(_barButtonSave.ConvertForToolbar("t_save_16.svg", true));
			Ribbon.ToolbarItemLinks.Add(_barButtonSaveAndClose.ConvertForToolbar("t_save_close_16.svg", true));
			Ribbon.ToolbarItemLinks.Add(_barButtonSaveAndNew.ConvertForToolbar("t_save_new_16.svg", true));
			Ribbon.ToolbarItemLinks.Add(_barButtonDraft.ConvertForToolbar("t_draft_16.svg", true));
			Ribbon.ToolbarItemLinks.Add(_barButtonPrintPreview.ConvertForToolbar("t_doc_preview_16.svg", true));
			Ribbon.ToolbarItemLinks.Add(_barItemAttachments.ConvertForToolbar("t_attach_16.svg", true));
		}

		protected virtual void SetReportBarButtonsEnable(bool isEnabled)
		{
		}

		protected virtual void SetReportBarButtonsProperties()
		{
		}

		protected void AddOtherRibbonPage()
		{
			// This method does not check for an existing page, so the callers below create it only
			// when _ribbonPageOther is null.
			_ribbonPageOther = new RibbonPage
			{
				CaptionTemplate = (DataTemplate)Settings.GenericResources["RibbonPageHeaderTemplate"]
			};
			Ribbon.Categories[0].Pages.Add(_ribbonPageOther);
			_ribbonPageOther.Caption = (object)CommonResources.Other;
		}

		protected void AddRibbonPageGroupActions()
		{
			if (_ribbonPageOther == null)
			{
				AddOtherRibbonPage();
			}

			// The Operations group is created and attached to the Other page only once, and later
			// calls reuse it.
			if (_ribbonPageGroupActions == null)
			{
				_ribbonPageGroupActions = new RibbonPageGroup
				{
					AllowCollapse = false
				};
				_ribbonPageOther.Groups.Add(_ribbonPageGroupActions);
				_ribbonPageGroupActions.Caption = CommonResources.Operations;
			}
		}

		protected void CreateRibbonPageGroupActions()
		{
			// Unlike AddRibbonPageGroupActions, this builds the group without attaching it to any
			// page, so the caller must add it, e.g. through AddNewItemOnRibbonPageOther.
			if (_ribbonPageGroupActions == null)
			{
				_ribbonPageGroupActions = new RibbonPageGroup
				{
					AllowCollapse = false,
					Caption = CommonResources.Operations
				};
			}
		}
		protected void CreateRibbonPageGroupReports()
		{
			if (_ribbonPageGroupReports == null)
			{
				_ribbonPageGroupReports = new RibbonPageGroup
				{
					AllowCollapse = false,
					Caption = CommonResources.Reports
				};
			}
		}

		protected void AddNewItemOnRibbonPageOther(RibbonPageGroup newRibbonPage, int? index = null)
		{
			if (_ribbonPageOther == null)
			{
				AddOtherRibbonPage();
			}

			// A null index appends the group at the end. Otherwise the group is placed at that
			// position among the page's groups.
			if (index == null)
			{
				_ribbonPageOther.Groups.Add(newRibbonPage);
			}
			else
			{
				_ribbonPageOther.Groups.Insert((int)index, newRibbonPage);
			}
		}

		protected void AddNewItemOnRibbonPageHome(RibbonPageGroup newRibbonPage)
		{
			// This relies on _ribbonPageHome already existing, because there is no lazy creation
			// here.
			_ribbonPageHome.Groups.Add(newRibbonPage);
		}

		public delegate void PreviewKeyDownControlKeyGEventHandler();

		static RoutedEventHandler GridRowsChangedHandler { get; set; }

		static void GridRowsChanged(object sender, RoutedEventArgs e)
		{
			// The handler is static and shared, so it finds the owning window from the sender and
			// ignores senders that are not in a POWindow<T>.
			if (Window.GetWindow((DependencyObject)sender) is POWindow<T> poWindow)
			{
				// Changes raised while the window is first activating and filling its controls do
				// not mark it as changed.
				if (poWindow._firstActivation)
				{
					return;
				}

				poWindow.IsChanged = true;
			}
		}

		private void CheckEditChanged(object sender, RoutedEventArgs e)
		{
			if (_firstActivation)
			{
				return;
			}

			IsChanged = true;
			// After marking the window dirty, the document window is refreshed.
			// GridCellValueChanged and GridValueChanged mark it without a refresh.
			DocumentGridRow.RefreshDocWindow(this);
		}

		private void DropDownValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (_firstActivation)
			{
				return;
			}

			IsChanged = true;
			DocumentGridRow.RefreshDocWindow(this);
		}

		protected internal void GridCellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			if (_firstActivation)
			{
				return;
			}

			IsChanged = true;
		}

		private void GridValueChanged()
		{
			if (_firstActivation)
			{
				return;
			}

			IsChanged = true;
		}

		private void ControlValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (_firstActivation)
			{
				return;
			}

			IsChanged = true;
			DocumentGridRow.RefreshDocWindow(this);
		}

		private void ExchRateChanged(object sender, RateEditValueChangedEventArgs e)
		{
			if (_firstActivation)
			{
				return;
			}

			IsChanged = true;
			DocumentGridRow.RefreshDocWindow(this);
		}

		public BarButtonItem InnerBarButtonSave
		{
			get { return _barButtonSave; }
		}

		public BarButtonItem InnerBarButtonSaveAndNew
		{
			get { return _barButtonSaveAndNew; }
		}

		public BarButtonItem InnerBarButtonDraft
		{
			get { return _barButtonDraft; }
		}

		public BarButtonItem InnerBarButtonReload
		{
			get { return _barButtonReload; }
		}

		private void DocumentWindow_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// The two mode check items are kept in opposite states, e.g. GridMode true checks
			// grid-row mode and unchecks dialog mode. Each is assigned only when it differs.
			if (e.PropertyName == "GridMode")
			{
				if (_barCheckGridRowMode.IsChecked != GridMode)
				{
					_barCheckGridRowMode.IsChecked = GridMode;
				}

				if (_barCheckDialogMode.IsChecked != !GridMode)
				{
					_barCheckDialogMode.IsChecked = !GridMode;
				}
			}
		}

		public object GetControlValue(string datItemName)
		{
			// The data item name must exist in Controls, because a missing match makes Find return
			// null and the Control access throw. GetGridRowType returns null instead.
			Control control = Controls.Find(p => p.DataItemName == datItemName).Control;
			return GetControlValue(control);
		}

		public Type GetGridRowType(string dataItemName)
		{
			var control = Controls.FirstOrDefault(p => p.DataItemName == dataItemName)?.Control;
			if (control != null)
			{
				// This returns the element type of the grid's generic items source, e.g. a
				// List<Line> gives Line. The matched control must be a DocumentGridControl.
				return ((DocumentGridControl)control).ItemsSource.GetType().GetGenericArguments()[0];
			}

			return null;
		}

		public Guid POISN()
		{
			return PO.ISN;
		}

		public List<CallsRecordingHelper.ControlInfo> GetControlsInfoForRecord(bool withoutValues = false)
		{
			var result = new List<CallsRecordingHelper.ControlInfo>();
			// Tab items are recorded first, with only name and type, and then each control
			// descriptor is recorded.
			foreach (DXTabItem tabItem in TabControls)
			{
				result.Add(new CallsRecordingHelper.ControlInfo(tabItem.Name, tabItem.GetType().Name, null));
			}
			foreach (var controlDesc in Controls)
			{
				AddControlInfoForRecord(result, controlDesc, withoutValues);
			}

			return result;
		}

		protected virtual void AddControlInfoForRecord(List<CallsRecordingHelper.ControlInfo> result, ControlDescriptor controlDesc, bool withoutValues = false)
		{
			object controlValue = null;
			// With withoutValues set, controls are recorded with a null value and no value is
			// read.
			if (!withoutValues)
			{
				try
				{
					controlValue = GetControlValue(controlDesc.Control);
					// For grid controls the recorded value is the grid's items source, found by
					// comparing type names.
					if (controlDesc.Control.GetType().Name == "DocumentGridControl")
					{
						controlValue = ((DocumentGridControl)controlValue).ItemsSource;
					}
				}
				catch
				{
					// Any failure while reading a value records null, so one bad control does not
					// stop the snapshot.
					controlValue = null;
				}
			}

			result.Add(new CallsRecordingHelper.ControlInfo(
					controlDesc.Control.Name,
					controlDesc.Control.GetType().Name,
					controlDesc.Caption,
					null,
					ControlsHelper.IsControlReadonly(controlDesc.Control),
					controlValue
				));

			// Each grid column is also recorded, with the grid's name as its parent. A column
			// counts as read-only when ReadOnly is set or editing is disabled.
			if (controlDesc.Control.GetType().Name == "DocumentGridControl")
			{
				foreach (GridColumn gridColumn in ((DocumentGridControl)controlDesc.Control).Grid.Columns)
				{
					result.Add(new CallsRecordingHelper.ControlInfo(
							gridColumn.Name,
				gridColumn.GetType().Name,
							Convert.ToString(gridColumn.Header),
							controlDesc.Control.Name,
							gridColumn.ReadOnly || gridColumn.AllowEditing == DevExpress.Utils.DefaultBoolean.False)
						);
				}
			}
		}

		protected static void SelectCellInGrid(TableView tableView, DocumentGridControl grid, int rowHnd, string columnToSelect)
		{
			// The row is chosen by handle and the column by name, and then the view is focused and
			// the editor opened.
			tableView.Grid.CurrentItem = tableView.Grid.GetRow(rowHnd);
			grid.Grid.CurrentColumn = tableView.Grid.Columns[columnToSelect];
			tableView.Focus();

			tableView.ShowEditor();
			// SelectAll is queued at Loaded priority so it runs after the editor opened above has
			// been created.
			tableView.Dispatcher.Invoke(delegate
			{
				if (tableView.ActiveEditor != null)
				{
					tableView.ActiveEditor.SelectAll();
				}
			}, DispatcherPriority.Loaded);
		}

		private void CreateUserDefinedFields_Click(object sender, EventArgs e)
		{
			// This opens user-defined field creation for a directory type, using this window's
			// persistable-object type.
			ExtensionUIHelper.CreatePOExtensionBySimpleWindow(POTypeSE.Directory, Definition.POType, this);
		}
	}
}
