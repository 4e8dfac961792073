/*
 * Edits one barcode record of an item: item code, quantity unit and barcode text. Choosing an item
 * swaps the unit list for that item's units. The barcode's magic button generates an internal
 * barcode, either from the EAN generator or as the next value from the parameters, after asking
 * before it overwrites a valid non-blank value. It also sets a flag, and the next Validate uses
 * that flag to advance the stored next-barcode parameter. The barcode shown at load time is kept
 * so that saving and the list refresh can handle a barcode that was changed.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Editors;
using System;
using System.Windows;

namespace QuataVik.SME.Trade.UI.Directories
{
    [DirectoryWindow(Trade.Common.SmartEnums.DirectoryTypeSE.MTBarCodeConst)]
    public class ItemBarCodesDialogWindow : DirectoryDialogWindow<MTBarCode>
    {
        private DropDownControl _itemCode;
        private DropDownControl _qntUnit;
        private ButtonEditExt _barCode;
        /// <summary>
        /// Barcode text as loaded; empty for a new record.
        /// </summary>
        private string _barCodeOld;
        /// <summary>
        /// Set only by the magic button and cleared by Validate, so the counter advances at most
        /// once per generated barcode.
        /// </summary>
        private bool _setNextBarCode;

        public ItemBarCodesDialogWindow(DialogWindowMode mode, Window owner = null) : base(mode, owner) { }

        public ItemBarCodesDialogWindow(MTBarCode directory, DialogWindowMode mode = DialogWindowMode.NewMode, Window owner = null) : base(directory, mode, owner) { }

        protected override void Validate(DialogWindowValidationArgs eventArg)
        {
            base.Validate(eventArg);

            // The stored next-barcode parameter advances only when a barcode was generated; a
            // hand-typed barcode leaves it alone. The NextDocNum argument follows the EAN format
            // setting.
            if (_setNextBarCode)
            {
                if (ParametersExtensions.InternalBarcodeEANFormat(Settings.ParametersService))
                {
                    Settings.ParametersService.SetValue((short)ParameterId.InternalBarcodeNext, ParametersExtensions.InternalBarcodeNext(Settings.ParametersService).NextDocNum(10));
                }
                else
                {
                    Settings.ParametersService.SetValue((short)ParameterId.InternalBarcodeNext, ParametersExtensions.InternalBarcodeNext(Settings.ParametersService).NextDocNum(20));
                }
                _setNextBarCode = false;
            }
        }

        protected override void ConstructUI()
        {
            _itemCode = AddDropDownControl(Definition.Fields["MTCode"], new GoodsFilter(true), false);
            _itemCode.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(ItemCode_EditValueChanged);

            _qntUnit = AddDropDownControl(Definition.Fields["QntUnit"], new MTQntUnits(), false);

            _barCode = AddButtonEditControl(Definition.Fields["BarCode"], 1, false);
            _barCode.AllowMagicButton = true;
            _barCode.MagicToolTip = QuataVik.SME.Trade.Common.Resources.NewBarcode;
            _barCode.IsReadOnly = Mode == DialogWindowMode.ViewMode;
            _barCode.MagicClick += new ButtonEditExt.MagicClickEventHandler(BarCode_MagicClick);
        }

        private void ItemCode_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // A null new value gives an empty string, so clearing the item leaves the unit list as
            // it was.
            string itemCode = Convert.ToString(e.NewValue);

            if (!string.IsNullOrWhiteSpace(itemCode))
            {
                var material = TradeSettings.TradeCacheService.Material.GetItem(itemCode);
                // If the code is not found in the material cache, the previous unit list stays.
                if (material != null) _qntUnit.DataView = new MTQntUnits(material.MTCode);
            }
        }

        private void BarCode_MagicClick(object sender, MagicClickEventArgs e)
        {
            // Confirmation is asked only when the field holds a valid, non-blank value; answering
            // No keeps it. A blank or invalid value is replaced without asking.
            if (_barCode.DoValidate() && !string.IsNullOrWhiteSpace(_barCode.Text))
            {
                if (QuataVik.SME.Core.UI.MessageBox.Show(string.Format(QuataVik.SME.Trade.Common.Resources.GenerateBarcodeConfirm, _barCode.Text.Trim()), Settings.ProgramName,
                    MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.No) return;
            }

            // Only the value is generated here; the parameter counter is written later in
            // Validate.
            if (ParametersExtensions.InternalBarcodeEANFormat(Settings.ParametersService))
                _barCode.EditValue = MaterialHelpers.GenerateInnerBarcode();
            else
                _barCode.EditValue = Settings.ParametersService.InternalBarcodeNext();

            _setNextBarCode = true;
            _barCode.SelectAll();
        }

        protected override void UpdateDataViewPanel(DataViewPanel dvp)
        {
            // When a stored record's barcode was renamed, the row under the old barcode is
            // refreshed first so the list does not keep a stale entry, then the row under the new
            // one.
            if (Directory.StoredInDb && !string.IsNullOrWhiteSpace(_barCodeOld) && _barCodeOld != Directory.BarCode)
            {
                dvp.Update(_barCodeOld);
            }
            dvp.Update(Directory.BarCode);
        }

        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();

            SetFocusOnActivation = _itemCode;
            // Read after base loading, so it holds the barcode as stored.
            _barCodeOld = _barCode.Text;
        }

        protected override void SetControlsReadOnlyInner()
        {
            base.SetControlsReadOnlyInner();

            // In Locate mode the item and unit are locked, while the barcode stays editable.
            _itemCode.IsReadOnly = Mode == DialogWindowMode.Locate;
            _qntUnit.IsReadOnly = Mode == DialogWindowMode.Locate;
        }

        protected override void FillDocument()
        {
            base.FillDocument();
            // For a new record the loaded value is empty, so the typed text is used trimmed: "
            // 4600 " becomes "4600".
            Directory.BarCodeOld = string.IsNullOrWhiteSpace(_barCodeOld) ? _barCode.Text.Trim() : _barCodeOld;
        }
    }
}
