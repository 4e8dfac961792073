/*
 * Creates data view instances for a data provider type and opens them, optionally letting the user
 * pick a stored view definition first. CreateDataView looks up the view class registered in
 * DefinitionMappingsService and builds it through the application's service provider. Both
 * ShowDataView overloads then copy named property values onto the view by reflection, show it and
 * move keyboard focus to its DVP. The extension-choose path builds the view, filters the
 * definitions of its DataViewGroup through an optional compiled settings handler, may ask the user
 * through a dialog, applies the chosen definition and then shows the view non-modally through the
 * same show routine.
 */
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns.MetaData;
using Microsoft.Extensions.DependencyInjection;

using QuataVik.SME.Client;
using System;
using System.Collections.Generic;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Core.UI.Helpers;
using System.Windows.Input;
using QuataVik.SME.Core.UI.MetaData;

using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Common.SmartEnums;
using DataViewDefinitions = QuataVik.SME.Core.UI.DropDowns.MetaData.DataViewDefinitions;

namespace QuataVik.SME.Core.UI.Services;

public class DataViewService : IDataViewService
{
	/// <summary>
	/// Each read calls Settings.CreateApiClient, so this service holds no client of its own.
	/// </summary>
	protected virtual ApiClient Client => Settings.CreateApiClient();

	/// <summary>
	/// Throws RESTException, with the DataViewNotSupported resource formatted with the numeric
	/// code, when no view class is registered for dataProviderType;
	/// DefinitionMappingsService.Configure must have scanned the view's assembly first.
	/// </summary>
	public IDataView CreateDataView(short dataProviderType, bool changeParameterSupported = true)
	{
		if (DefinitionMappingsService.TryResolveDataView(dataProviderType, out Type type))
		{
			if (!changeParameterSupported)
			{
				// Only the false value is passed to the constructor, and ActivatorUtilities fills
				// the remaining parameters from the service provider, so the view class needs a
				// constructor that accepts this bool.
				return (IDataView)ActivatorUtilities.CreateInstance(Settings.ServiceProvider, type, changeParameterSupported);
			}
			else
			{
				// With the default true no bool is supplied, so a constructor without that
				// parameter is used.
				return (IDataView)ActivatorUtilities.CreateInstance(Settings.ServiceProvider, type);
			}
		}
		throw new RESTException(string.Format(QuataVik.SME.Common.Resources.DataViewNotSupported, dataProviderType));
	}

	public void ShowDocDataView(short docType, List<PropertyWithValue> propertyWithValues = null, bool showDialog = true, bool changeParameterSupported = true)
	{
		// The document type is first translated to its data provider type and is then handled
		// exactly as in ShowDataView.
		short dataProviderType = SmartEnumHelper.GetDocumentTypeSEProviderType(docType);
		ShowDataView(dataProviderType, propertyWithValues, showDialog, changeParameterSupported);
	}

	public void ShowDataView(short dataProviderType, List<PropertyWithValue> propertyWithValues = null, bool showDialog = true, bool changeParameterSupported = true)
	{
		IDataView dataView = CreateDataView(dataProviderType, changeParameterSupported);
		Type type = dataView.GetType();
		if (propertyWithValues != null)
		{
			foreach (var propertyWithValue in propertyWithValues)
			{
				// Each entry names a public property of the concrete view type. Values are
				// assigned in list order, so a later entry with the same name overwrites an
				// earlier one.
				type.GetProperty(propertyWithValue.Name).ASSetValue(dataView, propertyWithValue.Value);
			}
		}
		if (showDialog)
		{
			dataView.Show(true, false, null);
		}
		else
		{
			dataView.Show(false, true, null, true);
		}
		// Focus moves to DVP only after Show has run, in both modes.
		Keyboard.Focus(dataView.DVP);
	}

	/// <summary>
	/// Runs the same steps as the other overload, but on a view built elsewhere, so
	/// ShowDataViewWithExtenstionChoose can show the instance it has already configured.
	/// </summary>
	public void ShowDataView(IDataView dataView, List<PropertyWithValue> propertyWithValues = null, bool showDialog = true)
	{
		Type type = dataView.GetType();
		if (propertyWithValues != null)
		{
			foreach (var propertyWithValue in propertyWithValues)
			{
				type.GetProperty(propertyWithValue.Name).ASSetValue(dataView, propertyWithValue.Value);
			}
		}
		if (showDialog)
		{
			dataView.Show(true, false, null);
		}
		else
		{
			dataView.Show(false, true, null, true);
		}
		Keyboard.Focus(dataView.DVP);
	}

	public void ShowDocDataViewWithExtenstionChoose(short docType, List<PropertyWithValue> propertyWithValues)
	{
		short dataProviderType = SmartEnumHelper.GetDocumentTypeSEProviderType(docType);
		ShowDataViewWithExtenstionChoose(dataProviderType, propertyWithValues);
	}

	public void ShowDataViewWithExtenstionChoose(short dataProviderType, List<PropertyWithValue> propertyWithValues)
	{
		// Defaults to true so that, when there is no settings handler, the group's default view
		// stays one of the choices.
		bool isShowDataViewChoose = true;
		List<string> extensions = new List<string>();
		// Built with changeParameterSupported false.
		IDataView dataView = CreateDataView(dataProviderType, false);
		// Views without a group skip all choosing and are shown at once.
		if (!string.IsNullOrWhiteSpace(dataView.DataViewGroup))
		{
			var dvsType = DefinitionMappingsService.ResolveDVS(dataView.DataViewGroup);
			IDataViewSettingsHandler dataViewSettingsHandler = null;
			if (dvsType != null)
			{
				dataViewSettingsHandler = (IDataViewSettingsHandler)ActivatorUtilities.CreateInstance(Settings.ServiceProvider, dvsType);
				if (dataViewSettingsHandler != null)
				{
					isShowDataViewChoose = dataViewSettingsHandler.DefaultViewEnabled();
				}
			}
			extensions = Settings.ServiceProvider.GetRequiredService<IDVDService>().Load(dataView.DataViewGroup);
			// Walks backwards so that RemoveAt does not shift entries not yet checked. Without a
			// handler, every loaded definition is kept.
			for (int i = extensions.Count - 1; i >= 0; i--)
			{
				if (dataViewSettingsHandler != null)
				{
					if (!dataViewSettingsHandler.IsViewEnabled(extensions[i]))
					{
						extensions.RemoveAt(i);
					}
				}
			}
			bool isWithExtensionChoose;
			// If the default view is disabled, a single remaining extension needs no choice and is
			// applied below. If it is enabled, even one extension plus the default makes two
			// options. For example: default enabled with one extension shows the dialog; default
			// disabled with one extension applies it directly; zero extensions shows no dialog in
			// either case.
			if (!isShowDataViewChoose)
			{
				isWithExtensionChoose = extensions.Count > 1;
			}
			else
			{
				isWithExtensionChoose = extensions.Count > 0;
			}
			if (isWithExtensionChoose)
			{
				DialogWindow window = new DialogWindow(null)
				{
					Caption = SmartEnumHelper.GetPartialSmartEnumCaption(typeof(DataProviderTypeSE), dataProviderType.ToString()),
					Name = dataView.DataViewGroup
				};
				LayoutGroupExt edit = window.AddHorizontalLayoutGroup();
				window.AddStoreValuesButton(edit);
				DataViewDefinitions definitions = new DataViewDefinitions(dataView.DataViewGroup, dataProviderType, !isShowDataViewChoose, true);
				DropDownControl control = window.AddDropDownControl(edit, "DataView", QuataVik.SME.Common.Resources.DataViewDefinition, definitions);
				// Preselects the default view by using the group name as the code, or otherwise
				// the first remaining extension.
				if (isShowDataViewChoose)
				{
					control.Code = dataView.DataViewGroup;
				}
				else
				{
					if (extensions.Count > 0)
					{
						control.Code = extensions[0];
					}
				}
				// Only a true dialog result applies the selected code. Cancelling leaves the view
				// as it was built.
				if (window.ShowDialog().Value)
				{
					dataView.ApplyDataViewDefinition(control.Code);
				}
			}
			else if (extensions != null && extensions.Count == 1)
			{
				// Reached only when the default view is disabled and exactly one extension
				// survived the filter.
				dataView.ApplyDataViewDefinition(extensions[0]);
			}
		}
		// Runs in every path, including cancel and views without a group, and always shows the
		// view non-modally.
		ShowDataView(dataView, propertyWithValues, false);
	}
}
