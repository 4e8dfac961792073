/*
 * Provides a drop-down list of materials and services whose filter settings come from constructor
 * arguments kept in public properties. The constructor looks up an optional partner in the partner
 * cache, builds the columns from GoodsFilterDataProvider and hides the detail columns in short
 * mode. ApplyParametersToDataProvider later copies the properties into the provider parameters.
 * Adding or editing opens a goods editor window, simple or full depending on a settings parameter,
 * and returns the saved code and name through ref arguments. Validate checks a typed code against
 * the material cache and the current item type.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Directory;
using static QuataVik.SME.Trade.UI.DropDownDataProvider.GoodsFilterDataProvider;
using CommonResources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.UI.DropDownDataProvider;

namespace QuataVik.SME.Trade.UI.DropDown
{
    #region GoodsFilter

    /// <summary>
    /// Registers the view under the GoodsConst drop-down type.
    /// </summary>
    [DropDown(Trade.Common.SmartEnums.DropDownTypeSE.GoodsConst)]
    public class GoodsFilter : DropDownView<DataRow, Param>
    {
        /// <summary>
        /// Cached partner record, looked up only in the constructor and only when a partner code is
        /// given; Caption reads its Caption whenever PartnerCode is not blank.
        /// </summary>
        private PartnerCacheRow _partner;

        /// <summary>
        /// itemType is parsed with ItemTypesSE.FromValue; shortMode only decides column visibility
        /// here and is not stored.
        /// </summary>
        public GoodsFilter(bool shortMode = true, string itemType = "0", string group = "", bool isShowOnlyInPriceList = false,
            string likeName = "", bool applyDefaultDataViewDefinition = true,
            string partnerCode = "")
        {
            ItemType = ItemTypesSE.FromValue(itemType);
            Group = group;
            LikeName = likeName;
            PartnerCode = partnerCode;
            IsShowOnlyInPriceList = isShowOnlyInPriceList;
            DataProvider = new GoodsFilterDataProvider();

            if (!string.IsNullOrWhiteSpace(partnerCode))
            {
                _partner = TradeSettings.TradeCacheService.Partner.GetItem(partnerCode, true);
            }

            // The columns must exist before the visibility settings below look them up by name.
            FillColumnsFromDataProvider();

            // The type name column is hidden whenever the list is narrowed to a single item type.
            if (ItemType != ItemTypesSE.All)
            {
                this.Columns["TypeName"].Visible = false;
            }

            this.Columns["GroupCaption"].Visible = !shortMode;
            this.Columns["AltUnitBrief"].Visible = !shortMode;
            this.Columns["Country"].Visible = !shortMode;
            this.Columns["ExpenseMethodName"].Visible = !shortMode;
            this.Columns["VAT"].Visible = !shortMode;
            this.Columns["ShowInPriceList"].Visible = !shortMode;
            this.Columns["FullCaption"].Visible = !shortMode;
            this.Columns["IsWeight"].Visible = !shortMode;
            // The marking column needs both full mode and marking switched on in the parameters
            // service; for example, shortMode false with UseMarking false still leaves it hidden.
            this.Columns["CheckMarking"].Visible = !shortMode && Settings.ParametersService.UseMarking();
        }

        /// <summary>
        /// Reads the properties at the moment it runs, so values changed through the setters after
        /// construction are the ones passed; ItemType is passed as its underlying Value.
        /// </summary>
        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.ItemType = ItemType.Value;
            ParametersProvider.Group = Group;
            ParametersProvider.IsShowOnlyInPriceList = IsShowOnlyInPriceList;
            ParametersProvider.LikeName = LikeName;
            ParametersProvider.PartnerCode = PartnerCode;
        }

        public ItemTypesSE ItemType { get; set; }
        public string Group { get; set; }
        public bool IsShowOnlyInPriceList { get; set; }
        public string LikeName { get; set; }
        public string PartnerCode { get; set; }

        public override string Caption
        {
            get
            {
                // Without a partner code the title follows ItemType: Goods and Services each have
                // their own title, and any other type, including All, gets the combined
                // materials-and-services title.
                if (string.IsNullOrWhiteSpace(PartnerCode))
                {
                    if (ItemType == ItemTypesSE.Goods)
                    {
                        return TradeResources.Goods;
                    }
                    else if (ItemType == ItemTypesSE.Services)
                    {
                        return CommonResources.Services;
                    }

                    return TradeResources.MaterialsAndServices;
                }

                // Fills the partner directory format with the code and the caption of the partner
                // record cached in the constructor.
                return string.Format(CommonResources.PartnerMTDirectory, PartnerCode, _partner.Caption);
            }
        }

        /// <summary>
        /// Both permission properties query the current user's rights on the Goods directory on
        /// every read rather than storing the result.
        /// </summary>
        public override bool AddNewSupported
        {
            get
            {
                var goodDirectoryPermission = Settings.UserAccessService.GetDirectoryPermission(DirectoryTypeSE.Goods);
                return goodDirectoryPermission.AllowAdd;
            }
        }

        public override bool EditSupported
        {
            get
            {
                var goodDirectoryPermission = Settings.UserAccessService.GetDirectoryPermission(DirectoryTypeSE.Goods);
                return goodDirectoryPermission.AllowEdit;
            }
        }

        public override ReloadMode ReloadMode => ReloadMode.ReloadAlways;

        public override short ValueMemberLength()
        {
            return 20;
        }

        /// <summary>
        /// The selected row's MTCode becomes the value and, through CommentMember, its Caption
        /// becomes the accompanying text.
        /// </summary>
        public override string ValueMember(int index)
        {
            return Data[index].MTCode;
        }

        public override string CommentMember(int index)
        {
            return Data[index].Caption;
        }

        public override string HelpId
        {
            get
            {
                return "Purchases_Lists_ProductsandServices";
            }
        }

        public override bool AddNew(ref string value, ref string comment, System.Windows.Window owner, double top, double left)
        {
            return AddOrEdit(ref value, ref comment, true, owner, top, left);
        }

        /// <summary>
        /// selectedRow is not used; the record to edit is found by the code held in value.
        /// </summary>
        public override bool Edit(ref string value, ref string comment, System.Windows.Window owner, double top, double left, object selectedRow)
        {
            return AddOrEdit(ref value, ref comment, false, owner, top, left);
        }

        /// <summary>
        /// Shared by AddNew and Edit. Returns true only when the dialog closes with a true result;
        /// then value and comment are overwritten with the saved code and name, and
        /// DataLoadedAtLeastOnce is cleared. On cancel both ref arguments stay untouched and false
        /// is returned.
        /// </summary>
        private bool AddOrEdit(ref string value, ref string comment, bool isNew, System.Windows.Window owner, double top, double left)
        {
            var isDataModified = false;
            if (isNew)
            {
                // The parameters service chooses between the simple and the full goods window; the
                // edit branch below applies the same switch.
                if (Settings.ParametersService.GoodAddSimpleMode())
                {
                    var goodDocumentSimple = new GoodDocumentSimpleWindow();
                    goodDocumentSimple.Owner = owner;
                    goodDocumentSimple.Top = top;
                    goodDocumentSimple.Left = left;

                    // A new good opens the window with WindowViewMode.View, while the edit branch
                    // uses WindowViewMode.Edit.
                    if (goodDocumentSimple.ShowDialog(WindowViewMode.View).Value)
                    {
                        DataLoadedAtLeastOnce = false;
                        isDataModified = true;
                        value = goodDocumentSimple.PO.Code;
                        comment = goodDocumentSimple.PO.Name;
                    }
                }
                else
                {
                    var goodDocument = new GoodDocumentWindow();
                    goodDocument.Owner = owner;
                    goodDocument.Top = top;
                    goodDocument.Left = left;

                    if (goodDocument.ShowDialog(WindowViewMode.View).Value)
                    {
                        DataLoadedAtLeastOnce = false;
                        isDataModified = true;
                        value = goodDocument.PO.Code;
                        comment = goodDocument.PO.Name;
                    }
                }
            }
            else
            {
                // Loads the existing good by the current code and casts it to Good for the editor
                // window; value is later replaced by the code read from the window's PO.
                var good = Settings.DirectoryService.Load((short)DirectoryTypeSE.Goods, value, false);
                if (Settings.ParametersService.GoodAddSimpleMode())
                {
                    var goodDocumentSimple = new GoodDocumentSimpleWindow((Good)good);
                    goodDocumentSimple.Owner = owner;
                    goodDocumentSimple.Top = top;
                    goodDocumentSimple.Left = left;

                    if (goodDocumentSimple.ShowDialog(WindowViewMode.Edit).Value)
                    {
                        DataLoadedAtLeastOnce = false;
                        isDataModified = true;
                        value = goodDocumentSimple.PO.Code;
                        comment = goodDocumentSimple.PO.Name;
                    }
                }
                else
                {
                    var goodDocument = new GoodDocumentWindow((Good)good);
                    goodDocument.Owner = owner;
                    goodDocument.Top = top;
                    goodDocument.Left = left;
                    if (goodDocument.ShowDialog(WindowViewMode.Edit).Value)
                    {
                        DataLoadedAtLeastOnce = false;
                        isDataModified = true;
                        value = goodDocument.PO.Code;
                        comment = goodDocument.PO.Name;
                    }
                }
            }

            return isDataModified;
        }

        /// <summary>
        /// Accepts a typed code only if the material cache has it and, unless ItemType is All, its
        /// Type equals ItemType.Value. For example, with ItemType Services a material of any other
        /// type is rejected. On success comment gets the cached caption, and realValue is taken
        /// from the cached MTCode rather than from value.
        /// </summary>
        public override bool Validate(string value, ref string comment, ref string realValue)
        {
            var material = TradeSettings.TradeCacheService.Material.GetItem(value, false);
            if (material == null || (ItemType != ItemTypesSE.All && material.Type != ItemType.Value))
            {
                return false;
            }

            comment = material.Caption;
            realValue = material.MTCode;
            return true;
        }
    }

    #endregion
}
