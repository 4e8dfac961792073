/*
 * Edits one favorite-material entry for a user: material code, quantity unit, favorite group and
 * hot key. The group list is built for Directory.UserId, which the new-record constructor sets
 * from its argument. Picking a material loads its units and preselects its default unit. For an
 * existing entry the loaded code, unit and hot key are remembered, handed to the record as old
 * values on save, and used to refresh the list row under the old key when the code or unit
 * changed. The hot key field rejects typed text; key presses are turned into text such as "Ctrl+5"
 * and kept only if an allowed pattern matches.
 */
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.UI.DropDown;
using DevExpress.Xpf.Editors;
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using QuataVik.SME.Trade.Common.Models.Directories;

namespace QuataVik.SME.Trade.UI.Directories
{
    [DirectoryWindow(Trade.Common.SmartEnums.DirectoryTypeSE.MTFavoriteMaterialConst)]
    public class MTFavoriteMaterialDialogWindow : DirectoryDialogWindow<MTFavoriteMaterial>
    {
        private DropDownControl _code;
        private DropDownControl _qntUnit;
        private DropDownControl _favoriteGroup;
        private TextEditExt _hotKey;
        /// <summary>Старое значение кода</summary>
        private string _oldCode;
        /// <summary>Старое значение единицы измерения</summary>
        private string _oldQntUnit;
        private string _oldHotKey;

        public MTFavoriteMaterialDialogWindow(int userID, DialogWindowMode mode, Window owner = null) : base(mode, owner)
        {
            Directory.UserId = userID;
        }
        public MTFavoriteMaterialDialogWindow(MTFavoriteMaterial directory, DialogWindowMode mode = DialogWindowMode.NewMode, Window owner = null) : base(directory, mode, owner) { }

        protected override void ConstructUI()
        {
            _code = AddDropDownControl(Definition.Fields["Code"], new GoodsFilter(), false);
            _code.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(MTCode_EditValueChanged);

            _qntUnit = AddDropDownControl(Definition.Fields["QntUnit"], new MTQntUnits(), false);

            _favoriteGroup = AddDropDownControl(Definition.Fields["GroupCode"], new MTFavorites(Directory.UserId), true);

            _hotKey = AddStringControl(Definition.Fields["HotKey"], false);
            _hotKey.PreviewTextInput += new TextCompositionEventHandler(HotKey_PreviewTextInput);
            _hotKey.PreviewKeyDown += new KeyEventHandler(HotKey_PreviewKeyDown);
        }

        public void MTCode_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            string itemCode = Convert.ToString(e.NewValue);

            if (!string.IsNullOrWhiteSpace(itemCode))
            {
                var material = TradeSettings.TradeCacheService.Material.GetItem(itemCode);
                if (material != null)
                {
                    _qntUnit.DataView = new MTQntUnits(material.MTCode);
                    // Preselects the material's default unit each time the material changes.
                    _qntUnit.Code = material.Unit;
                }
            }
        }

        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();

            // Old values are captured only for existing entries; for a new entry they stay null,
            // so UpdateDataViewPanel refreshes only the new key.
            if (Mode != DialogWindowMode.NewMode)
            {
                // The unit list is rebuilt for the stored material so the saved unit is among the
                // choices.
                _qntUnit.DataView = new MTQntUnits(Directory.Code);
                _oldCode = Directory.Code;
                _oldQntUnit = Directory.QntUnit;
                _oldHotKey = Directory.HotKey;
            }
            else
                SetFocusOnActivation = _code;
        }

        protected override void FillDocument()
        {
            base.FillDocument();

            // The old material id comes from the cache; if the material is not found, MTIDOld is
            // left unset.
            if (!string.IsNullOrWhiteSpace(_oldCode))
            {
                var material = TradeSettings.TradeCacheService.Material.GetItem(_oldCode);
                if (material != null) Directory.MTIDOld = material.Id;
            }
            Directory.QntUnitOld = _oldQntUnit;
            Directory.HotKeyOld = _oldHotKey;
        }

        protected override void UpdateDataViewPanel(DataViewPanel dvp)
        {
            if (_oldCode is not null || _oldQntUnit is not null)
            {
                // If the code or unit changed, the row under the old material, unit and user key
                // is refreshed too, then the row under the current key.
                if (_oldCode != Directory.Code || _oldQntUnit != Directory.QntUnit)
                    dvp.Update(new MTFavoritesDataProvider.DataRow.MTFavoritesRowKey() { MTID = TradeSettings.TradeCacheService.Material.GetItem(_oldCode).Id, MTUnitCode = _oldQntUnit, UserID = Directory.UserId });
            }

            dvp.Update(new MTFavoritesDataProvider.DataRow.MTFavoritesRowKey()
            { MTID = TradeSettings.TradeCacheService.Material.GetItem(Directory.Code).Id, MTUnitCode = Directory.QntUnit, UserID = Directory.UserId });
        }

        private void HotKey_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Every typed character is swallowed; the field text is set only by PreviewKeyDown.
            e.Handled = true;
        }
        private void HotKey_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Backspace clears the hot key. Processing continues, but "Back" fails the pattern
            // below, so the field stays empty.
            if (e.Key == Key.Back)
            {
                _hotKey.Text = "";
                e.Handled = true;
            }

            string p = "";

            // Only a single modifier gets a prefix; a combination such as Ctrl+Shift matches no
            // case and gives none.
            switch (Keyboard.Modifiers)
            {
                case ModifierKeys.Alt:
                    p = "Alt+";
                    break;
                case ModifierKeys.Control:
                    p = "Ctrl+";
                    break;
                case ModifierKeys.Shift:
                    p = "Shift+";
                    break;
            }

            string k = e.Key.ToString();

            // Top-row digit keys are named D0 to D9, so the "D" is dropped: Ctrl with D5 gives
            // "Ctrl+5".
            if (Regex.IsMatch(k, @"^D[0-9]$")) p += k.Substring(1); else p += k;

            // Accepts an optional Ctrl+ or Shift+ prefix before a digit, a NumPad digit, F2, F3,
            // F5 to F9, F11, F12 or one letter, and rejects Ctrl+0 and Shift+NumPad digits. Alt+
            // never matches. For example "Ctrl+NumPad3" and "Shift+A" are kept, while "F4" and
            // "Ctrl+0" leave the field unchanged.
            if (Regex.IsMatch(p, @"^(?!(Ctrl\+0|Shift\+((NumPad)[0-9])))(Ctrl\+|Shift\+){0,1}((NumPad){0,1}[0-9]|F([2356789]|11|12)|[A-Z])$"))
            {
                _hotKey.Text = p;
                e.Handled = true;
            }
        }
    }
}
