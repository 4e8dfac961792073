/*
 * Two small contracts: what an extension may ask of a data view (refresh, update by key, selected
 * and focused rows as objects), and whether a view is enabled.
 */
using System.Collections.Generic;

namespace QuataVik.SME.Core.UI.MetaData
{
    public interface IDataViewForExtensions
    {
        void RefreshDataView();
        void UpdateDataView(object key);
        List<object> GetDataViewSelectedRows();
        object GetDataViewFocusedRow();
    }

    public interface IDataViewSettingsHandler
    {
        bool DefaultViewEnabled();
        bool IsViewEnabled(string name);
    }
}
