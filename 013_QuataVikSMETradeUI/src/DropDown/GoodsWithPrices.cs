/*
 * Lists goods with prices for a given date and price type, optionally narrowed by name, partner
 * code and item type. The constructor stores these filters in public properties, looks up the
 * partner in the cache when a partner code is given, and builds the columns from the client-side
 * GoodsWithPrices provider. That provider shares this class's name and is therefore fully
 * qualified. ApplyParametersToDataProvider copies the properties into the provider parameters.
 * Validate checks a typed code against the material cache, and adding or editing opens the simple
 * or full goods editor chosen by a settings parameter.
 */
using System;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.PersistableObject;
using static QuataVik.SME.Trade.Client.Data.DropDowns.GoodsWithPrices;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Directory;
using CommonResources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using QuataVik.SME.Trade.Common.Parameters;

namespace QuataVik.SME.Trade.UI.DropDown
{
    /// <summary>
    ///  Номенклатура с ценами
    /// </summary>
    public class GoodsWithPrices : DropDownView<DataRow, Param>
    {
        /// <summary>
        /// Looked up only in the constructor from partCode; Caption depends on it whenever PartCode
        /// is not blank.
        /// </summary>
        private PartnerCacheRow _partner;

        /// <summary>
        /// itemType is kept as a plain string and passed on unchanged, unlike GoodsFilter, which
        /// parses it into ItemTypesSE; the empty default is passed as it is.
        /// </summary>
        public GoodsWithPrices(DateOnly date, string priceType, string likeName, string partCode = "", string itemType = "")
        {
            Date = date;
            PriceType = priceType;
            LikeName = likeName;
            PartCode = partCode;
            ItemType = itemType;


            if (!string.IsNullOrWhiteSpace(partCode))
            {
                _partner = TradeSettings.TradeCacheService.Partner.GetItem(partCode, true);
            }

            DataProvider = new Trade.Client.Data.DropDowns.GoodsWithPrices(TradeSettings.CreateTradeClient());
            FillColumnsFromDataProvider();
            Columns["GroupPath"].Visible = false;
        }

        /// <summary>
        /// Reads the properties when it runs, so values set after construction are the ones sent;
        /// Date goes through as a DateOnly without conversion.
        /// </summary>
        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.Date = Date;
            ParametersProvider.PriceType = PriceType;
            ParametersProvider.LikeName = LikeName;
            ParametersProvider.PartCode = PartCode;
            ParametersProvider.ItemType = ItemType;
        }

        public DateOnly Date { get; set; }

        public string PriceType { get; set; }

        public string LikeName { get; set; }

        public string PartCode { get; set; }

        public string ItemType { get; set; }



        /// <summary>
        /// Permission is read from the Goods directory on every access, here by passing
        /// DirectoryTypeSE.Goods.Value rather than the smart enum itself.
        /// </summary>
        public override bool AddNewSupported
        {
            get
            {
                var goodDirectoryPermission = Core.UI.Settings.UserAccessService.
                    GetDirectoryPermission(DirectoryTypeSE.Goods.Value);
                return goodDirectoryPermission.AllowAdd;
            }
        }

        public override bool EditSupported
        {
            get
            {
                var goodDirectoryPermission = Core.UI.Settings.UserAccessService.
                    GetDirectoryPermission(DirectoryTypeSE.Goods.Value);
                return goodDirectoryPermission.AllowEdit;
            }
        }

        public override short ValueMemberLength()
        {
            return 20;
        }

        public override string ValueMember(int index)
        {
            return Data[index].GoodCode;
        }

        public override string CommentMember(int index)
        {
            return Data[index].Caption;
        }

        /// <summary>
        /// Without a partner code the title is always the goods title, whatever ItemType holds;
        /// with one, it shows the partner code and the cached partner caption.
        /// </summary>
        public override string Caption
        {
            get
            {
                if (string.IsNullOrWhiteSpace(PartCode))
                {
                    return TradeResources.Goods;
                }

                return string.Format(CommonResources.PartnerMTDirectory, PartCode, _partner.Caption);
            }
        }

        /// <summary>
        /// Only presence in the material cache is checked; ItemType and PriceType play no part, so
        /// any cached material code passes and yields its caption and MTCode.
        /// </summary>
        public override bool Validate(string value, ref string comment, ref string realValue)
        {
            var material = TradeSettings.TradeCacheService.Material.GetItem(value, false);
            if (material == null)
            {
                return false;
            }

            comment = material.Caption;
            realValue = material.MTCode;
            return true;
        }

        public override bool AddNew(ref string value, ref string comment, System.Windows.Window owner, double top, double left)
        {
            return AddOrEdit(ref value, ref comment, true, owner, top, left);
        }

        public override bool Edit(ref string value, ref string comment, System.Windows.Window owner, double top, double left, object selectedRow)
        {
            return AddOrEdit(ref value, ref comment, false, owner, top, left);
        }

        /// <summary>
        /// Same flow as in GoodsFilter: true is returned only when the dialog closes with true, and
        /// only then are value, comment and the loaded flag updated; the data is not reloaded here.
        /// </summary>
        private bool AddOrEdit(ref string value, ref string comment, bool isNew, System.Windows.Window owner, double top, double left)
        {
            var isDataModified = false;
            if (isNew)
            {
                if (Core.UI.Settings.ParametersService.GoodAddSimpleMode())
                {
                    var goodDocumentSimple = new GoodDocumentSimpleWindow
                    {
                        Owner = owner,
                        Top = top,
                        Left = left
                    };

                    // Adding opens the window in WindowViewMode.View, while editing further down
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
                    var goodDocument = new GoodDocumentWindow
                    {
                        Owner = owner,
                        Top = top,
                        Left = left
                    };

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
                // The existing good is loaded by the current code and cast to Good; value is then
                // replaced by the code read from the window's PO.
                var good = Core.UI.Settings.DirectoryService.Load(DirectoryTypeSE.Goods.Value, value, false);
                if (Core.UI.Settings.ParametersService.GoodAddSimpleMode())
                {
                    var goodDocumentSimple = new GoodDocumentSimpleWindow((Good)good)
                    {
                        Owner = owner,
                        Top = top,
                        Left = left
                    };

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
                    var goodDocument = new GoodDocumentWindow((Good)good)
                    {
                        Owner = owner,
                        Top = top,
                        Left = left
                    };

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
    }
}
