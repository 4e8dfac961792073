/*
 * Declares a drop-down list view on top of IView. It covers value and comment lookup by row index,
 * validation, optional add, edit, filtered search and dialog, reload control and grid load hooks,
 * plus the ReloadMode enum.
 */
using System.Collections.Generic;
using System.Windows;
using DevExpress.Xpf.Grid;
using QuataVik.SME.Core.UI.MetaData;
using QuataVik.SME.Client.Data;

namespace QuataVik.SME.Core.UI.DataViews
{
    public interface IDropDownView : IView
    {
        

        short ValueMemberLength();
        /// <summary>
        /// comment and realValue are ref, so callers must assign them before calling and read any
        /// updated text afterwards. AddNew, Edit and FilteredSearch below use the same pattern for
        /// value and comment.
        /// </summary>
        bool Validate(string value, ref string comment, ref string realValue);
        string ValueMember(int index);
        string CommentMember(int index);
        bool KeyMemberSupported { get; }
        object KeyMember(int index);

        bool DialogSupported { get; }
        bool ShowDialog();
        bool AddNewSupported { get; }
        bool EditSupported { get; }
        bool FilteredSearchSupported { get; }
        bool AddNewEnabled { get; }
        bool EditEnabled { get; }
        bool FilteredSearchEnabled { get; }
        bool ClosedFilterSupported { get; }
        string ClosedColumnName { get; }
        bool AddNew(ref string value, ref string comment, Window owner, double top, double left);
        bool Edit(ref string value, ref string comment, Window owner, double top, double left, object selectedRow);
        bool FilteredSearch(ref string value, ref string comment, Window owner, double top, double left);
        object GetRowByValue(string value);
        List<string> ValuesList();
        void ReloadRows(LoadSource source = LoadSource.None);
        ReloadMode ReloadMode { get; }
        void BeforeLoadData(GridControl grid);
        void AfterLoadData(GridControl grid);
        void ApplyDefaultDataViewDefinition();
        void ApplyDataViewDefinition(DataViewDefinition dvd);
        string ValueDoesNotExistInTheListMessage { get; }
        List<AsFormatting> ConditionalFormattingList { get; }

        ExtendableRow GetSelectedRow(int rowIndex);
        Dictionary<string, string> GetKeyValuesDict();
    }


    /// <summary>
    /// NotReloadable and Always are aliases for 0 and 1. A switch therefore cannot list both None
    /// and NotReloadable, and ToString for those values may return either name.
    /// </summary>
    public enum ReloadMode
    {
        None,
        ReloadAlways,
        Reloadable,
        NotReloadable = None,
        Always = ReloadAlways
    }
}
