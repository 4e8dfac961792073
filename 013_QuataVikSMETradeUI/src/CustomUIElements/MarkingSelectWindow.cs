/*
 * A dialog for collecting the marking codes of one item line, either from a scanner or typed into
 * an input box, and listing them in a grid. The constructor builds the layout in InnerInitialize,
 * fills MarkingList from the supplied set and, in view mode, makes the dialog read-only. Scanner
 * data, Enter in the input box and the Add button all go through AddRow. AddRow rejects non-ASCII
 * text, duplicates and invalid codes. Through GetBarCodeRow it also rejects codes whose GTIN does
 * not belong to the item or, in receipt mode, is not in the material cache. Deleting a grid row
 * also removes its code from AllMarkingList, and closing with unsaved changes asks for
 * confirmation.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Constants;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Utils;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Text;
using QuataVik.SME.Trade.Common.Parameters;

namespace QuataVik.SME.Trade.UI.CustomUIElements
{
    public class MarkingSelectWindow : Core.UI.DialogWindow
    {
        private DocumentGridControl _markingGrid;
        private TableView _markingTableView;
        private Core.UI.Controls.TextEditExt _inputValue;
        private Button _add;
        private TextBlock _quantities;

        /// <summary>
        /// Original codes passed in; IsChanged compares the current rows against this set in
        /// enumeration order.
        /// </summary>
        private readonly HashSet<string> _markings;
        private readonly string _itemCode;
        private readonly string _itemName;
        private readonly decimal _baseQuantity;
        private readonly bool _isReturn;
        /// <summary>
        /// Raw characters received through PreviewTextInput since the last reset; Enter uses this
        /// instead of the box text when it contains the \x1d separator.
        /// </summary>
        private string _realText = "";
        public readonly bool IsViewOnlyMode;
        private readonly bool _isWeight;
        private readonly bool _eMarkReceipt;

        public readonly BindingList<MarkingRow> MarkingList = new BindingList<MarkingRow>();
        /// <summary>
        /// Codes checked for duplicates in AddRow; it is the caller's list object, so removals in
        /// MarkingGrid_DeletingRow change the caller's data.
        /// </summary>
        public readonly List<string> AllMarkingList;

        public MarkingSelectWindow(Window owner, bool viewMode, bool isRowMarkable, string itemCode, string itemName,
            HashSet<string> markings,List<string> allMarkings, decimal baseQuantity, bool isReturn = false, bool eMarkReceipt = false, bool forPOS = false)
            : base(owner)
        {
            Title = eMarkReceipt ? Trade.Common.Resources.EMarkReceiptDoc : $"{SME.Common.Resources.Marking} - {itemCode} {itemName.Trim()}";
            // View-only needs both the requested view mode and either a markable row or existing
            // codes; viewMode true with an unmarkable row and no codes stays editable.
            IsViewOnlyMode = viewMode && (isRowMarkable || markings.Count != 0);
            _markings = markings;
            _itemCode = itemCode;
            _itemName = itemName;
            _baseQuantity = baseQuantity;
            _isReturn = isReturn;
            _eMarkReceipt = eMarkReceipt;
            // False when the item is not found in the cache; only used to blank the status text
            // when codes outnumber the quantity.
            _isWeight = TradeSettings.TradeCacheService.Material.GetItem(_itemCode, false)?.IsWeight ?? false;
            InnerInitialize();

            // The grid is already bound to MarkingList by InnerInitialize, so these rows appear
            // through BindingList notifications.
            foreach (var b in markings)
                MarkingList.Add(new MarkingRow(b));

            AllMarkingList = allMarkings;
            _inputValue.SetFocus();

            if(IsViewOnlyMode)
              SetReadOnly();

            if (eMarkReceipt & forPOS) {
                _okButton.Height = 40; _cancelButton.Height = 40;
            }
        }

        private void InnerInitialize()
        {
            ShowIcon = false;
            Height = 450;
            Width = 700;
            _txtStatus.Visibility = Visibility.Visible;
            SizeToContent = System.Windows.SizeToContent.Manual;

            var x = AddHorizontalLayoutGroup();
            // The caption gets the configured hotkey appended in parentheses, e.g. " (F2)", only
            // when that parameter is not blank.
            _inputValue = AddStringControl(x, "Scanner", Trade.Common.Resources.InputBoxCaption + 
                (string.IsNullOrWhiteSpace(Settings.ParametersService.MTBillInputValueHotKey()) ? "" : $" ({Settings.ParametersService.MTBillInputValueHotKey()})"),
                110);

            _inputValue.HorizontalAlignment = HorizontalAlignment.Stretch;
            _add = AddButton(x, "Add", null, SME.Common.Resources.Add);
            _add.Width = 100;

            var ltext = AddHorizontalLayoutGroup();
            ltext.Margin = new Thickness(10, 3, 3, 0);

            if (_eMarkReceipt) {
                ltext.Children.Add(new DevExpress.Xpf.Core.DXImage {
                    Width = 16,
                    Height = 16,
                    Margin = new Thickness(0, -6, 0, 0),
                    VerticalAlignment = VerticalAlignment.Center,
                    Source = ImageService.GetImage("information_16.svg")
                });
            }

            _quantities = AddTextBlock(ltext, "");
            _quantities.TextWrapping = TextWrapping.Wrap;

            // Adding and duplicating rows is turned off, so rows only enter through AddRow;
            // deletion stays enabled and is handled by MarkingGrid_DeletingRow.
            _markingGrid = AddGridControl(nameof(_markingGrid));
            _markingGrid.AllowAdd = false;
            _markingGrid.AllowDuplicate = false;
            _markingGrid.DeletingRow += MarkingGrid_DeletingRow;
            _markingGrid.IsVisibleDuplicateButton = false;

            var colMarking = _markingGrid.AddStringColumn("Marking", SME.Common.Resources.MarkingCodes, 110);
            colMarking.AllowEditing = DefaultBoolean.False;
            colMarking.Width = 220;           

            var colName = _markingGrid.AddStringColumn("Name", SME.Common.Resources.Name, 200);
            colName.AllowEditing = DefaultBoolean.False;
            // Names come from the material cache lookup, so the column is shown only in receipt
            // mode.
            colName.Visible = _eMarkReceipt; 

            _markingTableView = _markingGrid.View;
            _markingTableView.AutoWidth = true;

            _markingGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            _markingGrid.VerticalAlignment = VerticalAlignment.Stretch;
            _markingGrid.ItemsSource = MarkingList;

            Closing += MarkingSelectWindow_Closing;
            _markingGrid.WriteToStatusBarForCurrentRow += MarkingGrid_WriteToStatusBarForCurrentRow;
            _add.Click += BE_Add_Click;
            PreviewKeyDown += MarkingSelectWindow_PreviewKeyDown;

            _inputValue.PreviewTextInput += InputValue_PreviewTextInput;
            _inputValue.KeyDown += InputValue_KeyDown;
        }
        private void MarkingGrid_DeletingRow(object sender, DocumentGridDeletingRowEventArgs e)
        {
            // Runs before the grid removes the row, while the handle still resolves to its
            // MarkingRow.
            if (_markingGrid.Grid.GetRow(e.RowHandle) is MarkingRow markingRow)
                AllMarkingList.Remove(markingRow.Marking);
        }
        private void SetReadOnly()
        {
            _inputValue.IsReadOnly = true;
            _markingGrid.IsReadOnly = true;
            _add.IsEnabled = false;
        }

        public override void OnScanner(string scannerData)
        {
            if (!IsViewOnlyMode)
            {
                // Scanner input bypasses _realText; the cleaned data goes straight into the box
                // and through the same checks as typed input.
                _inputValue.Text = MarkingHelper.CleanScannerSymbols(scannerData);
                AddRow();
            }
        }

        private void InputValue_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            _realText += e.Text;
        }

        private void InputValue_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Only a plain Enter on an editable box with non-blank text adds a row; other keys
                // fall through unhandled.
                if (e.Key == Key.Enter && Keyboard.Modifiers == ModifierKeys.None
                    && !_inputValue.IsReadOnly && !string.IsNullOrWhiteSpace(_inputValue.Text))
                {
                    e.Handled = true;
                    // If the raw buffer holds a \x1d separator it is preferred over the box text,
                    // so a separator-bearing code is cleaned from what was actually received.
                    _inputValue.Text = MarkingHelper.CleanScannerSymbols(_realText.Contains('\x1d') ? _realText : _inputValue.Text);
                    AddRow();
                }
            }
            catch (Exception ex)
            {
                // Any rejection from AddRow is reported here and the raw buffer is reset so the
                // next code starts clean.
                Settings.ErrorHandler(ex, true);
                _realText = "";
            }
        }

        private void AddRow()
        {
            // Validation runs before the text is read, so an emptied box ends the method without
            // error.
            _inputValue.DoValidate();
            if (string.IsNullOrWhiteSpace(_inputValue.Text)) return;

            // Each UTF-16 little-endian pair is recombined into its code unit: 'A' gives bytes
            // 0x41,0x00 and value 65, which passes, while any unit above 127 rejects the code.
            byte[] bytes = Encoding.Unicode.GetBytes(_inputValue.Text);
            for (int i = 0; i < bytes.Length; i += 2)
            {
                if (((bytes[i + 1] << 8) | bytes[i]) > 127)
                {
                    _inputValue.Text = "";
                    _realText = "";
                    _inputValue.SetFocus();
                    throw new ASException(SME.Common.Resources.KeyboardLanguageForMarkingScanShouldBeEnglish);
                }
            }

            // Two duplicate checks: against the shared list of all codes and against this dialog's
            // own rows, both clearing the input before throwing.
            if (AllMarkingList.Any(c => c == _inputValue.Text)) {
                _inputValue.Text = "";
                _realText = "";
                _inputValue.SetFocus();
                throw new ASException(SME.Common.Resources.ValueIsInList);
            }
            if (MarkingList.Any(c => c.Marking == _inputValue.Text))
            {
                _inputValue.Text = "";
                _realText = "";
                _inputValue.SetFocus();
                throw new ASException(SME.Common.Resources.ValueIsInList);
            }

            // Format validation comes before the GTIN check; only the cache row from GetBarCodeRow
            // is used here, for the name.
            MarkingHelper.ValidateMarkingCode(_inputValue.Text);
            GetBarCodeRow(_inputValue.Text, out MaterialCacheRow cacheRow);

            // In return mode the count is checked before adding, so with a base quantity of 3 the
            // fourth code is refused; a fractional quantity such as 2.5 never equals a count and
            // sets no limit.
            if (_isReturn && MarkingList.Count == _baseQuantity)
                throw new ASException(string.Format(Trade.Common.Resources.ErrQTYCannotBeMore, _itemCode, _itemName.Trim()));
            
            MarkingList.Add(new MarkingRow(_inputValue.Text, cacheRow?.Caption));
            _markingGrid.Grid.RefreshRow(MarkingList.Count - 1);
            _inputValue.Text = "";
            _realText = "";
            _inputValue.SetFocus();
        }

        private void MarkingSelectWindow_Closing(object sender, CancelEventArgs e)
        {
            // Prompts only when DialogResult is false and the rows differ from the original set;
            // answering No cancels the close.
            if (DialogResult == false && IsChanged() && Core.UI.MessageBox.Show(SME.Common.Resources.QuestionWhenCloseWindow, Caption,
            MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes, this) == MessageBoxResult.No)
            {
                e.Cancel = true;
            }
        }
        private string GetBarCodeRow(string mark, out MaterialCacheRow materialCacheRow)
        {
            // Extracts the GTIN from the scanned data and returns the matching material cache row
            // through the out parameter.
            var gtin = MarkingHelpers.ExtractGTINFromDataMatrix(mark, out MaterialCacheRow cacheRow);
            materialCacheRow = cacheRow;

            if (_eMarkReceipt)
            {
                // In receipt mode any code whose GTIN has no cache row is refused, with the GTIN
                // shown in the message.
                if (cacheRow == null)
				{
					_inputValue.Text = "";
					_realText = "";
					_inputValue.SetFocus();
					throw new ASException(string.Format(Trade.Common.Resources.BarCodesNotExist, gtin));
				}
			}
            else if (!_eMarkReceipt)
            {
                // Otherwise the item check applies only when the parameter is enabled; a missing
                // cache row has no MTCode and also counts as a mismatch.
                if (cacheRow?.MTCode != _itemCode && Settings.ParametersService.CheckMarkingAndBarCode())
                {
                    _inputValue.Text = "";
                    _realText = "";
                    _inputValue.SetFocus();
                    throw new ASException(string.Format(SME.Common.Resources.MarkIsWrong, mark, _itemCode));
                }
            }

            return gtin;
        }

        /// <summary>
        /// Order-sensitive: adding a code and then deleting it restores the original sequence and
        /// counts as unchanged.
        /// </summary>
        private bool IsChanged() => !MarkingList.Select(r => r.Marking).SequenceEqual(_markings);

        #region новые события
        private void MarkingSelectWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F2 && Keyboard.Modifiers == ModifierKeys.None)
            {
                // Only F2 is passed on, so focus moves only when the configured hotkey is exactly
                // "F2".
                HotKeyRedirector("F2");
                e.Handled = true;
            }
        }

        private void HotKeyRedirector(string hotKey)
        {
            if (hotKey == Settings.ParametersService.MTBillInputValueHotKey() && !_inputValue.IsReadOnly)
                _inputValue.SetFocus();
        }
        #endregion

        #region Методы
        private void BE_Add_Click(object sender, RoutedEventArgs e)
        {
            AddRow();
        }

        #endregion

        /// <summary>
        /// Recomputes the status line whenever the grid reports its current row; receipt mode
        /// always shows the fixed informational text.
        /// </summary>
        private void MarkingGrid_WriteToStatusBarForCurrentRow(object sender, string msg)
        {
            if (_eMarkReceipt)
            {
                _quantities.Text = Trade.Common.Resources.EMarkReceiptText;
                Brush brush = _quantities.Foreground = Foreground = ColorsAS.Foreground.BlueBrush;
                return;
            }

            // With a base quantity of 5 and 3 rows, the text gets 3 entered, 2 remaining and 5 in
            // total.
            if (MarkingList.Count <= _baseQuantity)
            {
                _quantities.Text = string.Format(SME.Common.Resources.MarkingSelectWindowQuantityInfo,
                    MarkingList.Count, _baseQuantity - MarkingList.Count, _baseQuantity);
                Brush brush = _quantities.Foreground = Foreground = ColorsAS.Foreground.BlueBrush;
            }
            else if (_isWeight)
            {
                _quantities.Text = "";
            }
			else
			{
				_quantities.Text = SME.Common.Resources.CodesCountExceedsItemsQuantity;
				// The chained assignment colours both the text block and the window's Foreground,
				// using a lighter red on the dark theme.
				Brush brush = _quantities.Foreground = Foreground = 
                    (SolidColorBrush)new BrushConverter().ConvertFrom(Settings.IsDarkTheme ? "#f07174" : "#dd0326");
			}
		}

        /// <summary>
        /// Grid row whose property names match the "Marking" and "Name" column field names.
        /// </summary>
        public class MarkingRow
        {
            public string Marking { get; set; }
            public string Name { get; set; }

            public MarkingRow(string marking, string name = "")
            {
                Marking = marking;
                Name = name;
            }
        }
	}
}
