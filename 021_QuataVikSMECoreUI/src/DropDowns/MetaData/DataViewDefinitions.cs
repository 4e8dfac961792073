/*
 * Lists data-view definitions for one group in a drop-down, or every group when the group is
 * blank. The constructor stores its arguments and creates a provider over an API client.
 * SetColumnsProperties trims the columns for a single group and works out the default view code.
 * ApplyParametersToDataProvider hands the group and provider type to the provider's parameters.
 * DefaultDataViewCode exposes the code chosen during column setup and stays empty until one is
 * found.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Client.Data.MetaData;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.MetaData;
using QuataVik.SME.Core.UI.Services;
using Microsoft.Extensions.DependencyInjection;
using System.Collections.Generic;
using System.Windows;
using Ardalis.SmartEnum;

namespace QuataVik.SME.Core.UI.DropDowns.MetaData
{
    /// <summary>
    /// Представление настроек внешнего вида для списочных форм
    /// </summary>
    [DropDown(DropDownTypeSE.DataViewDefinitionsConst)]
    public class DataViewDefinitions : DropDownView<DataViewDefinitionsDataProvider.DataRow, DataViewDefinitionsDataProvider.Param>
    {
        #region Fields

        private readonly string _group;
        private readonly short _providerType;
        /// <summary>
        /// Not readonly: SetColumnsProperties may switch it to true when the group's settings
        /// handler reports that the default view is disabled.
        /// </summary>
        private bool _isExceptHeaderGroup;
        /// <summary>
        /// When true, the caller's value of _isExceptHeaderGroup is taken as final and no settings
        /// handler is consulted.
        /// </summary>
        private readonly bool _isDefinedExceptHeaderGroupParameter;
        private string _defaultDataViewCode = "";

        #endregion Fields

        #region ctor

        /// <param name="group">Если параметр равен пустой строке, показать список всех групп представлений</param>
        public DataViewDefinitions(string group, short providerType, bool isExceptHeaderGroup = false, bool isDefinedExceptHeaderGroupParameter = false)
        {
            _group = group;
            _providerType = providerType;
            _isExceptHeaderGroup = isExceptHeaderGroup;
            _isDefinedExceptHeaderGroupParameter = isDefinedExceptHeaderGroupParameter;

            DataProvider = new DataViewDefinitionsDataProvider(Settings.CreateApiClient());
            FillColumnsFromDataProvider();
        }

        #endregion ctor

        protected override void SetColumnsProperties()
        {
            base.SetColumnsProperties();

            // With a blank group every column stays visible, and the method returns before sorting
            // by Name is added.
            if (string.IsNullOrWhiteSpace(_group))
            {
                return;
            }

            Columns["Group"].Visible = false;
            Columns["GroupName"].Visible = false;
            Columns["Default"].Visible = false;
            Columns["Enabled"].Visible = false;
            Columns["LastExecutionTime"].Visible = false;
            Columns["System"].Visible = false;
            Columns["DropDown"].Visible = false;

            // Example: both flags are false and the handler's DefaultViewEnabled returns false, so
            // _isExceptHeaderGroup becomes true and the first code loaded for the group becomes
            // the default.
            if (!_isExceptHeaderGroup && !_isDefinedExceptHeaderGroupParameter)
            {
                bool viewDataSettingsHandlerExists = true;

                var dataViewType = DefinitionMappingsService.ResolveDVS(_group);
                IDataViewSettingsHandler viewDataSettingsHandler = (IDataViewSettingsHandler)ActivatorUtilities.CreateInstance(Settings.ServiceProvider, dataViewType);

                if (viewDataSettingsHandler != null)
                {
                   viewDataSettingsHandlerExists= viewDataSettingsHandler.DefaultViewEnabled();
                }

                _isExceptHeaderGroup = !viewDataSettingsHandlerExists;
            }


            if (_isExceptHeaderGroup)
            {
                List<string> groups = new List<string>();
                // Only the first entry returned for the group is used; an empty list leaves the
                // default code empty.
                groups = Settings.ServiceProvider.GetService<IDVDService>().Load(_group);

                if (groups.Count > 0)
                {
                    _defaultDataViewCode = groups[0];
                }
            }

            Columns.AddSorting("Name", false);
        }

        public string DefaultDataViewCode => _defaultDataViewCode;

        protected override void ApplyParametersToDataProvider()
        {
            base.ApplyParametersToDataProvider();

            // The base parameters are applied first, then the group and provider type are copied
            // on every call.
            ParametersProvider.Group = _group;
            ParametersProvider.ProviderType = _providerType;
        }

        public override short ValueMemberLength() => 30;
        public override string ValueMember(int index) => Data[index].Name;
        public override string CommentMember(int index) => Data[index].Caption;
    }
}
