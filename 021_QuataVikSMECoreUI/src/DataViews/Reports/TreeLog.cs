/*
 * Shows the change history of one item in a tree directory, chosen by tree id and item code. Both
 * parameters default to empty strings but are marked [Required]. Before each load, BeforeLoadData
 * sets a date sort if none exists. It then builds the caption from the tree's node caption, the
 * trimmed item code and the item's name in the tree's node cache. Any failure there shows a
 * warning box instead.
 */
using System;
using System.ComponentModel.DataAnnotations;
using QuataVik.SME.Client.Data.Reports;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.Caches;
using QuataVik.SME.Core.UI.Documents;

namespace QuataVik.SME.Core.UI.DataViews.Reports
{
    [DataView(Common.SmartEnums.DataProviderTypeSE.TreeLogConst)]
    public class TreeLog: DataView<TreeLogDataProvider.DataRow, TreeLogDataProvider.Param>
    {
        
        private string _caption; // наименование справочника журнала изменений
        
        public TreeLog() 
        {
            DataProvider = new TreeLogDataProvider(Settings.CreateApiClient());
            AddParameter("TreeId", Resources.NameOfDirectories, "");
            AddParameter("Code", Resources.Code, "");
            FillColumnsFromDataProvider();
        }

        /// <summary>
        /// Stays null until BeforeLoadData first builds the caption successfully.
        /// </summary>
        public override string Caption => _caption;

        protected override void SetColumnsProperties()
        {
            base.SetColumnsProperties();
            Columns["UserID"].Visible = false;            
        }

        [Required]
        public string ParamTreeId { set => Parameters["TreeId"].Value = value; get => (string)Parameters["TreeId"].Value; }

        [Required]
        public string ParamCode { set => Parameters["Code"].Value = value; get => (string)Parameters["Code"].Value; }


        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.TreeId = ParamTreeId;
            ParametersProvider.Code = ParamCode;
        }

        public override void BeforeLoadData(DataViewPanel dvp)
        {

            base.BeforeLoadData(dvp);
            if (!dvp.IsSorted)
            {
                dvp.Set_ColumnSortOrder("Date", DevExpress.Data.ColumnSortOrder.Ascending);
            }
            try
            {
                var dir = Settings.CoreCacheService.Tree.GetItem(ParamTreeId);
                // The tree's node cache must be a TreeNodesCache; a failed cast is caught below
                // like a failed lookup.
                var dirNodesCache = (TreeNodesCache)dir.TreeNodeCache;
                 // For a tree with node caption "Accounts" and code " 101 " whose node is named
                 // "Cash", this formats "Accounts - 101 (Cash)" into the caption template. Only
                 // the displayed code is trimmed; the cache lookup uses the code as given.
                 _caption = string.Format(Resources.DirectoryItemLogCaption, dir.NodeCaption + " - " + ParamCode.Trim() + " (" + dirNodesCache.GetItem(ParamCode).Name + ")");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.ErrorWord, System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Warning);
            }
        }
    }
}
