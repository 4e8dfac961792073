/*
 * Edits one link between a goods or service item and a segment, whose key is the pair of segment
 * code and item code. The item-type drop-down only narrows which items the item picker offers, and
 * the picker opens its own modal browser with that same filter. LoadDataToControls and
 * OnNewAfterSave snapshot the key as loaded. FillDocument sends both the old and new key values,
 * and UpdateDataViewPanel refreshes the list row under the old key as well as the new one.
 */
using System.Windows;
using DevExpress.Xpf.LayoutControl;
using QuataVik.SME.Common.Extensions;
using static QuataVik.SME.Common.Resources;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common.Models.Directories;
using static QuataVik.SME.Trade.Common.Resources;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using CommonResources = QuataVik.SME.Common.Resources;
using GoodsBySegment = QuataVik.SME.Trade.Common.Models.Directories.GoodsBySegment;

namespace QuataVik.SME.Trade.UI.Directory
{
    /// <summary>
    /// Registers this window for the goods-by-segment directory type.
    /// </summary>
    [DirectoryWindow(Trade.Common.SmartEnums.DirectoryTypeSE.GoodsBySegmentConst)]
    public class GoodsBySegmentDialogWindow : DirectoryDialogWindow<GoodsBySegment>
    {
        private DropDownControl _itemType;
        private DropDownControl _segmentCode;
        private DropDownControl _mtCode;

        /// <summary>
        /// Segment code from the record passed to the constructor, used to preselect the segment;
        /// it stays empty with the mode-only constructor.
        /// </summary>
        private readonly string _segment = string.Empty;
        
        /// <summary>
        /// Key values captured after loading or after a save-and-new. FillDocument and
        /// UpdateDataViewPanel compare against them to detect a changed key.
        /// </summary>
        private string _oldCode;
        private string _oldMTCode;
        
        protected override bool ViewModeIsWithNext => true;
        
        public GoodsBySegmentDialogWindow(DialogWindowMode mode, Window owner = null) : base(mode, owner)
        {
        }

        public GoodsBySegmentDialogWindow(GoodsBySegment directory, DialogWindowMode mode = DialogWindowMode.NewMode, Window owner = null) : base(directory, mode, owner)
        {
            _segment = directory.Code;
        }

        protected override void ConstructUI()
        {
            // Built from the GoodsTypesSE smart enum instead of a Definition field. Its value is
            // only used to filter the item picker.
            _itemType = AddDropDownControl("ItemType", CommonResources.TypeWord, new SmartEnum(typeof(GoodsTypesSE)));
            _itemType.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(ItemType_EditValueChanged).Handler;
            
            _segmentCode = AddDropDownControl(Definition.Fields["Code"], new DropDown.Segments());
            // "0" is the same filter value the handlers use for any type other than goods or
            // services.
            _mtCode = AddDropDownControl(Definition.Fields["MTCode"], new DropDown.GoodsFilter(true, "0"));
            // Replaces the standard drop-down with a modal browser; see MTCode_ClickDropDown.
            _mtCode.ClickDropDown += new SafeEventHandler<DropDownControlEventArgs>(MTCode_ClickDropDown).Handler;
            
            _segmentCode.Code = _segment;
            
            base.ConstructUI();
        }
        
        protected override void FillDocument()
        {
            base.FillDocument();

            // Falls back to the current code when no snapshot exists. Editing segment A into B
            // sends OldCode A and Code B; with a blank snapshot both are the current code.
            Directory.OldCode = string.IsNullOrWhiteSpace(_oldCode) ? _segmentCode.Code : _oldCode;
            Directory.Code = _segmentCode.Code;
            
            Directory.OldMTCode = string.IsNullOrWhiteSpace(_oldMTCode) ? _mtCode.Code : _oldMTCode;
            Directory.MTCode = _mtCode.Code;
        }
        
        /// <summary>
        /// A null new value leaves the filter untouched. Otherwise goods and services get their own
        /// filter, and every other value gets the "0" filter.
        /// </summary>
        private void ItemType_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (e.NewValue is not null)
            {
                if (e.NewValue.ToString() == ItemTypesSE.Goods.Value)
                {
                    _mtCode.DataView = new GoodsFilter(true, ItemTypesSE.Goods.Value);
                }
                else if (e.NewValue.ToString() == ItemTypesSE.Services.Value)
                {
                    _mtCode.DataView = new GoodsFilter(true, ItemTypesSE.Services.Value);
                }
                else
                {
                    _mtCode.DataView = new GoodsFilter(true, "0");
                }
                // Rechecks the item code already entered against the newly applied filter.
                _mtCode.DoValidate();
            }
        }

        /// <summary>
        /// Builds the same filter as ItemType_EditValueChanged, but from the type's current code.
        /// It opens the browser at the drop-down's position with the current item code as the
        /// lookup value.
        /// </summary>
        private void MTCode_ClickDropDown(object sender, DropDownControlEventArgs e)
        {
            GoodsFilter goodsFilter;
            if (_itemType.Code == ItemTypesSE.Goods.Value)
            {
                goodsFilter = new GoodsFilter(true, ItemTypesSE.Goods.Value);
            }
            else if (_itemType.Code == ItemTypesSE.Services.Value)
            {
                goodsFilter = new GoodsFilter(true, ItemTypesSE.Services.Value);
            }
            else
            {
                goodsFilter = new GoodsFilter(true, "0");
            }
            var modalBrowser = new ModalBrowser(goodsFilter, false)
            {
                LookUpValue = _mtCode.Code,
                Owner = e.Owner,
                Left = e.Left,
                Top = e.Top
            };
            if (modalBrowser.Show(false))
            {
                // The chosen row's value member becomes the item code. If the browser is closed
                // without a selection, the code is left unchanged.
                _mtCode.Code = goodsFilter.ValueMember(modalBrowser.SelectedRowIndex);
            }
            // Set in every case, so the control does not go on to its own drop-down handling after
            // the browser closes.
            e.Cancel = true;
        }

        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();
            if (Mode == DialogWindowMode.NewMode || Mode == DialogWindowMode.NewMode)
            {
                // New records default to goods.
                _itemType.Code = ItemTypesSE.Goods.Value;
            }
            else if (Mode == DialogWindowMode.EditMode || Mode == DialogWindowMode.DeleteMode)
            {
                // In edit and delete modes the type is taken from the cached material. If the item
                // is not in the cache, the type keeps whatever value it had.
                var mt = TradeSettings.TradeCacheService.Material.GetItem(_mtCode.Code);

                if (mt != null)
                {
                    _itemType.Code = mt.Type;
                }
            }

            // Taken after the base class has loaded the record, so the snapshot holds the stored
            // key.
            _oldCode = _segmentCode.Code;
            _oldMTCode = _mtCode.Code;
        }

        /// <summary>
        /// After a save in new mode, resets the item and type for the next entry but keeps the
        /// segment. It then re-snapshots, so the next save uses the current segment as its old
        /// code.
        /// </summary>
        protected override void OnNewAfterSave()
        {
            base.OnNewAfterSave();
            _itemType.Code = ItemTypesSE.Goods.Value;
            _mtCode.Code = "";
            
            _oldCode = _segmentCode.Code;
            _oldMTCode = _mtCode.Code;
        }

        protected override void UpdateDataViewPanel(DataViewPanel dvp)
        {
            // When either key part changed, the row under the old key is updated too. Changing
            // item X to item Y in segment A updates (X.Id, A) and then (Y.Id, A). If the old item
            // is not in the cache, no old row is updated.
            if (_oldMTCode != Directory.MTCode || _oldCode != Directory.Code)
            {
                var mt = TradeSettings.TradeCacheService.Material.GetItem(_oldMTCode);
                if (mt is not null)
                {
                    var key = new GoodsBySegmentDataProvider.DataRow.GoodsBySegmentRowKey
                    {
                        MTID = mt.Id,
                        SegmentCode = _oldCode
                    };
                    dvp.Update(key);
                }
            }

            var mt2 = TradeSettings.TradeCacheService.Material.GetItem(Directory.MTCode);
            if (mt2 is not null)
            {
                var key2 = new GoodsBySegmentDataProvider.DataRow.GoodsBySegmentRowKey
                {
                    MTID = mt2.Id,
                    SegmentCode = Directory.Code
                };
                dvp.Update(key2);
            }
        }
    }
}
