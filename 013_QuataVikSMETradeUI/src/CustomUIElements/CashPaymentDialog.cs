/*
 * Shows a dialog for entering a cash payment sum. The constructor keeps the incoming sum in
 * EnteredCashSum, and InnerInitialize shows its absolute value in an editable numeric field with a
 * fill button. The validation handler copies the field back into EnteredCashSum without further
 * checks, and edit mode makes the field read-only.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.CustomUIElements
{
    public class CashPaymentDialog : DialogWindow
    {
        #region Fields

        private readonly bool _editMode;
        private readonly decimal _remainSum;
                
        private PopupCalcEditExt _cashSum;
        private Button _loadSum;

        #endregion

        #region Properties

        /// <summary>
        /// Holds the constructor's sum until validation replaces it with the field value, so -50 is
        /// shown as 50 and returned as 50 if left unchanged.
        /// </summary>
        public decimal EnteredCashSum { get; set; }

        #endregion

        #region Constructors

        public CashPaymentDialog(Window owner, decimal cashSum, decimal remainSum, bool editMode)
        {
            Owner = owner;
            EnteredCashSum = cashSum;
            _remainSum = remainSum;
            _editMode = editMode;
            InnerInitialize();
        }

        #endregion

        #region Private Mathods

        /// <summary>
        /// Выполняет первоначальную инициализацию интерфейса
        /// </summary>
        private void InnerInitialize()
        {
            Caption = CommonResources.Cash;
            Name = "Cash";
            LayoutGroupExt horiz = AddHorizontalLayoutGroup();
            _cashSum = AddNumericControl(horiz, "CashPaymentSum", CommonResources.Summa, 16, 2, false, true, true);
            _cashSum.EditValue = Math.Abs(EnteredCashSum);
            _loadSum = AddButton(horiz, "Fill", "fill_left_16.svg", "", "", CommonResources.ButtonLoad, false, HorizontalAlignment.Left, 16, 16);
            _loadSum.Click += LoadSum_Click;
            if (_editMode)
            {
                _cashSum.IsReadOnly = true;
                Mode = DialogWindowMode.None;
            }
            SetFocusOnActivation = _cashSum;
            WindowValidation += new WindowValidationEventHandler(CashPaymentDialog_WindowValidation);
        }

        private void CashPaymentDialog_WindowValidation(object window, DialogWindowValidationArgs args)
        {
            // No range or limit check is made here, so any value the field holds is accepted.
            EnteredCashSum = _cashSum.Value;
        }

        private void LoadSum_Click(object sender, RoutedEventArgs e)
        {
            // The field is read-only in edit mode, so there the button stays clickable but changes
            // nothing; otherwise it fills in _remainSum.
            if (!_cashSum.IsReadOnly)
                _cashSum.EditValue = _remainSum;
        }

        #endregion
    }
}
