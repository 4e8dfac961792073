/*
 * Declares the members shared by data and drop-down views: identity, columns, parameters, loaded
 * data, filter text, column types, loading and tree settings. It also defines the numbered
 * LoadSource and LoadIndication enums.
 */
using QuataVik.SME.Common.Models.Data;
using System.Collections;
using System.Collections.Generic;

namespace QuataVik.SME.Core.UI.DataViews
{
    public interface IView
    {

        string Name { get; }
        string HelpId { get; }
        string Caption { get; set; }

        string DataViewGroup { get; }

        ViewColumnsCollection Columns { get; }
        Dictionary<string, DataViewParameter> Parameters { get; }
        object ParametersProvider { get; }
        IList Data { get; }
        string FilterString { get; set; }
        string ConditionalFormatting { get; }

        DataColumnType GetColumnType(string propertyName);

        bool DataLoadedAtLeastOnce { get; set; }
        void LoadData(LoadSource source = LoadSource.None);
        /// <summary>
        /// setIsDefault is ref, so the caller passes a starting value and reads back whatever the
        /// implementation assigns.
        /// </summary>
        bool TreeViewAllowed(ref bool setIsDefault);
        bool ShowExpanded();
        string KeyFieldName();
        string ParentFieldName();
        string IsLeafFieldName();
    }

    public enum LoadSource
    {
        None = 0,
        ReloadButton = 1,
        ReloadDialog = 2
    }

    public enum LoadIndication
    {
        None = 0,
        Always = 1,
        AlwaysInside = 2
    }
}
