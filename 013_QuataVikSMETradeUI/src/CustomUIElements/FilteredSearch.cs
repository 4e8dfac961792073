/*
 * Holds the settings for a filtered search. Assigning FilterDataView copies its key and parent
 * field names, and assigning SearchDataView copies its name and caption.
 */
using QuataVik.SME.Core.UI.DataViews;
using System.Windows;

namespace QuataVik.SME.Trade.UI.CustomUIElements
{
    public class FilteredSearch
    {
        public string Name { get; set; }

        public string Caption { get; set; }

        public string FilterKeyFieldName { get; set; }

        public string FilterParentFieldName { get; set; }

        private IView flterDataView;
        public IView FilterDataView 
        { 
            get { return flterDataView; }
            // The value is dereferenced, so assigning null throws. Any key or parent names set
            // earlier are overwritten.
            set
            {
                flterDataView = value;
                FilterKeyFieldName = flterDataView.KeyFieldName();
                FilterParentFieldName = flterDataView.ParentFieldName();
            }
        }

        private IView searchDataView;
        public IView SearchDataView 
        { 
            get { return searchDataView; }
            set
            { 
                searchDataView = value;
                Name = searchDataView.Name;
                Caption = searchDataView.Caption;
            }
        }

        public IView FilteredSearchDataView { get; set; }

        public IResultList ResultsList { get; set; }

        public WindowStartupLocation WindowStartupLocation { get; set; } = WindowStartupLocation.CenterOwner;
    }
}
