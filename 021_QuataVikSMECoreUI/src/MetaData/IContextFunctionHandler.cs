/*
 * Wraps a context function: rows come through SetRows and the data view through
 * UserDefinedContextFunction, with the wrapped object exposed as InnerHandler.
 */
using System.Collections.Generic;
using QuataVik.SME.Client.Data;

namespace QuataVik.SME.Core.UI.MetaData
{
    public interface IContextFunctionHandler
    {
        void SetRows(List<IDynamicValue> rows);
        object InnerHandler { get; }
        void UserDefinedContextFunction(IDataViewForExtensions idv);
    }
}
