/*
 * Shows a modal dialog that moves one trade document to a different order number within its day.
 * The constructor reads the document's current number and date. Invoke builds the form, wires the
 * handlers and blocks in ShowDialog. While the dialog is open, each edit of the number field makes
 * CalculateNextAndPrevious describe the neighbouring documents, the four side buttons ask the
 * trade client for a new number, and Value_Validate rejects a number that another document of that
 * day already holds. Window validation writes the chosen number through ChangeDocumentOrderNumber.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Constants;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Routes;
using QuataVik.SME.Trade.Common.Models.Documents;
using DevExpress.Xpf.Editors;
using System;
using System.Linq;
using System.Windows;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.DataView.Reports
{
    public class ChangeDayOrderWindow : DialogWindow
    {
        /// <summary>
        /// Identifier of the document being renumbered; it goes with the number and date to every
        /// trade-client query and to the final change call.
        /// </summary>
        private Guid _isn;
        /// <summary>
        /// Both values are read once in the constructor: the date fixes which day every query
        /// searches, and the number is only the editor's starting value.
        /// </summary>
        private int _documentOrderNumber;
        private DateOnly _documentDate;
        private TextEditExt? _previous;
        private TextEditExt? _next;
        private PopupCalcEditExt? _value;
        private ButtonInfo? _firstButtonInfo;
        private ButtonInfo? _leftButtonInfo;
        private ButtonInfo? _rightButtonInfo;
        private ButtonInfo? _lastButtonInfo;
        private TextEditExt? _current;

        public ChangeDayOrderWindow(Guid isn) : base(null)
        {
            _isn = isn;
            // The cast expects the loaded document to be a TradeDocument; any other type throws
            // InvalidCastException before the window is built.
            TradeDocument tradeDocument = (TradeDocument)Settings.DocumentService.Load(isn, false, false);
            _documentOrderNumber = tradeDocument.DocOrderNum;
            _documentDate = tradeDocument.DocDate;
        }


        internal bool? Invoke()
        {
            Caption = CommonResources.ChangeDocumentOrderNumber;

            // Read-only description of the document being changed; its text is filled only after
            // every control exists.
            _current = AddStringControl("Current", CommonResources.DocumentThatDayOrderNumberToBeChanged, 255, false, false);
            _current.IsReadOnly = true;

            // Order-number editor whose label embeds the document's day. Its handlers are attached
            // before the initial value is assigned further down, so a change event raised by that
            // assignment already fills the neighbour fields.
            _value = AddNumericControl("Value", string.Format(QuataVik.SME.Trade.Common.Resources.NewOrderNumberInDay, _documentDate.FormatDDMMYY()), 7, 0, false);
            _value.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(Value_EditValueChanged).Handler;
            _value.Validate += new SafeEventHandler<ValidationEventArgs>(Value_Validate).Handler;
            // The extra width leaves room for the four navigation buttons added next, and the
            // editor's default button is switched off.
            _value.Width = _value.Width + 80;
            _value.AllowDefaultButton = false;

            // IsLeft places the First and Backward buttons on the left of the editor, while
            // Forward and Last go on the right.
            _firstButtonInfo = new ButtonInfo { GlyphKind = GlyphKind.First, ToolTip = CommonResources.BringToDayBegin, IsLeft = true };
            _value.Buttons.Add(_firstButtonInfo);
            _firstButtonInfo.Click += new SafeEventHandler<RoutedEventArgs>(FirstButtonInfo_Click).Handler;

            _leftButtonInfo = new ButtonInfo { GlyphKind = GlyphKind.Backward, ToolTip = CommonResources.BringOneStepToDayBegin, IsLeft = true };
            _value.Buttons.Add(_leftButtonInfo);
            _leftButtonInfo.Click += new SafeEventHandler<RoutedEventArgs>(LeftButtonInfo_Click).Handler;

            _rightButtonInfo = new ButtonInfo { GlyphKind = GlyphKind.Forward, ToolTip = CommonResources.BringOneStepToDayEnd };
            _value.Buttons.Add(_rightButtonInfo);
            _rightButtonInfo.Click += new SafeEventHandler<RoutedEventArgs>(RightButtonInfo_Click).Handler;

            _lastButtonInfo = new ButtonInfo { GlyphKind = GlyphKind.Last, ToolTip = CommonResources.BringToDayEnd };
            _value.Buttons.Add(_lastButtonInfo);
            _lastButtonInfo.Click += new SafeEventHandler<RoutedEventArgs>(LastButtonInfo_Click).Handler;

            AddLine();

            _previous = AddStringControl("Previous", CommonResources.DocumentWithPreviousDayOrderNumber, 255, false, false);
            _previous.IsReadOnly = true;

            _next = AddStringControl("Next", CommonResources.DocumentWithNextDayOrderNumber, 255, false, false);
            _next.IsReadOnly = true;

            // The current document's description is filled first, and the editor value is set last
            // of all.
            _current.Text = TradeSettings.CreateTradeClient().CommonServices.GetDocumentDescription(_isn, SME.Common.Constants.Common.DocumentDescriptionMode.ChangeDayOrderNumber);
            _value.Value = _documentOrderNumber;

            // Activation moves focus to the number editor, and window validation is where the new
            // number is written.
            this.Activated += new SafeEventHandler<EventArgs>(ChangeDayOrderWindow_WindowActivated).Handler;
            this.WindowValidation += new SafeEventHandler<DialogWindowValidationArgs>(ChangeDayOrderWindow_WindowValidation).Handler;

            return this.ShowDialog();
        }

        /// <summary>
        /// Посчитать документы, следующий и предыдущий
        /// </summary>
        private void CalculateNextAndPrevious()
        {
            // Convert.ToInt32 turns a null editor value into 0, so an empty field is queried as
            // number 0.
            int orderNumber = Convert.ToInt32(_value.Value);

            // The boolean picks the direction: the result of the true call fills the Next field
            // and the result of the false call fills Previous. When no document comes back, the
            // field is set to two line breaks instead of a description.
            var nextDocumentIsn = TradeSettings.CreateTradeClient().CommonServices.GetNextDocumentByOrderNumber(orderNumber, _documentDate, true, _isn);
            if (nextDocumentIsn != null)
            {
                _next.Text = TradeSettings.CreateTradeClient().CommonServices.GetDocumentDescription(nextDocumentIsn.Value, SME.Common.Constants.Common.DocumentDescriptionMode.ChangeDayOrderNumber);
            }
            else
            {
                _next.Text = "\r\n\r\n";
            }
            var previousDocumentIsn = TradeSettings.CreateTradeClient().CommonServices.GetNextDocumentByOrderNumber(orderNumber, _documentDate, false, _isn);
            if (previousDocumentIsn != null)
            {
                _previous.Text = TradeSettings.CreateTradeClient().CommonServices.GetDocumentDescription(previousDocumentIsn.Value, SME.Common.Constants.Common.DocumentDescriptionMode.ChangeDayOrderNumber);
            }
            else
            {
                _previous.Text = "\r\n\r\n";
            }
        }

        private void Value_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            CalculateNextAndPrevious();
        }

        private void ChangeDayOrderWindow_WindowActivated(object sender, EventArgs e)
        {
            _value.Focus();
        }

        /// <summary>
        /// Replaces the value with the previous free number that the trade client returns for this
        /// document and day. A failure goes to the shared error handler and leaves the value
        /// unchanged.
        /// </summary>
        private void LeftButtonInfo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                int orderNumber = Convert.ToInt32(_value.Value);
                _value.Value = TradeSettings.CreateTradeClient().CommonServices.GetPreviousFreeOrderNumber(_isn, orderNumber, _documentDate);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Same as the Backward button, but it asks for the next free number.
        /// </summary>
        private void RightButtonInfo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                int orderNumber = Convert.ToInt32(_value.Value);
                _value.Value = TradeSettings.CreateTradeClient().CommonServices.GetNextFreeOrderNumber(_isn, orderNumber, _documentDate);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Takes the last entry of the list returned for direction false and sets the value to that
        /// entry's number minus 10, so an entry with 40 puts 30 in the editor. An empty list leaves
        /// the value as it was.
        /// </summary>
        private void FirstButtonInfo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                int orderNumber = Convert.ToInt32(_value.Value);
                var documents = TradeSettings.CreateTradeClient().CommonServices.GetDocumentsByOrderNumbers(orderNumber, _documentDate, false, _isn);
                if (documents.Count > 0)
                {
                    _value.Value = documents[documents.Count - 1].OrderNum - 10;
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Works like the First button with direction true, but adds 10: a last entry with 90
        /// yields 100.
        /// </summary>
        private void LastButtonInfo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                int orderNumber = Convert.ToInt32(_value.Value);
                var documents = TradeSettings.CreateTradeClient().CommonServices.GetDocumentsByOrderNumbers(orderNumber, _documentDate, true, _isn);
                if (documents.Count > 0)
                {
                    _value.Value = documents[documents.Count - 1].OrderNum + 10;
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// If another document holds this number on the same day, the entry is marked as a critical
        /// error, the message names the number and date, and both neighbour fields are blanked. A
        /// failing lookup goes to the error handler and leaves the value valid.
        /// </summary>
        private void Value_Validate(object sender, ValidationEventArgs e)
        {
            try
            {
                int orderNumber = Convert.ToInt32(_value.Value);
                Guid? similarOrderNumberIsn = TradeSettings.CreateTradeClient().CommonServices.GetDocumentByOrderNumber(orderNumber, _documentDate, _isn);
                if (similarOrderNumberIsn.HasValue)
                {
                    e.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
                    e.ErrorContent = string.Format(QuataVik.SME.Common.Resources.DayOrderNumberAssignedAnotherDocument, orderNumber, _documentDate.FormatDDMMYY());
                    e.IsValid = false;
                    _next.Text = "\r\n\r\n";
                    _previous.Text = "\r\n\r\n";
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Commits the editor's number for this document. Unlike the button and validation handlers
        /// it has no try/catch, so an exception from the change call leaves this method.
        /// </summary>
        private void ChangeDayOrderWindow_WindowValidation(object sender, DialogWindowValidationArgs args)
        {
            int orderNumber = Convert.ToInt32(_value.Value);

            TradeSettings.CreateTradeClient().CommonServices.ChangeDocumentOrderNumber(_isn, orderNumber, true);
        }
    }
}
