/*
 * Collects the selected user's changed POS, information-panel and transit-cash settings into
 * _editedParameters, and keeps the dialog's dependent controls and grid rows consistent while the
 * user edits them. The Fill methods compare each control or row value with the stored value in
 * _paramsBySelectedUser, looked up by definition Id and read as a boolean through CBool. They add
 * a ParameterStoreRequestModel only when the two differ, so an unchanged setting produces no
 * request. The event handlers tick, clear or lock related checkboxes and grid rows, and the Fill
 * methods later read whatever state those handlers left behind. Several methods address rows by
 * fixed position, so the order of the row lists and grid rows is part of the contract.
 */
using System;
using System.Windows;
using QuataVik.SME.Client;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Parameter;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Trade.Common;

using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Trade.Common.Parameters;
using Definitions = QuataVik.SME.Trade.Common.Parameters.Definitions;

namespace QuataVik.SME.Trade.UI.DataView.Reports
{
    public partial class DocDefaultValues : DialogWindow
    {
        /// <summary>
        /// ЗАПОЛНЕНИЕ ПРАВ В РЕЖИМЕ ИНФОРМАЦИОННОЙ ПАНЕЛИ
        /// </summary>
        private void FillInfoPanelRights()
        {
            // Convert.ToBoolean turns an unset (null) IsChecked into false for the comparison.
            // Each of the five checks is independent, so unticking the main panel and its four
            // sub-options can add up to five entries. ShowInfoPanel_EditValueChanged clears the
            // sub-options whenever the panel is turned off.
            if (Convert.ToBoolean(_showInfoPanel.IsChecked) != _paramsBySelectedUser[Definitions.ShowMTBillInfoPanel.Id].CBool())
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.ShowMTBillInfoPanel.Id, Value = Convert.ToString(_showInfoPanel.IsChecked)});

            // The stored value is compared as a boolean, but the request Value is the checkbox
            // state converted to a string.
            if (Convert.ToBoolean(_showItemPictureOnInfoPanel.IsChecked) != _paramsBySelectedUser[Definitions.ShowItemPictureOnInfoPanel.Id].CBool())
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.ShowItemPictureOnInfoPanel.Id, Value = Convert.ToString(_showItemPictureOnInfoPanel.IsChecked) });

            if (Convert.ToBoolean(_showStorageAvailabilityOnInfoPanel.IsChecked) != _paramsBySelectedUser[Definitions.ShowStorageAvailabilityOnInfoPanel.Id].CBool())
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.ShowStorageAvailabilityOnInfoPanel.Id, Value = Convert.ToString(_showStorageAvailabilityOnInfoPanel.IsChecked) });

            if (Convert.ToBoolean(_showWholeAvailabilityOnInfoPanel.IsChecked) != _paramsBySelectedUser[Definitions.ShowWholeAvailabilityOnInfoPanel.Id].CBool())
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.ShowWholeAvailabilityOnInfoPanel.Id, Value = Convert.ToString(_showWholeAvailabilityOnInfoPanel.IsChecked) });

            if (Convert.ToBoolean(_showDescriptionOnInfoPanel.IsChecked) != _paramsBySelectedUser[Definitions.ShowDescriptionOnInfoPanel.Id].CBool())
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.ShowDescriptionOnInfoPanel.Id, Value = Convert.ToString(_showDescriptionOnInfoPanel.IsChecked) });
        }

        /// <summary>
        /// ЗАПОЛНИТЬ ПРАВА ТОРГОВЫХ ТОЧЕК ДЛЯ ПОЛЬЗОВАТЕЛЯ
        /// </summary>
        private void FillPOSUserRights()
        {
            /// касса, которая используется, по умолчанию для перевода
            if (_transitCash.Code != _paramsBySelectedUser[Definitions.DefaultTransitCash.Id])
            {
                // The transit cash is compared by its Code string against the stored string value,
                // not through CBool. A request is added only when a different cash is selected.
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.DefaultTransitCash.Id, Value = _transitCash.Code });
            }

            // The index walks _userPOSRightsRows in a fixed order, one row per parameter, from
            // position 0 to position 16. The list must hold at least 17 rows in exactly this
            // order, or a value is saved under the wrong definition, or the indexer throws.
            Int32 index = 0;

            /// разрешить возврат ТМЦ покупателя
            if (_userPOSRightsRows[index].ParamValue != _paramsBySelectedUser[Definitions.AllowPOSRecordReturnFromCustomer.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.AllowPOSRecordReturnFromCustomer.Id, Value = Convert.ToString(_userPOSRightsRows[index].ParamValue)});
            }
            // Every block below follows the same pattern. It compares the row at the current
            // position with the stored boolean, adds a request only on a difference, and then
            // advances the index whether or not anything was added.
            index++;

            /// разрешить изменить цену ТМЦ
            if (_userPOSRightsRows[index].ParamValue != _paramsBySelectedUser[Definitions.AllowPOSChangePrice.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.AllowPOSChangePrice.Id, Value = Convert.ToString(_userPOSRightsRows[index].ParamValue) });
            }
            index++;

            /// разрешить удалить строку
            if (_userPOSRightsRows[index].ParamValue != _paramsBySelectedUser[Definitions.AllowPOSDeleteRow.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.AllowPOSDeleteRow.Id, Value = Convert.ToString(_userPOSRightsRows[index].ParamValue) });
            }
            index++;

            /// разрешить полное удаление строки
            if (_userPOSRightsRows[index].ParamValue != _paramsBySelectedUser[Definitions.AllowPOSFullDeleteRow.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.AllowPOSFullDeleteRow.Id, Value = Convert.ToString(_userPOSRightsRows[index].ParamValue) });
            }
            index++;

            /// разрешить уменьшить количество ТМЦ
            if (_userPOSRightsRows[index].ParamValue != _paramsBySelectedUser[Definitions.AllowPOSDecreaseQuantity.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.AllowPOSDecreaseQuantity.Id, Value = Convert.ToString(_userPOSRightsRows[index].ParamValue) });
            }
            index++;

            /// разрешить ввод с клавиатуры кода ТМЦ
            if (_userPOSRightsRows[index].ParamValue != _paramsBySelectedUser[Definitions.AllowPOSInputFromKeyboard.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.AllowPOSInputFromKeyboard.Id, Value = Convert.ToString(_userPOSRightsRows[index].ParamValue) });
            }
            index++;

            /// разрешить удаление карты
            if (_userPOSRightsRows[index].ParamValue != _paramsBySelectedUser[Definitions.AllowPOSRemoveCard.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.AllowPOSRemoveCard.Id, Value = Convert.ToString(_userPOSRightsRows[index].ParamValue) });
            }
            index++;

            /// разрешить выбрать покупателя
            if (_userPOSRightsRows[index].ParamValue != _paramsBySelectedUser[Definitions.AllowPOSChooseBuyer.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.AllowPOSChooseBuyer.Id, Value = Convert.ToString(_userPOSRightsRows[index].ParamValue) });
            }
            index++;

            /// разрешить регистрировать нового покупателя
            if (_userPOSRightsRows[index].ParamValue != _paramsBySelectedUser[Definitions.AllowToRegisterNewBuyer.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.AllowToRegisterNewBuyer.Id, Value = Convert.ToString(_userPOSRightsRows[index].ParamValue) });
            }
            index++;

            /// доступ к вводу вывод депозита
            if (_userPOSRightsRows[index].ParamValue != _paramsBySelectedUser[Definitions.AllowPOSCashInOut.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.AllowPOSCashInOut.Id, Value = Convert.ToString(_userPOSRightsRows[index].ParamValue) });
            }
            index++;

            /// ПРОВЕРКА ПЕЧАТИ ЧЕКA ПРЕДОПЛАТЫ
            if (_userPOSRightsRows[index].ParamValue != _paramsBySelectedUser[Definitions.AllowPOSPrePaymentECRCheck.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.AllowPOSPrePaymentECRCheck.Id, Value = Convert.ToString(_userPOSRightsRows[index].ParamValue) });
            }
            index++;

            /// проверка печати эквайринг чека
            if (_userPOSRightsRows[index].ParamValue != _paramsBySelectedUser[Definitions.AllowPrintMTCheck.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.AllowPrintMTCheck.Id, Value = Convert.ToString(_userPOSRightsRows[index].ParamValue)});
            }
            index++;

            /// Проверка печати деньги в кассе
            if (_userPOSRightsRows[index].ParamValue != _paramsBySelectedUser[Definitions.ShowCashDeskAmount.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.ShowCashDeskAmount.Id, Value = Convert.ToString(_userPOSRightsRows[index].ParamValue) });
            }
            index++;
            // Запретить закрытие смены при наличии в ней отложенных документов
            if (_userPOSRightsRows[index].ParamValue != _paramsBySelectedUser[Definitions.NotAllowCloseCashierShiftWhenHavePostponedDocs.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.NotAllowCloseCashierShiftWhenHavePostponedDocs.Id, Value = Convert.ToString(_userPOSRightsRows[index].ParamValue) });
            }
            index++;

            // ПОКАЗАТЬ ДОСТУПНОСТЬ
            if (_userPOSRightsRows[index].ParamValue != _paramsBySelectedUser[Definitions.AllowPOSShowAvailability.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.AllowPOSShowAvailability.Id, Value = Convert.ToString(_userPOSRightsRows[index].ParamValue)});
            }
            index++;

            // ПЕРЕСЧИТЫВАТЬ ТОВАРЫ ПО СКИДКЕ ОТ СУММЫ
            if (_userPOSRightsRows[index].ParamValue != _paramsBySelectedUser[Definitions.PriceRecalcFromSumm.Id].CBool())
            {
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.PriceRecalcFromSumm.Id, Value = Convert.ToString(_userPOSRightsRows[index].ParamValue) });
            }
            index++;

            /// ПЕЧАТЬ ЧЕКА НА УДАЛЕННОМ ФИСКАЛЬНОМ РЕГИСТРАТОРЕ СОХРАНЕНИЕ И ЭМИССИЯ НАЛ ДОКУМЕНТА
            if (_userPOSRightsRows[index].ParamValue != _paramsBySelectedUser[Definitions.SaveAndPrintECR.Id].CBool())
            {
                // This is the seventeenth row, at position 16. The index is not advanced after it
                // because nothing follows.
                _editedParameters.Add(new ParameterStoreRequestModel { Id = Definitions.SaveAndPrintECR.Id, Value = Convert.ToString(_userPOSRightsRows[index].ParamValue) });
            }
        }

        /// <summary>
        /// CellValueChanging
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserRightsTableView_CellValueChanging(Object sender, CellValueChangedEventArgs e)
        {
            // GetRow can return null for a handle that does not map to a data row, and the method
            // then returns before touching any other row.
            UserRightsRow row = (UserRightsRow)_userRightsGrid.Grid.GetRow(e.RowHandle);

            if (row == null) return;

            // The branches below link the first six grid rows by handle. Row 0 on forces row 2 on,
            // and row 2 off forces row 0 off. Row 1 on forces row 3 on, and row 3 off forces row 1
            // off. Rows 1 or 3 on clear rows 4 and 5, and rows 4 or 5 on clear rows 1 and 3.
            if (e.RowHandle == 0) // Разрешить возврат ТМЦ покупателя
            {
                if (row.ParamValue == true)
                {
                    // If row 0 is on, row 2 must also be on, so row 2 is set here. The reverse
                    // rule sits in the handle 2 branch.
                    var poscashall = (UserRightsRow)_userRightsGrid.Grid.GetRow(2);

                    if (poscashall != null) poscashall.ParamValue = true;
                }
            }
            else if (e.RowHandle == 1 || e.RowHandle == 3) // Разрешить изменять цену для неотложенного ТМЦ или Разрешить полное удаление строки
            {
                // Example: ticking row 1 clears rows 4 and 5 and ticks row 3. Ticking row 4
                // afterwards clears rows 1 and 3 again.
                if (row.ParamValue == true)
                {
                    var poschange = (UserRightsRow)_userRightsGrid.Grid.GetRow(4);
                    if (poschange != null) poschange.ParamValue = false;

                    var posdelete = (UserRightsRow)_userRightsGrid.Grid.GetRow(5);
                    if (posdelete != null) posdelete.ParamValue = false;

                    // Only row 1 pulls row 3 on with it. Ticking row 3 alone leaves row 1 as it
                    // was.
                    if (e.RowHandle == 1)
                    {
                        var posrights = (UserRightsRow)_userRightsGrid.Grid.GetRow(3);
                        if (posrights != null) posrights.ParamValue = true;
                    }
                }
                else if (e.RowHandle == 3)
                {
                    // This branch is reached only for handle 3 when its value is false, because
                    // handle 1 with false matches neither inner condition. Clearing row 3
                    // therefore also clears row 1.
                    var posfull = (UserRightsRow)_userRightsGrid.Grid.GetRow(1);
                    if (posfull != null) posfull.ParamValue = false;
                }
            }
            else if (e.RowHandle == 2) // Разрешить возврат полностью всех ТМЦ
            {
                // Clearing row 2 clears row 0, which keeps the rule set in the handle 0 branch.
                if (row.ParamValue == false)
                {
                    var posdecr = (UserRightsRow)_userRightsGrid.Grid.GetRow(0);
                    if (posdecr != null) posdecr.ParamValue = false;
                }
            }
            else if (e.RowHandle == 4 || e.RowHandle == 5) // Разрешить удаления строки или Разрешить уменьшить количество отложенного ТМЦ
            {
                // Rows 4 and 5 exclude rows 1 and 3. This mirrors the clearing done in the handle
                // 1 and 3 branch.
                if (row.ParamValue == true)
                {
                    var posfull = (UserRightsRow)_userRightsGrid.Grid.GetRow(1);
                    if (posfull != null) posfull.ParamValue = false;

                    var posrights = (UserRightsRow)_userRightsGrid.Grid.GetRow(3);
                    if (posrights != null) posrights.ParamValue = false;
                }
            }

            // The dependent rows are changed directly on their row objects. Committing the edit
            // and refreshing the whole grid makes every changed row show its new value, not only
            // the one being edited.
            _userRightsGrid.View.CommitEditing();
            _userRightsGrid.Grid.RefreshData();
        }

        private void MTBillFieldTableView_CellValueChanged(Object sender, CellValueChangedEventArgs e)
        {
            // A null row and any field row other than the one whose Row equals the Storage
            // resource are ignored.
            MTFillRowFilds mtfillrow = (MTFillRowFilds)_mtBillFieldsGrid.Grid.GetRow(e.RowHandle);

            if (mtfillrow != null && mtfillrow.Row == QuataVik.SME.Common.Resources.Storage)
            {
                // When the storage field is not editable, the option for different storages is
                // switched off first, so it cannot stay on while it is locked.
                if (mtfillrow.Edit == false)
                    _mtBillAllowDifferentStorages.IsChecked = false;

                // The different-storages option is editable only while the storage field row has
                // Edit set.
                _mtBillAllowDifferentStorages.IsReadOnly = !mtfillrow.Edit;
            }
        }

        private void MTBillFieldTableView_CellValueChanging(Object sender, CellValueChangedEventArgs e)
        {
            // Commits the pending cell edit as soon as it changes, instead of waiting for the cell
            // to lose focus. It then redraws only that row, so the CellValueChanged handler and
            // the bound row see the value at once.
            _mtBillFieldsGrid.View.CommitEditing();
            _mtBillFieldsGrid.Grid.RefreshRow(e.RowHandle);
        }

        private void MTBillColsTableView_CellValueChanging(Object sender, CellValueChangedEventArgs e)
        {
            // Same immediate commit as the field grid, applied to the columns grid. Only the
            // affected row is refreshed.
            _mtBillColsGrid.View.CommitEditing();
            _mtBillColsGrid.Grid.RefreshRow(e.RowHandle);
        }

        private void MTBillSimpleMode_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // Convert.ToBoolean treats an unset checkbox as false, so an indeterminate state
            // behaves like normal mode.
            Boolean isSimpleMode = Convert.ToBoolean(_mtBillSimpleMode.IsChecked);

            if (isSimpleMode)
            {
                // Simple mode clears the first eight column rows, positions 0 to 7, so
                // _mtBillColsRows must contain at least eight rows. Leaving simple mode does not
                // restore their previous values.
                _mtBillColsRows[0].ParamValue = false;
                _mtBillColsRows[1].ParamValue = false;
                _mtBillColsRows[2].ParamValue = false;
                _mtBillColsRows[3].ParamValue = false;
                _mtBillColsRows[4].ParamValue = false;
                _mtBillColsRows[5].ParamValue = false;
                _mtBillColsRows[6].ParamValue = false;
                _mtBillColsRows[7].ParamValue = false;

                // The column values were set on the row objects directly, so the grid is refreshed
                // to display them.
                _mtBillColsGrid.Grid.RefreshData();

                // In simple mode the different-storages option is forced off and locked, whatever
                // the storage field row says.
                _mtBillAllowDifferentStorages.IsChecked = false;
                _mtBillAllowDifferentStorages.IsReadOnly = true;
            }
            else _mtBillAllowDifferentStorages.IsReadOnly = !_mtBillFieldsRows[4].Edit; // _mtBillAllowDifferentStorages

            // Outside simple mode the lock follows _mtBillFieldsRows[4].Edit, reached by fixed
            // position 4 rather than by matching the Storage resource as
            // MTBillFieldTableView_CellValueChanged does. Both grids become read-only exactly
            // while simple mode is on.
            _mtBillFieldsGrid.IsReadOnly = isSimpleMode;
            _mtBillColsGrid.IsReadOnly = isSimpleMode;
        }

        /// <summary>
        /// Изменение информационной панели
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowInfoPanel_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            try
            {
                // IsChecked.Value throws when the checkbox is unset (null). The catch below hands
                // that exception, like any other, to Settings.ErrorHandler.
                if (_showInfoPanel.IsChecked.Value)
                {
                    _showItemPictureOnInfoPanel.IsReadOnly = false;
                    _showStorageAvailabilityOnInfoPanel.IsReadOnly = false;
                    _showWholeAvailabilityOnInfoPanel.IsReadOnly = false;
                    _showDescriptionOnInfoPanel.IsReadOnly = false;
                }
                else
                {
                    // Turning the panel off clears every sub-option before locking it. Any
                    // sub-option stored as true then differs and is sent as changed by
                    // FillInfoPanelRights.
                    _showItemPictureOnInfoPanel.IsChecked = false;
                    _showStorageAvailabilityOnInfoPanel.IsChecked = false;
                    _showWholeAvailabilityOnInfoPanel.IsChecked = false;
                    _showDescriptionOnInfoPanel.IsChecked = false;

                    // Locking after clearing leaves the sub-options off and impossible to re-tick
                    // until the panel is turned back on.
                    _showItemPictureOnInfoPanel.IsReadOnly = true;
                    _showStorageAvailabilityOnInfoPanel.IsReadOnly = true;
                    _showWholeAvailabilityOnInfoPanel.IsReadOnly = true;
                    _showDescriptionOnInfoPanel.IsReadOnly = true;
                }
            }
            catch (Exception ex) { Settings.ErrorHandler(ex, true); }
        }

        /// <summary>
        /// Установить клавиатурные сокращения по умолчанию
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetMTBillDefaultHotKeys_Click(Object sender, RoutedEventArgs e)
        {
            // Hotkeys are assigned by position in _mtBillOperAdjustmentsRows. Some rows are
            // skipped depending on the selected user's UseBonus and EnableSubstituteItems values,
            // so the list must contain those rows under the same conditions, or later hotkeys land
            // on the wrong rows.
            Int32 index = 0;
            _mtBillOperAdjustmentsRows[index].HotKey = "F2";  index++; // ОтредактироватьСтроку
            _mtBillOperAdjustmentsRows[index].HotKey = "F6";  index++; // ПоказатьНаличие
                                                                       // ВЫЗВАТЬ СПРАВОЧНИК
            _mtBillOperAdjustmentsRows[index].HotKey = "F7"; index++; // Мультипоиск
            _mtBillOperAdjustmentsRows[index].HotKey = "F8"; index++; // По списку
            _mtBillOperAdjustmentsRows[index].HotKey = "F9"; index++; // По комплектующим
            _mtBillOperAdjustmentsRows[index].HotKey = "Ctrl+F9"; index++; // ЗаказаннаяКомплектация
            _mtBillOperAdjustmentsRows[index].HotKey = "Shift+F8"; index++; // ПоПризнакам
            _mtBillOperAdjustmentsRows[index].HotKey = String.Empty; index++; // СпособыРасчета
            _mtBillOperAdjustmentsRows[index].HotKey = "F4"; index++; // Изображения

            _mtBillOperAdjustmentsRows[index].HotKey = "Ctrl+F11"; index++; // КолонкиТаблицы
            // Example: with UseBonus off, "F3" goes to position 10. With UseBonus on, it goes to
            // position 11 because this extra row is consumed first.
            if (_paramsBySelectedUser[Definitions.UseBonus.Id].CBool())
            {
                _mtBillOperAdjustmentsRows[index].HotKey = string.Empty; index++; // РасчетБонуса
            }

            // НАСТРОЙКИ
            _mtBillOperAdjustmentsRows[index].HotKey = "F3"; index++; // Настройки
            // Empty strings clear any hotkey on a row, so pressing the button resets every listed
            // row, not only those with a default key.
            _mtBillOperAdjustmentsRows[index].HotKey = "F11"; index++; // УдалитьСтроку
            _mtBillOperAdjustmentsRows[index].HotKey = "Shift+F9"; index++; // Подробный просмотр (Полная информация)
            _mtBillOperAdjustmentsRows[index].HotKey = String.Empty; index++; // КлассификацияОтклоняющихся
            _mtBillOperAdjustmentsRows[index].HotKey = String.Empty; index++; // Дистрибутив

            _mtBillOperAdjustmentsRows[index].HotKey = String.Empty; index++; // ЗагрузкаИзМобильногоТСД
            // The stored UseBonus value is checked again at each of its three positions. With it
            // on, three extra rows are consumed in all.
            if (_paramsBySelectedUser[Definitions.UseBonus.Id].CBool())
            {
                _mtBillOperAdjustmentsRows[index].HotKey = String.Empty; index++; // СписатьБонусы
            }

            _mtBillOperAdjustmentsRows[index].HotKey = String.Empty; index++; // ЗагрузкаДанныхДляВосстановленияЗаказа
            _mtBillOperAdjustmentsRows[index].HotKey = "Ctrl+1"; index++; // ОткрытьМакетДоменов
            _mtBillOperAdjustmentsRows[index].HotKey = String.Empty; index++; // ПредпросмотрДокументаИзБазы
            _mtBillOperAdjustmentsRows[index].HotKey = String.Empty; index++; // ОбновлениеСписка

            // This is the third UseBonus-dependent row.
            if (_paramsBySelectedUser[Definitions.UseBonus.Id].CBool())
            {
                _mtBillOperAdjustmentsRows[index].HotKey = String.Empty; index++; // СписатьБонусы
            }

            _mtBillOperAdjustmentsRows[index].HotKey = String.Empty; index++; // ПоказатьВсеПризнаки

            // действия
            _mtBillOperAdjustmentsRows[index].HotKey = String.Empty; index++; // ОбновлениеКурсов
            _mtBillOperAdjustmentsRows[index].HotKey = String.Empty; index++; // ВычислитьСегменты
            _mtBillOperAdjustmentsRows[index].HotKey = String.Empty; index++; // ПолучитьКорректировочныйДокумент
            _mtBillOperAdjustmentsRows[index].HotKey = String.Empty; index++; // ПерейтиКТоварнымПредложениям

            // The substitute-items row exists only when EnableSubstituteItems is set for the
            // selected user, adding one more position.
            if (_paramsBySelectedUser[Definitions.EnableSubstituteItems.Id].CBool())
            {
                _mtBillOperAdjustmentsRows[index].HotKey = String.Empty; index++; // ПоказатьЗаменяемые
            }

            // This is the last row, so the index is not advanced. With both flags off this is
            // position 25 (26 rows). With both on it is position 29 (30 rows).
            _mtBillOperAdjustmentsRows[index].HotKey = String.Empty; // ОткрытьСценарийРаботыТМЦ

            // The hotkeys were written to the row objects directly, so the grid is refreshed to
            // show them.
            _mtBillOperAdjustmentsGrid.Grid.RefreshData();
        }

        private void UseCurrentDateInDocs_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // The event only delegates to the parameterless method, so the same rule can be
            // applied without an event.
            UseCurrentDateInDocs_EditValueChangedForLoad();
        }

        private void UseCurrentDateInDocs_EditValueChangedForLoad()
        {
            // When the current date is used, both date editors are locked. IsChecked.Value throws
            // if the checkbox is unset (null).
            _dateBegin.IsReadOnly = _useCurrentDateInDocs.IsChecked.Value;
            _dateEnd.IsReadOnly = _useCurrentDateInDocs.IsChecked.Value;
        }

        /// <summary>
        /// При включенной чек-боксе ECRCheckPrintCreditAsCash сбрасывать чек-бокс ECRCheckPrintCreditAsPartial, если таковой имеется.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ECRCheckPrintCreditAsCash_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // The cast requires e.NewValue to be a non-null Boolean. The null check covers a
            // dialog without the partial-credit checkbox. Unticking the cash option does not tick
            // the partial option back on.
            if ((Boolean)e.NewValue && _ecrCheckPrintCreditAsPartial != null) _ecrCheckPrintCreditAsPartial.IsChecked = false;
        }
    }
}
