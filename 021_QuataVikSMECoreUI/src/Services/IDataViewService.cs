/*
 * Creates or shows data views by data provider type, by document type or for an existing
 * IDataView, optionally passing property values or letting the user choose an extension.
 */
using System.Collections.Generic;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Core.UI.DataViews;

namespace QuataVik.SME.Core.UI.Services
{
    public interface IDataViewService
    {
        IDataView CreateDataView(short dataProviderType, bool changeParameterSupported = true);
        void ShowDataView(short dataProviderType, List<PropertyWithValue> propertyWithValues = null, bool showDialog = true, bool changeParameterSupported = true);
        void ShowDocDataView(short docType, List<PropertyWithValue> propertyWithValues = null, bool showDialog = true, bool changeParameterSupported = true);
        /// <summary>
        /// This overload takes a view that already exists and has no changeParameterSupported
        /// argument; showDialog defaults to true in every Show method.
        /// </summary>
        void ShowDataView(IDataView dataView, List<PropertyWithValue> propertyWithValues = null, bool showDialog = true);
        void ShowDataViewWithExtenstionChoose(short dataProviderType, List<PropertyWithValue> propertyWithValues);
        void ShowDocDataViewWithExtenstionChoose(short docType, List<PropertyWithValue> propertyWithValues);
    }
}
