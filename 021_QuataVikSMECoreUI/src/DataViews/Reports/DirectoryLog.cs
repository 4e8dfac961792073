/*
 * Shows the change history of one directory item, chosen by a directory log type id and an item id
 * that the constructor stores as parameters. The caption names the directory and, when a code is
 * given, the item as well. Column visibility depends on the system type, and rows are sorted by
 * date unless the user has chosen another sort.
 */
using QuataVik.SME.Client.Data.Reports;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Helpers;

namespace QuataVik.SME.Core.UI.DataViews.Reports
{
    /// <summary>
    /// Вид данных "Журнал ведения справочника".
    /// </summary>
    [DataView(Common.SmartEnums.DataProviderTypeSE.DirectoryLogConst)]
    public class DirectoryLog : DataView<DirectoryLogDataProvider.DataRow, DirectoryLogDataProvider.Param>
    {
        private readonly string _caption;

        /// <summary>
        /// Конструктор.
        /// </summary>
        public DirectoryLog(short directoryLogId, int itemId, string itemCode = "", string itemCaption = "")
        {
            DataProvider = new DirectoryLogDataProvider(Settings.CreateApiClient());
            // The parameter keys "DirectoryLogID" and "ItemID" must match the strings used by
            // ParamDirLogID and ParamItemID.
            AddParameter("DirectoryLogID", "DirectoryLogId", directoryLogId);
            AddParameter("ItemID", "ItemID", itemId);
            FillColumnsFromDataProvider();
            // The directory name comes from the DirectoryTypeSE smart enum row whose key is the id
            // written as text.
            var directoryCaption = SmartEnumHelper.GetSmartEnumRowCaption(typeof(DirectoryTypeSE), directoryLogId.ToString());
            // With a code, the item part is formatted as directory-code (caption). For example,
            // with the directory caption "D", the code "42" and the caption "Box", the text
            // inserted into the format is "D-42 (Box)". Without a code, only the directory caption
            // is inserted.
            if (!string.IsNullOrWhiteSpace(itemCode))
            {
                _caption = string.Format(Resources.DirectoryItemLogCaption, directoryCaption + "-" + itemCode + " (" + itemCaption + ")");
            }
            else
            {
                _caption = string.Format(Resources.DirectoryItemLogCaption, directoryCaption);
            }
       }

        /// <inheritdoc />
        public override string Caption => _caption;

        /// <inheritdoc />
        protected override void SetColumnsProperties()
        {
            base.SetColumnsProperties();
            Columns["UserID"].Visible = false;
            // The change description column is shown only for the AB_B system type.
            if (Settings.SystemType != SystemTypes.AB_B)
            {
                Columns["ChangeDescription"].Visible = false;
            }
        }

        public short ParamDirLogID
        {
            // The unboxing cast needs the stored value to be a short, which the constructor's
            // short argument guarantees.
            get => (short)Parameters["DirectoryLogID"].Value;
            set => Parameters["DirectoryLogID"].Value = value;
        }

        public int ParamItemID
        {
            get => (int)Parameters["ItemID"].Value;
            set => Parameters["ItemID"].Value = value;
        }

        /// <inheritdoc />
        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.DirectoryLogID = ParamDirLogID;
            ParametersProvider.ItemID = ParamItemID;
        }

        /// <inheritdoc />
        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);
            if (!dvp.IsSorted)
            {
                dvp.Set_ColumnSortOrder("Date", DevExpress.Data.ColumnSortOrder.Ascending);
            }
        }
    }
}
