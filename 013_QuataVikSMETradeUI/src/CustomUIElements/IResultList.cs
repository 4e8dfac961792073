/*
 * Contract for a result grid that exposes its column definitions and rows, and adds a row from a
 * key and its column values, returning an int.
 */
using QuataVik.SME.Core.UI.Controls;
using System.Collections.Generic;

namespace QuataVik.SME.Trade.UI.CustomUIElements
{
    public interface IResultList
    {
        List<FilteredSearchGridColumn> Columns { get; }

        IEnumerable<DocumentGridRow> ItemsSource { get; }

        int AddToItemsSource(object key, params object[] args);
    }
}
