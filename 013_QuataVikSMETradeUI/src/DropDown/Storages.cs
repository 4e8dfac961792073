/*
 * A drop-down list of storages whose columns, with a sorting on Code, come from
 * StoragesDataProvider. Two optional nullable flags are kept on the view and handed unchanged to
 * the provider parameters by ApplyParametersToDataProvider. The retail flag also picks the caption
 * wording.
 */
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Trade.UI.DropDownDataProvider;

namespace QuataVik.SME.Trade.UI.DropDown
{
    [DropDownAttribute(10004)]
    public class Storages : DropDownView<StoragesDataProvider.DataRow, StoragesDataProvider.Param>
    {
        /// <summary>
        /// Null means no retail or wholesale wording in the caption. True picks the retail word and
        /// false picks the wholesale word.
        /// </summary>
        public bool? IsRetail { get; set; }
        public bool? CheckViewOrOperationAccess { get; set; }

        /// <summary>
        /// DataProvider must be assigned before FillColumnsFromDataProvider, because the columns
        /// are read from it. The IsDefault column can only be hidden after that fill has created
        /// it.
        /// </summary>
        public Storages(bool? isRetail = null, bool? checkViewOrOperationAccess = null)
        {
            IsRetail = isRetail;
            CheckViewOrOperationAccess = checkViewOrOperationAccess;
            DataProvider = new StoragesDataProvider();
            FillColumnsFromDataProvider();
            Columns["IsDefault"].Visible = false;
            Columns.AddSorting("Code", false);
        }

        public override string Caption
        {
            get
            {
                // For example, IsRetail = true formats WholeSaleOrRetailStorages with RetailWord,
                // while a null IsRetail skips the format and returns the general
                // storages-and-shops text.
                if (IsRetail.HasValue)
                    return string.Format(QuataVik.SME.Trade.Common.Resources.WholeSaleOrRetailStorages,
                        IsRetail.Value ? QuataVik.SME.Trade.Common.Resources.RetailWord : QuataVik.SME.Trade.Common.Resources.WholeSaleWord);
                return QuataVik.SME.Common.Resources.StoragesAndShops;
            }
        }

        public override ReloadMode ReloadMode => ReloadMode.Always;
        public override short ValueMemberLength() => 5;

        /// <summary>
        /// Both ValueMember and CommentMember index into the loaded Data rows: the value is the
        /// row's Code and the comment is its Caption.
        /// </summary>
        public override string ValueMember(int index)
        {
            return Data[index].Code;
        }

        public override string CommentMember(int index)
        {
            return Data[index].Caption;
        }

        /// <summary>
        /// Null flags are passed as null, so the provider sees exactly what the constructor or the
        /// setters left.
        /// </summary>
        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.IsRetail = IsRetail;
            ParametersProvider.CheckViewOrOperationAccess = CheckViewOrOperationAccess;
        }
    }
}
