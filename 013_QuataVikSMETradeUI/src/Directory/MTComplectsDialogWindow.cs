/*
 * Edits one component line of a kit, pairing a kit item (Code) with a component item (MTCode), a
 * unit, quantities and a sum. The item type switches both the component list filter and whether
 * the goods part sum or the service sum is shown. Picking a component reloads its units and
 * default unit. For services, changing the unit rescales the sum by the unit coefficients.
 * FillDocument resolves both codes to ids through the material cache and rejects a kit that
 * contains itself, and UpdateDataViewPanel updates the row keyed by those two ids.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Caches;
using static QuataVik.SME.Common.Resources;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common.Models.Directories;
using static QuataVik.SME.Trade.Common.Resources;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using CommonResources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Directory
{
    /// <summary>
    /// Registers this window for the kit-parts directory type.
    /// </summary>
    [DirectoryWindow(Trade.Common.SmartEnums.DirectoryTypeSE.MTComplectsPartConst)]
    public class MTComplectsDialogWindow : DirectoryDialogWindow<MTComplectsPart>
    {
        private DropDownControl _itemType;
        private DropDownControl _mtDest; // Kомплект
        private DropDownControl _mtSource; // Компонент
        private DropDownControl _qntUnit;
        private PopupCalcEditExt _quantity; // Кол-во компонентов
        private PopupCalcEditExt _complectQuantity; // Кол-во комлектов
        private PopupCalcEditExt _summPart; // Сумма компонента
        private PopupCalcEditExt _summ; // Сумма компонента
        /// <summary>
        /// Read only in ConstructUI, so it has an effect only if set before the UI is built. When
        /// true, the kit picker's layout item is collapsed.
        /// </summary>
        public bool IsFilteredComplect { get; set; }
        protected override bool ViewModeIsWithNext => true;
        public MTComplectsDialogWindow(DialogWindowMode mode, Window owner = null) : base(mode, owner)
        {
        }

        public MTComplectsDialogWindow(MTComplectsPart directory, DialogWindowMode mode = DialogWindowMode.NewMode, Window owner = null) : base(directory, mode, owner)
        {
        }

        protected override void ConstructUI()
        {
            // The kit picker only offers goods.
            _mtDest = AddDropDownControl(Definition.Fields["Code"], new DropDown.GoodsFilter(true, ItemTypesSE.Goods.Value));
            if (IsFilteredComplect)
            {
                ((LayoutItemWithRequired)_mtDest.Parent).Visibility = Visibility.Collapsed;
            }
            
            _itemType = AddSmartEnumDropDownControl(Definition.Fields["ItemType"]);
            _itemType.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(ItemType_EditValueChanged).Handler;
          
            // Starts filtered to goods to match the default type. ItemType_EditValueChanged swaps
            // this filter.
            _mtSource = AddDropDownControl(Definition.Fields["MTCode"], new DropDown.GoodsFilter(true, ItemTypesSE.Goods.Value));
            _mtSource.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(MTSource_EditValueChanged).Handler;
            
            // Unfiltered until a component is chosen, when InnerType_EditValueChanged narrows the
            // list to that component's units.
            _qntUnit = AddDropDownControl(Definition.Fields["QntUnit"], new DropDown.MTQntUnits());
            _qntUnit.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(QntUnit_EditValueChanged).Handler;

            _quantity = AddNumericControl(Definition.Fields["Quantity"], true);            
            _complectQuantity = AddNumericControl(Definition.Fields["ComplectQuantity"], true);            
            _summPart = AddNumericControl(Definition.Fields["SummaPart"], true);            
            _summ = AddNumericControl(Definition.Fields["Summa"], true);            

            base.ConstructUI();
        }

        /// <summary>
        /// After a save in new mode, clears the component line for the next entry. Quantities
        /// return to 1 and the part sum to 0, while the kit and type are not touched here.
        /// </summary>
        protected override void OnNewAfterSave()
        {
            base.OnNewAfterSave();
            _mtSource.Code = "";
            _qntUnit.Code = "";
            _quantity.Value = 1;
            _complectQuantity.Value = 1;
            _summPart.Value = 0;
        }

        private void MTSource_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            InnerType_EditValueChanged();
        }
        
        /// <summary>
        /// An empty component restores the full unit list. A known component limits the list to its
        /// units and selects its default unit. A code missing from the cache raises ASException
        /// with the MaterialNotExist message.
        /// </summary>
        private void InnerType_EditValueChanged()
        {
            if (string.IsNullOrWhiteSpace(_mtSource.Code))
            {
                _qntUnit.DataView = new DropDown.MTQntUnits();
            }
            else
            {
                var mt = TradeSettings.TradeCacheService.Material.GetItem(_mtSource.Code);
                if (mt == null)
                {
                    throw new ASException(string.Format(TradeResources.MaterialNotExist, _mtSource.Code));
                }
                _qntUnit.DataView = new DropDown.MTQntUnits(mt.MTCode);
                _qntUnit.Code = mt.Unit;
            }

            // Revalidates the unit against whichever list is now in place.
            _qntUnit.DoValidate();
        }
        
        /// <summary>
        /// Goods show the part-sum field and hide the total sum. Any other value is treated as
        /// services, which reverses the visibility.
        /// </summary>
        private void ItemType_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            var strType = ItemTypesSE.All.Value;
            if (e.NewValue.ToString() == ItemTypesSE.Goods.Value)
            {
                strType = ItemTypesSE.Goods.Value;
                ((LayoutItemWithRequired)_summPart.Parent).Visibility = Visibility.Visible;
                ((LayoutItemWithRequired)_summ.Parent).Visibility = Visibility.Collapsed;
                
            }
            else
            {
                strType = ItemTypesSE.Services.Value;
                ((LayoutItemWithRequired)_summPart.Parent).Visibility = Visibility.Collapsed;
                ((LayoutItemWithRequired)_summ.Parent).Visibility = Visibility.Visible;
            }
            // Refilters the component list to the chosen type.
            _mtSource.DataView = new DropDown.GoodsFilter(true, strType);
        }
        
        private void QntUnit_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (_itemType.Code == ItemTypesSE.Goods.Value) return; // для Номенклатуры не пересчитываем
            
            // для услуги нужно перересчитать цену. 
            if (_summ.Value != 0 && _mtSource.DoValidate())
            {
                var mt = TradeSettings.TradeCacheService.Material.GetItem(_mtSource.Code);
                if (e.OldValue != null && e.NewValue != null)
                {
                    var qntUnitOld = TradeSettings.TradeCacheService.Material.GetQntUnit(mt.MTCode, Convert.ToString(e.OldValue));
                    var qntUnitNew = TradeSettings.TradeCacheService.Material.GetQntUnit(mt.MTCode, Convert.ToString(e.NewValue));
                    if (qntUnitOld != null && qntUnitNew  != null)
                    {
                        // Scales the sum by the ratio of the unit coefficients and rounds to 2
                        // places. A sum of 100 going from a unit with coefficient 1 to one with 12
                        // becomes 1200. If either unit is not found in the cache, the sum is left
                        // as is.
                        _summ.Value = (_summ.Value * qntUnitNew.Coef / qntUnitOld.Coef).RoundAs(2);
                    }
                }
            }
        }
        
        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();

            // Focus starts on the item type in every mode.
            SetFocusOnActivation = _itemType;

            if (Mode == DialogWindowMode.NewMode)
            {
                _itemType.Code = ItemTypesSE.Goods.Value;
                // Cast to decimal so the boxed EditValue holds a decimal rather than an int.
                _quantity.EditValue = (decimal)1;
                _complectQuantity.EditValue = (decimal)1;
            }
         }

        /// <summary>
        /// In edit mode the type, kit and component are locked. Together with FillDocument keeping
        /// Code and MTCode in edit mode, this keeps the row key unchanged.
        /// </summary>
        protected override void SetControlsReadOnlyInner()
        {
            base.SetControlsReadOnlyInner();
            
            _itemType.IsReadOnly = Mode == DialogWindowMode.EditMode;
            _mtDest.IsReadOnly = Mode == DialogWindowMode.EditMode;
            _mtSource.IsReadOnly = Mode == DialogWindowMode.EditMode;
        }
        
        protected override void FillDocument()
        {
            base.FillDocument();

            // сначало определим есть ли строка комплекта
            var mt = TradeSettings.TradeCacheService.Material.GetItem(_mtDest.Code, true);
            // The kit's material id becomes the record id, which is later the MTDestID of the list
            // row key.
            Directory.Id = mt.Id;

            if (Mode != DialogWindowMode.EditMode)
            {
                // Outside edit mode the codes are replaced by the cached material codes. In edit
                // mode the loaded codes are kept.
                Directory.Code = mt.MTCode;
            }
                      
            mt = TradeSettings.TradeCacheService.Material.GetItem(_mtSource.Code, true);
            Directory.MTID = mt.Id;
            if (Mode != DialogWindowMode.EditMode)
            {
                Directory.MTCode = mt.MTCode;
            }

            // A kit cannot list itself as a component; this exception stops the save.
            if (Directory.Id == Directory.MTID)
            {
                throw new ASException(CommonResources.InvalidComplectMt);
            }
        }
        
        protected override void UpdateDataViewPanel(DataViewPanel dvp)
        {
            // Keyed by the kit and component ids that FillDocument set.
            var key = new MTComplectsPartsDataProvider.DataRow.MTComplectsRowKey
            {
                MTDestID = Directory.Id,
                MTSourceID = Directory.MTID,
            };
            
            dvp.Update(key);
        }
    }
}
