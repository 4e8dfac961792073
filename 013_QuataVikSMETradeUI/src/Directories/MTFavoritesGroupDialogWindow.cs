/*
 * Edits one favorites group record through a code field with a magic button, a name field, a
 * hot-key field and an image editor. ConstructUI creates these controls and attaches their
 * handlers. LoadDataToControls keeps the hot key the record was loaded with when the dialog is not
 * creating a new record. FillDocument then writes that kept value to HotKeyOld, so the saved
 * record carries both the previous and the current hot key. Two preview handlers together let the
 * hot-key field receive text only from recognised key combinations.
 */
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace QuataVik.SME.Trade.UI.Directories
{
    using QuataVik.SME.Common;
    using QuataVik.SME.Core.UI;
    using QuataVik.SME.Core.UI.Controls;
    using QuataVik.SME.Core.UI.Directories;
    using static QuataVik.SME.Core.UI.Settings;
    using QuataVik.SME.Core.UI.DataViews;
    using QuataVik.SME.Trade.Client.Data.Directories;
    using QuataVik.SME.Trade.Common.Models.Directories;
    using DevExpress.Xpf.Editors;
    using CommonResources = QuataVik.SME.Common.Resources;

    /// <summary>
    /// Диалог группы избранного "МТРМ".
    /// </summary>
    [DirectoryWindow(13)]
    public class MTFavoritesGroupDialogWindow : DirectoryDialogWindow<MTFavoritesGroup>
    {
        private TextEditExt _groupCaption;
        private TextEditExt _hotKey;
        private ImageEdit _image;
        /// <summary>
        /// Set only by LoadDataToControls outside new mode, so it stays null for a new group, and
        /// FillDocument passes that null to HotKeyOld.
        /// </summary>
        private string _oldHotKey;

        /// <summary>
        /// Конструктор диалогового окна.
        /// </summary>
        /// <param name="mode">Режим диалога: Создание, редактирование, просмотр, удаление.</param>
        /// <param name="owner">Родительское окно.</param>
        public MTFavoritesGroupDialogWindow(DialogWindowMode mode, Window owner = null) : base(mode, owner) { }

        /// <summary>
        /// Конструктор диалогового окна с указанием пользователя.
        /// </summary>
        /// <param name="userID">Код пользователя.</param>
        /// <param name="mode">Режим диалога: Создание, редактирование, просмотр, удаление.</param>
        /// <param name="owner">Родительское окно.</param>
        public MTFavoritesGroupDialogWindow(int userID, DialogWindowMode mode, Window owner = null) : base(mode, owner) { Directory.UserId = userID; }

        /// <summary>
        /// Конструктор диалогового окна.
        /// </summary>
        /// <param name="directory">Объект класса <see cref="MTFavoritesGroup"/>.</param>
        /// <param name="mode">Режим диалога: Создание, редактирование, просмотр, удаление.</param>
        /// <param name="owner">Родительское окно.</param>
        public MTFavoritesGroupDialogWindow(MTFavoritesGroup directory, DialogWindowMode mode = DialogWindowMode.NewMode, Window owner = null) : base(directory, mode, owner) { }

        /// <summary>
        /// Строит UI на основе определения директории.
        /// </summary>
        protected override void ConstructUI()
        {
            _code = AddButtonEditControl(Definition.Fields["Code"], 1);
            _code.AllowMagicButton = true;
            _code.MagicToolTip = CommonResources.CodeNextNumbers;
            _code.MagicClick += Code_MagicClick;

            _groupCaption = AddStringControl(Definition.Fields["Name"]);
            _hotKey = AddStringControl(Definition.Fields["HotKey"]);
            // Handling PreviewTextInput drops every typed character, so the hot-key text can only
            // come from HotKey_PreviewKeyDown.
            _hotKey.PreviewTextInput += HotKey_PreviewTextInput;
            _hotKey.PreviewKeyDown += HotKey_PreviewKeyDown;

            _image = new ImageEdit
            {
                Name = "Image",
                ShowMenu = true,
                ShowMenuMode = ShowMenuMode.Always,
                ShowLoadDialogOnClickMode = ShowLoadDialogOnClickMode.Always,
                IsTabStop = false,
                Height = 120,
                Width = 120,
                Stretch = Stretch.Uniform
            };
            _image.EditValueChanged += ImageEditValueCahnged;
            AddControl("Img", Trade.Common.Resources.Picture, _image);
        }

        /// <summary>
        /// Заполняет контролы данными.
        /// </summary>
        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();

            // In any mode other than new, the loaded hot key is kept and the method returns early,
            // so the initial focus on the code field is set only when creating.
            if (Mode != DialogWindowMode.NewMode)
            {
                _oldHotKey = Directory.HotKey;
                return;
            }
            SetFocusOnActivation = _code;
        }


        private void ImageEditValueCahnged(object sender, EditValueChangedEventArgs e)
        {
            CommonEventHandlers.ConvertImageEditValueChanged(sender, new ImageEditValueChangedEventArgs(e,50));
            // Flags the record so that a changed picture is known to have been edited, separately
            // from the other fields.
            Directory.ImageEdited = true;
        }

        /// <summary>
        /// Задаёт в контролах режим только для чтения.
        /// </summary>
        protected override void SetControlsReadOnlyInner()
        {
            base.SetControlsReadOnlyInner();
            // The code stays editable in both new and edit mode and becomes read-only only in view
            // mode.
            _code.IsReadOnly = Mode == DialogWindowMode.ViewMode;
        }

        /// <summary>
        /// Пополняет документ данными из контролов.
        /// </summary>
        protected override void FillDocument()
        {
            base.FillDocument();
            Directory.HotKeyOld = _oldHotKey;
        }

        /// <summary>
        /// Обновляет панель представлений с данными для отображения.
        /// </summary>
        /// <param name="dvp">Панель представлений <see cref="DataViewPanel"/>.</param>
        protected override void UpdateDataViewPanel(DataViewPanel dvp)
        {
            // The row key for the panel uses this record's code, user and id, with an empty unit
            // code.
            dvp.Update(new MTFavoritesDataProvider.DataRow.MTFavoritesRowKey() { MTCode = Directory.Code, UserID = Directory.UserId, MTUnitCode = "", MTID = Directory.Id });
        }

        private void HotKey_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = true;
        }

        private void HotKey_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Backspace clears the field, but processing continues: "Back" or "Ctrl+Back" fails
            // the pattern below, so the field stays empty.
            if (e.Key == Key.Back)
            {
                _hotKey.Text = "";
                e.Handled = true;
            }
            string prefix = "";
            // A prefix is set only when exactly one modifier is held; combinations such as
            // Ctrl+Shift fall to default and get no prefix. Alt+ is built, but the pattern below
            // never accepts it.
            switch (Keyboard.Modifiers)
            {
                case ModifierKeys.Alt:
                    prefix = "Alt+";
                    break;
                case ModifierKeys.Control:
                    prefix = "Ctrl+";
                    break;
                case ModifierKeys.Shift:
                    prefix = "Shift+";
                    break;
                default:
                    break;
            }
            string newValue = e.Key.ToString();
            // Top-row digit keys are named D0 to D9, so "D" is stripped: Ctrl with D7 becomes
            // "Ctrl+7".
            if (Regex.IsMatch(newValue, @"^D[0-9]$"))
            {
                prefix += newValue.Substring(1);
            }
            else
            {
                prefix += newValue;
            }
            // Accepts an optional Ctrl+ or Shift+ followed by a digit, a NumPad digit, F2, F3, F5
            // to F9, F11, F12 or one letter. The lookahead rejects Ctrl+0 and any Shift+NumPad
            // digit. For example, "Shift+A" and "NumPad4" pass, while "F1", "F10" and
            // "Shift+NumPad3" fail.
            if (Regex.IsMatch(prefix, @"^(?!(Ctrl\+0|Shift\+((NumPad)[0-9])))(Ctrl\+|Shift\+){0,1}((NumPad){0,1}[0-9]|F([2356789]|11|12)|[A-Z])$"))
            {
                _hotKey.Text = prefix;
                // A key that fails the pattern is left unhandled and reaches the editor, though
                // any character it would type is still dropped by HotKey_PreviewTextInput.
                e.Handled = true;
            }

        }


    }
}
