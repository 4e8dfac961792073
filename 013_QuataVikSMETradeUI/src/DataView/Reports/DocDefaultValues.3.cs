/*
 * Builds the POS tab of a per-user defaults dialog, then checks and saves the whole dialog when it
 * is confirmed. AddPOSTabToDialog fills the tab with a transit cash drop-down, a fixed grid of
 * yes/no POS rights and an info hint; every initial value is read from _paramsBySelectedUser. On
 * confirmation, DialogValidation checks the selected storage and cash desk against the trade
 * service, then the work period and the uniqueness of hot keys. After those checks it runs the
 * Fill methods, which add only changed values to _editedParameters, and saves them in one call for
 * the edited user. Any exception is reported and marks the validation as failed.
 */
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Constants;
using QuataVik.SME.Core.UI.Controls;
using static QuataVik.SME.Core.UI.Settings;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Media;
using QuataVik.SME.Common.Models.Parameter;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.UI.DropDown;

namespace QuataVik.SME.Trade.UI.DataView.Reports
{
    public partial class DocDefaultValues : DialogWindow
    {
        #region Права пользователя в ПОСе

        /// <summary>
        /// Добавляет на диалоговое окно элементы отображения для ПОСа
        /// </summary>
        /// <param name="tabControl">Контрол, содержащий вкладки.</param>
        private void AddPOSTabToDialog(DXTabControl tabControl)
        {
            // Every control below is added to this tab group, whose caption comes from a resource
            // string.
            LayoutGroup tabGroup = AddTabedGroup(tabControl, Trade.Common.Resources.PointOfSalePOS);

            _transitCash = AddDropDownControl(tabGroup, "TransitCash", Trade.Common.Resources.TransitCashDesk, new DropDown.Cashes(true, false), false, false, false, true);
            // The drop-down starts on the transit cash desk stored for the selected user.
            _transitCash.Code = _paramsBySelectedUser[Definitions.DefaultTransitCash.Id];

            // The rights grid has a fixed set of rows: adding, deleting and duplicating are off
            // and the row buttons are hidden, so the user can only toggle values.
            _userPOSRightsGrid = AddGridControl(tabGroup, "GridUserPOSRights");
            _userPOSRightsGrid.AllowAdd = false;
            _userPOSRightsGrid.AllowDelete = false;
            _userPOSRightsGrid.AllowDuplicate = false;
            _userPOSRightsGrid.ShowButtons = false;

            // Each row pairs a resource caption with the user's stored parameter, turned into a
            // bool by CBool. The collection is kept in a field, not a local, so the edited rows
            // stay reachable after this method returns.
            _userPOSRightsRows = new ObservableCollection<UserRightsRow>()
            {
                new UserRightsRow(){ParamName = Trade.Common.Resources.AllowMakeReturnDocument, ParamValue = _paramsBySelectedUser[Definitions.AllowPOSRecordReturnFromCustomer.Id].CBool()},
                new UserRightsRow(){ParamName = Trade.Common.Resources.AllowEditGoodsPrice, ParamValue = _paramsBySelectedUser[Definitions.AllowPOSChangePrice.Id].CBool()},
                new UserRightsRow(){ParamName = Trade.Common.Resources.AllowDeleteRow, ParamValue = _paramsBySelectedUser[Definitions.AllowPOSDeleteRow.Id].CBool()},
                new UserRightsRow(){ParamName = Trade.Common.Resources.AllowDeleteFullRow, ParamValue = _paramsBySelectedUser[Definitions.AllowPOSFullDeleteRow.Id].CBool()},
                new UserRightsRow(){ParamName = Trade.Common.Resources.AllowDecreaseQuantity, ParamValue = _paramsBySelectedUser[Definitions.AllowPOSDecreaseQuantity.Id].CBool()},
                new UserRightsRow(){ParamName = Trade.Common.Resources.AllowInputFromKeyboard, ParamValue = _paramsBySelectedUser[Definitions.AllowPOSInputFromKeyboard.Id].CBool()},
                new UserRightsRow(){ParamName = Trade.Common.Resources.AllowRemoveCard, ParamValue = _paramsBySelectedUser[Definitions.AllowPOSRemoveCard.Id].CBool()},
                new UserRightsRow(){ParamName = Trade.Common.Resources.AllowPOSChooseBuyer, ParamValue = _paramsBySelectedUser[Definitions.AllowPOSChooseBuyer.Id].CBool()},
                new UserRightsRow(){ParamName = Trade.Common.Resources.AllowToRegisterNewBuyer, ParamValue = _paramsBySelectedUser[Definitions.AllowToRegisterNewBuyer.Id].CBool()},
                new UserRightsRow(){ParamName = Trade.Common.Resources.AllowCashInOut, ParamValue = _paramsBySelectedUser[Definitions.AllowPOSCashInOut.Id].CBool()},
                new UserRightsRow(){ParamName = Trade.Common.Resources.AllowPOSPrePaymentECRCheck, ParamValue = _paramsBySelectedUser[Definitions.AllowPOSPrePaymentECRCheck.Id].CBool()},
                new UserRightsRow(){ParamName = Trade.Common.Resources.AllowPrintMTCheck, ParamValue = _paramsBySelectedUser[Definitions.AllowPrintMTCheck.Id].CBool()},
                new UserRightsRow(){ParamName = Trade.Common.Resources.ShowCashDeskAmount, ParamValue = _paramsBySelectedUser[Definitions.ShowCashDeskAmount.Id].CBool()},
                new UserRightsRow(){ParamName = Trade.Common.Resources.AllowCloseCashierShiftWhenNotHavePosponedSales, ParamValue = _paramsBySelectedUser[Definitions.NotAllowCloseCashierShiftWhenHavePostponedDocs.Id].CBool()},
                new UserRightsRow(){ParamName = Trade.Common.Resources.AllowShowAvailability, ParamValue = _paramsBySelectedUser[Definitions.AllowPOSShowAvailability.Id].CBool()},
                new UserRightsRow(){ParamName = Trade.Common.Resources.RecalcQty, ParamValue = _paramsBySelectedUser[Definitions.PriceRecalcFromSumm.Id].CBool()},
                new UserRightsRow(){ParamName = Trade.Common.Resources.SaveAndAutoPrintECR, ParamValue = _paramsBySelectedUser[Definitions.SaveAndPrintECR.Id].CBool()},
            };
            _userPOSRightsGrid.ItemsSource = _userPOSRightsRows;

            // Column dragging to the drop area and the column menu are turned off, so the user
            // cannot rearrange the two-column layout.
            _userPOSRightsTableView = _userPOSRightsGrid.View;
            _userPOSRightsTableView.AllowMoveColumnToDropArea = false;
            _userPOSRightsTableView.IsColumnMenuEnabled = false;

            // The caption column is widened to 600 and made read-only, so only the ParamValue
            // check box column can be edited.
            var paramNameColumn = _userPOSRightsGrid.AddStringColumn("ParamName", "", 250);
            paramNameColumn.Width = 600;
            paramNameColumn.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            _userPOSRightsGrid.AddBooleanColumn("ParamValue", "");

            // A fixed height gives the grid space for its rows without growing the tab.
            _userPOSRightsGrid.Height = 365;

            // The hint text wraps inside the label width and is drawn in the blue foreground
            // brush, with no border.
            var labelOptionsInfo = new Label()
            {
                Content = new TextBlock() { Text = Trade.Common.Resources.POSOptionsInfoMessage, TextWrapping = System.Windows.TextWrapping.Wrap, Foreground = ColorsAS.Foreground.BlueBrush },
                BorderThickness = new System.Windows.Thickness(0, 0, 0, 0),
                Width = SizeCalculator.Height(700)
            };
            // A 16x16 information icon, disabled and borderless, so it works as a static picture;
            // its top margin of 8 lines it up with the first line of text.
            ImageEdit imageEdit = new ImageEdit() { Source = ImageService.GetImage("information_16.svg"), Padding = new System.Windows.Thickness(0, 0, 0, 0), IsEnabled = false, ShowBorder = false, Stretch = System.Windows.Media.Stretch.Fill, Margin = new System.Windows.Thickness(0, 8, 0, 0),Height=16, Width=16};
            // A horizontal group places the icon and the hint text side by side, aligned to the
            // top with 12 units of padding.
            LayoutGroupExt group = AddHorizontalLayoutGroup(tabGroup, DevExpress.Xpf.LayoutControl.LayoutGroupView.Group, "", 4);
            AddControl(group, "Image", "", imageEdit);
            AddControl(group, "TextBox", "", labelOptionsInfo);
            group.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            group.Padding = new System.Windows.Thickness(12);
        }

        #endregion

        /// <summary>
        /// The base is always called with showValidationError set to true, whatever the caller
        /// passed.
        /// </summary>
        protected override void OnValidationWindow(bool okPressed, bool showValidationError = false)
        {
            base.OnValidationWindow(okPressed, showValidationError: true);
        }

        /// <summary>
        /// Runs the base validation first, then the checks below in order. The first failing check
        /// throws, and no later check or save runs.
        /// </summary>
        protected override void DialogValidation(DialogWindowValidationArgs args)
        {
            try
            {
                base.DialogValidation(args);

                // A new trade client is created for each availability call; the storage and cash
                // desk codes are checked against the edited user's id, not the logged-in user.
                if (!TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(_storage.Code, _userId))
                {
                    throw new ASException(string.Format(QuataVik.SME.Trade.Common.Resources.StorageNotAvailForUser, _userName, _storage.Code));
                }
                if (!TradeSettings.CreateTradeClient().CommonServices.IsCashDeskAvailable(_cash.Code, _userId))
                {
                    throw new ASException(string.Format(QuataVik.SME.Trade.Common.Resources.CashDeskNotAvailForUser, _userName, _cash.Code));
                }

                // The period must have both dates or neither. For example, a begin date with an
                // empty end date raises ValidUserPeriod. With both dates set, ValidateWrongPeriod
                // checks the pair, and with neither set no period check runs.
                if (_dateEnd.EditValue.HasValue && _dateBegin.EditValue.HasValue)
                {
                    ValidationService.ValidateWrongPeriod(_dateBegin.EditValue, _dateEnd.EditValue);
                }
                else if (_dateEnd.EditValue.HasValue || _dateBegin.EditValue.HasValue)
                {
                    throw new ASException(Trade.Common.Resources.ValidUserPeriod);
                }

                // Blank hot keys are ignored. Any repeated non-blank key makes the count larger
                // than the distinct count. For example, keys F1, F1 and empty give 2 against 1, so
                // HotKeysMustDiffer is raised. Distinct uses the default ordinal comparison, so f1
                // and F1 count as different keys.
                if (_mtBillOperAdjustmentsRows.Count(x => !String.IsNullOrWhiteSpace(x.HotKey)) != _mtBillOperAdjustmentsRows.Select(x => x.HotKey).Where(hotKey => !String.IsNullOrWhiteSpace(hotKey)).Distinct().Count())
                {
                    throw new ASException(Trade.Common.Resources.HotKeysMustDiffer);
                }

                // The Fill methods run only after every check above has passed. Each one appends
                // the parameters it finds changed to _editedParameters.
                FillUserGeneralParams();
                FillUserRights();
                FillMTBillUserRights();
                FillPOSUserRights();


                // The Fill methods do not set UserId, so every collected parameter is stamped with
                // the edited user's id before the single SetValues call. If nothing changed, the
                // service is not called.
                if (_editedParameters.Any())
                {
                    _editedParameters.ForEach(p => p.UserId = _userId);
                    ParametersService.SetValues(_editedParameters);
                }
                // The status bar is refreshed only when the edited user is the one logged in.
                // Editing another user's defaults leaves the current session's display as it is.
                if (_userId == LoginService.UserId)
                {
                    HostingEnvironment.RefreshWorkPeriodStatusBar();
                }
            }
            catch (Exception ex)
            {
                // Both the ASExceptions thrown above and service failures go to the shared error
                // handler, and isValid is set to false to report the failure to the dialog.
                SME.Core.UI.Settings.ErrorHandler(ex);
                args.isValid = false;
            }
        }
        
        /// <summary>
        /// Compares each control's current code with the value loaded for the user and adds a
        /// request only when they differ. For example, stored storage 01 and selected 02 give an
        /// entry for DefaultStorage with value 02, while unchanged fields give nothing. The string
        /// comparisons are ordinal, so a change in letter case counts as a change.
        /// </summary>
        private void FillUserGeneralParams()
        {

            if (_storage.Code != _paramsBySelectedUser[Definitions.DefaultStorage.Id])
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.DefaultStorage.Id, Value = _storage.Code });
            }
            if (_supplier.Code != _paramsBySelectedUser[Definitions.DefaultSupplier.Id])
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.DefaultSupplier.Id, Value = _supplier.Code });
            }
            if (_customer.Code != _paramsBySelectedUser[Definitions.DefaultCustomer.Id])
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.DefaultCustomer.Id, Value = _customer.Code });
            }
            if (_buyingPriceType.Code != _paramsBySelectedUser[Definitions.DefaultBuyingPrice.Id])
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.DefaultBuyingPrice.Id, Value = _buyingPriceType.Code });
            }
            if (_salePriceType.Code != _paramsBySelectedUser[Definitions.DefaultSalePrice.Id])
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.DefaultSalePrice.Id, Value = _salePriceType.Code });
            }
            if (_discountPriceType.Code != _paramsBySelectedUser[Definitions.DefaultDiscountPrice.Id])
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.DefaultDiscountPrice.Id, Value = _discountPriceType.Code });
            }
            if (_discountPriceType.Code != _paramsBySelectedUser[Definitions.DefaultDiscountPrice.Id])
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.DefaultDiscountPrice.Id, Value = _discountPriceType.Code });
            }
            if (_cash.Code != _paramsBySelectedUser[Definitions.DefaultCash.Id])
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.DefaultCash.Id, Value = _cash.Code });
            }
            // The receipt device is compared and saved only when marking is in use. Otherwise a
            // changed value in that control is not saved.
            if (ParametersService.UseMarking() && _eMarkReceiptDevice.Code != _paramsBySelectedUser[Definitions.EMarkReceiptDevice.Id])
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.EMarkReceiptDevice.Id, Value = _eMarkReceiptDevice.Code });
            }
            if (_curr.Code != _paramsBySelectedUser[Definitions.DefaultMTBillCurr.Id])
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.DefaultMTBillCurr.Id, Value = _curr.Code });
            }
            if (_salesConsultant.Code != _paramsBySelectedUser[Definitions.DefaultSalesConsultant.Id])
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.DefaultSalesConsultant.Id, Value = _salesConsultant.Code });
            }
            // This parameter id comes from the common Definitions class, not the trade one used by
            // the other fields.
            if (_userAWP.Code != _paramsBySelectedUser[SME.Common.Parameters.Definitions.UserAWPNavigatorName.Id])
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = SME.Common.Parameters.Definitions.UserAWPNavigatorName.Id, Value = _userAWP.Code });
            }
            // IsChecked is a nullable bool, and Convert.ToBoolean turns null into false, so an
            // undetermined box compares as unchecked. The stored text is read back through CBool
            // for the comparison.
            if (Convert.ToBoolean(_showOnlyUserAWP.IsChecked) != _paramsBySelectedUser[Definitions.ShowOnlyUserAWP.Id].CBool())
            {
                // The new value is stored as the text form of the check box state.
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.ShowOnlyUserAWP.Id, Value = Convert.ToString(_showOnlyUserAWP.IsChecked) });
            }
            // The scanner read mode is saved by its code, like the drop-down values above.
            if (_scannerReadMode.Code != _paramsBySelectedUser[Definitions.ScannerMode.Id])
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.ScannerMode.Id, Value = _scannerReadMode.Code });
            }
            // The current-date flag follows the same check box pattern as ShowOnlyUserAWP.
            if (Convert.ToBoolean(_useCurrentDateInDocs.IsChecked) != _paramsBySelectedUser[Definitions.UseCurrentDateInDocs.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.UseCurrentDateInDocs.Id, Value = Convert.ToString(_useCurrentDateInDocs.IsChecked) });
            }
            if (Convert.ToBoolean(_useCurrentDateInDocs.IsChecked) != _paramsBySelectedUser[Definitions.UseCurrentDateInDocs.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.UseCurrentDateInDocs.Id, Value = Convert.ToString(_useCurrentDateInDocs.IsChecked) });
            }
        }
    }
}
