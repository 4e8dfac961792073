/*
 * Provides the dialog for creating, viewing, editing and closing a cashier shift record.
 * ConstructUI builds the editors and sets their read-only state from Mode and
 * ForClosingCashierShift. LoadDataToControls splits the record's start and end DateTime values
 * into separate date and time editors, and FillDocument joins them back into the record. Changing
 * the cash desk pulls the next shift number from the cash cache and, for new shifts, asks the
 * server for the desk's opening balance. Validate rejects an end date given without an end time,
 * or the reverse.
 */
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using System;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Directories;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Directories.Definition;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.DropDown;
using Cashes = QuataVik.SME.Trade.UI.DropDown.Cashes;
using CashierShiftCacheRow = QuataVik.SME.Trade.Common.Models.Caches.CashierShiftCacheRow;
using CashierShift = QuataVik.SME.Trade.Common.Models.Directories.CashierShift;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Directory
{
    /// <summary>
    /// Dialog window registered for the cashier shift directory type; it edits a CashierShift
    /// directory object.
    /// </summary>
    [DirectoryWindowAttribute(Trade.Common.SmartEnums.DirectoryTypeSE.CashierShiftConst)]
    public class CashierShiftDialogWindow : DirectoryDialogWindow<CashierShift>
    {
        //Controls
        private DropDownControl _cashDesk;
        private ButtonEditExt _shiftNum;
        private PopupCalcEditExt _initRem;
        private DateEditControl _startDate;
        private TimeEditControl _startTime;
        private DateEditControl _endDate;
        private TimeEditControl _endTime;

        /// <summary>
        /// When true, the dialog is closing an existing shift: start date, start time and initial
        /// remain are locked, and an empty end is prefilled with the server time. ConstructUI and
        /// LoadDataToControls read it, so it takes effect only if it is set before they run.
        /// </summary>
        public Boolean ForClosingCashierShift { get; set; }

        protected override void ConstructUI()
        {
            base.ConstructUI();

            // Without a current view panel no editors are created here, and the editor fields stay
            // null.
            if (HostingEnvironment.CurrentViewPanel == null)
            {
                return;
            }

            //MainLayout
            {
                _cashDesk = AddDropDownControl(Definition.Fields[nameof(CashierShift.CashDesk)], new Cashes(), false, true, -1);
                // The cash desk can be changed in new and edit mode, but not in delete or view
                // mode.
                _cashDesk.IsReadOnly = Mode == DialogWindowMode.DeleteMode || Mode == DialogWindowMode.ViewMode;

                _shiftNum = AddButtonEditControl(Definition.Fields[nameof(CashierShift.ShiftNumber)], -1, false);
                // The shift number is editable only when creating a shift; its magic button
                // refills it with the next number from the cash cache.
                _shiftNum.IsReadOnly = !(Mode == DialogWindowMode.NewMode);
                _shiftNum.AllowMagicButton = true;
                _shiftNum.MagicToolTip = CommonResources.DocNextNumbers;
                _shiftNum.MagicClick += new SafeEventHandler<MagicClickEventArgs>(ShiftNum_MagicClick).Handler;

                {
                    var gr = AddHorizontalLayoutGroup();
                    _startDate = AddDateControl(gr, nameof(_startDate), Definition.Fields[nameof(CashierShift.StartDate)].Caption);
                    // Start fields stay fixed in view mode and while closing a shift, so closing
                    // only sets the end.
                    _startDate.IsReadOnly = Mode == DialogWindowMode.ViewMode || ForClosingCashierShift;

                    _startTime = AddTimeControl(gr, nameof(_startTime), null);
                    _startTime.IsReadOnly = Mode == DialogWindowMode.ViewMode || ForClosingCashierShift;

                    // New shifts start at the server's current time, not the local clock.
                    if (Mode == DialogWindowMode.NewMode)
                    {
                        _startTime.EditValue = TradeSettings.CreateTradeClient().CommonServices.GetServerDate();
                    }
                }

                {
                    var gr = AddHorizontalLayoutGroup();
                    _endDate = AddDateControl(gr, nameof(_endDate), Definition.Fields[nameof(CashierShift.EndDate)].Caption);
                    // End fields are editable in every mode except view, including while closing.
                    _endDate.IsReadOnly = Mode == DialogWindowMode.ViewMode;

                    _endTime = AddTimeControl(gr, nameof(_endTime), null);
                    _endTime.IsReadOnly = Mode == DialogWindowMode.ViewMode;
                }

                _initRem = AddNumericControl(Definition.Fields[nameof(CashierShift.InitialRemain)], true);
                // The opening balance is filled from the server for new shifts and is locked under
                // the same rule as the start fields.
                _initRem.IsReadOnly = Mode == DialogWindowMode.ViewMode || ForClosingCashierShift;
            }
        }

        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();

            // The start is split: the date part goes to the date editor, and the time of day goes
            // to the time editor as text.
            _startDate.EditValue = Directory.StartDate.ToDateOnly();
            _startTime.EditValue = Directory.StartDate.TimeOfDay.ToString();

            if (Directory.EndDate.HasValue)
            {
                _endDate.EditValue = Directory.EndDate.Value.ToDateOnly();
                _endTime.EditValue = Directory.EndDate.Value.TimeOfDay.ToString();
            }
            else if (ForClosingCashierShift)
            {
                // With no stored end in closing mode, the end is prefilled from the server time;
                // for example, a server time of 18:45 puts that day in the date editor and
                // "18:45:00" in the time editor.
                var serverDate = TradeSettings.CreateTradeClient().CommonServices.GetServerDate();
                _endDate.EditValue = serverDate.ToDateOnly();
                _endTime.EditValue = serverDate.TimeOfDay.ToString();
            }

            // The handler is attached only after loading, so cash desk values set during the
            // loading above do not fire it.
            _cashDesk.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(CashDesk_EditValueChanged).Handler;

            if (Mode == DialogWindowMode.NewMode)
            {
                // New shifts run the handler once by hand, so the shift number and balance match
                // the initially selected desk.
                CashDesk_EditValueChanged();
            }
        }

        protected override void FillDocument()
        {
            base.FillDocument();
            // Joins the date and the time into one DateTime; both start editors must hold values,
            // because .Value is read without a check.
            Directory.StartDate = new DateTime(_startDate.EditValue.Value, TimeOnly.FromTimeSpan(_startTime.TimeSpanValue.Value));
            // The end is kept only when both parts are present; a date without a time, or a time
            // without a date, clears it to null.
            if (_endDate.EditValue.HasValue && _endTime.TimeSpanValue.HasValue)
            {
                Directory.EndDate = new DateTime(_endDate.EditValue.Value, TimeOnly.FromTimeSpan(_endTime.TimeSpanValue.Value));
            }
            else
            {
                Directory.EndDate = null;
            }
        }

        protected override void Validate(DialogWindowValidationArgs eventArg)
        {
            base.Validate(eventArg);

            // Throws when exactly one of two conditions holds: the end date is empty, or the end
            // time editor's text is "  :  ". For example, a set end date with time text "  :  "
            // throws, and both empty passes.
            if (!_endDate.EditValue.HasValue ^ (((BaseEdit) _endTime).EditValue.ToString()) == "  :  ")
            {
                throw new ASException(Common.Resources.EndDateIsRequired);
            }
        }

        public CashierShiftDialogWindow(DialogWindowMode mode, System.Windows.Window owner = null)
            : base(mode, owner)
        { }

        public CashierShiftDialogWindow(CashierShift directory, DialogWindowMode mode = DialogWindowMode.NewMode, System.Windows.Window owner = null)
            : base(directory, mode, owner)
        { }

        private void CashDesk_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            CashDesk_EditValueChanged();
        }

        /// <summary>
        /// Shared by the event wrapper and the direct call in LoadDataToControls.
        /// </summary>
        private void CashDesk_EditValueChanged()
        {
            // Cash nextCashierShiftNum
            var cashItem = TradeSettings.TradeCacheService.Cash.GetItem(_cashDesk.Code);
            // An unknown desk code leaves the shift number unchanged.
            if (cashItem != null)
            {
                _shiftNum.EditValue = cashItem.NextCashierShiftNum;
            }
            // The opening balance is fetched only for new shifts that already have a start date.
            // It asks the server for this desk's cash account remain in "AMD" at the start date
            // and shows its SummNcc.
            if ((Mode == DialogWindowMode.NewMode) && (_startDate.EditValue.HasValue))
            {
                var remainBeginDocument = TradeSettings.CreateTradeClient().CommonServices.GetAccRem(CommonConst.AccountingsTypes.Cash,
                    _cashDesk.Code,-1,"AMD" , _startDate.EditValue.Value);
                _initRem.EditValue = remainBeginDocument.SummNcc;
            }
        }

        private void ShiftNum_MagicClick(object sender, MagicClickEventArgs e)
        {
            // Fills the shift number from the cash cache for the selected desk; an unknown desk
            // leaves it as it is.
            var cashItem = TradeSettings.TradeCacheService.Cash.GetItem(_cashDesk.Code);
            if (cashItem != null)
            {
                _shiftNum.Text = cashItem.NextCashierShiftNum;
            }
        }
        protected override void UpdateDataViewPanel(DataViewPanel dvp)
        {
            // Only the panel row keyed by cash desk code and shift number is updated, not the
            // whole panel.
            var dataRowKey = new CashierShiftCacheRow.RowKey()
            {
                CashDeskCode = Directory.CashDesk,
                ShiftNumber = Directory.ShiftNumber
            };
            dvp.Update(dataRowKey);
        }
    }
}
