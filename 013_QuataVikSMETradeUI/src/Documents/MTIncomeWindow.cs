/*
 * Provides the material income document window, which reuses the shared income base window and
 * adds an actual-quantities check. ConstructUI attaches the check button to a handler that saves
 * the document if needed, opens a dialog over the specification list and writes the reported
 * variances back into matching rows or adds new rows. The grid is then refreshed and the sums
 * recalculated. CreateChildDocument extends the base child-document handling with two more
 * document types built through a helper.
 */
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using static QuataVik.SME.Trade.UI.CustomUIElements.ActualQuantitiesCheck;
using QuataVik.SME.Trade.UI.Helpers;
using System.Windows;

namespace QuataVik.SME.Trade.UI.Documents
{
    [DocumentWindow(7)]
    public class MTIncomeWindow : MTIncomeBaseWindow<MTIncome>
    {
        /// <summary>
        /// Both constructors set the _isMTIncomeDoc flag that the retail price updates in the click
        /// handler test.
        /// </summary>
        public MTIncomeWindow()
        {
            _isMTIncomeDoc = true;
        }

        public MTIncomeWindow(MTIncome doc) : base(doc)
        {
            _isMTIncomeDoc = true;
        }

        protected override void ConstructUI()
        {
            base.ConstructUI();
            // The click handler is passed through SafeDocumentEventHandler bound to this window
            // rather than attached directly.
            _actualQuantitiesCheck.Click += new BarEditItemExt.RoutedEventHandler(new SafeDocumentEventHandler<RoutedEventArgs>(ActualQuantitiesCheck_Click, this).Handler);
        }

        private void ActualQuantitiesCheck_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A new or edited document is saved before the check; if the save fails, the
                // handler returns without opening the dialog or refreshing.
                if (!StoredInDb || IsChanged)
                {
                    if (!SaveDocument(true))
                    {
                        return;
                    }
                }

                ActualQuantitiesCheckWindow qcWindow = new ActualQuantitiesCheckWindow(this, _mtIncomeList, _date.EditValue.Value, _docNum.EditValue.ToString());
                // Variances are applied only when the dialog returns true; the refresh below runs
                // either way.
                if (qcWindow.ShowDialog().Value)
                {
                    foreach (ActualQuantitiesCheckRow row in qcWindow.QCResult)
                    {
                        if (row.VarianceQuantity != 0)
                        {
                            // Rows flagged UserAdd are not matched against the list; the else
                            // branch adds or merges them by material code instead.
                            if (!row.UserAdd)
                            {
                                // Matching uses both MTID and UnitCode, and the same index picks
                                // the grid row through GetRowByListIndex, so list and grid rows
                                // are paired by position.
                                for (int i = 0; i <= _mtIncomeList.Count - 1; i++)
                                {
                                    if (row.MTID == _mtIncomeList[i].MTID && row.UnitCode == _mtIncomeList[i].UnitCode)
                                    {
                                        MTIncomeSpecificationRow doc = _mtIncomeList[i];
                                        decimal newQuantity = doc.Quantity + row.VarianceQuantity;

                                        var gridRow = (MTIncomeSpecificationRow)_mtIncomeGrid.Grid.GetRowByListIndex(i);
                                        TradeSettings.TradeCacheService.Material.GetItem(row.MTCode, false);

                                        // A shortage larger than the row's quantity empties the
                                        // row and carries the rest over: quantity 5 with variance
                                        // -8 gives newQuantity -3, so the row drops to 0 and the
                                        // variance becomes -3 for the next matching row, since
                                        // this branch does not break.
                                        if (newQuantity < 0)
                                        {
                                            doc.Quantity = 0;
                                            gridRow.Summa = (doc.Quantity * gridRow.DiscountPrice).RoundAs(2);

                                            if (!_isMTIncomeDoc && !string.IsNullOrWhiteSpace(_storage.Code))
                                            {
                                                if (TradeSettings.TradeCacheService.Storage.GetItem(_storage.Code, false)?.Retail == true)
                                                {
                                                    UpdateSalePriceAndSaleSumma(gridRow);
                                                }

                                            }

                                            row.VarianceQuantity = newQuantity;
                                        }
                                        else
                                        {
                                            // Otherwise the row takes the check's actual quantity,
                                            // its sum is recalculated from the discount price and
                                            // rounded to two places, the variance is cleared and
                                            // the scan stops.
                                            doc.Quantity = row.ActualQuantity;
                                            gridRow.Summa = (doc.Quantity * gridRow.DiscountPrice).RoundAs(2);

                                            if (!_isMTIncomeDoc && !string.IsNullOrWhiteSpace(_storage.Code))
                                            {
                                                if (TradeSettings.TradeCacheService.Storage.GetItem(_storage.Code, false)?.Retail == true)
                                                {
                                                    UpdateSalePriceAndSaleSumma(gridRow);
                                                }

                                            }

                                            row.VarianceQuantity = 0;
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                var matChacheRow = TradeSettings.TradeCacheService.Material.GetItem(row.MTCode, false);
                                // The variance becomes the quantity of the added or merged row, in
                                // the unit reported by the check.
                                AddNewRowOrMergeInner(matChacheRow, false, row.VarianceQuantity, row.UnitCode);
                            }
                        }

                    }
                    // Set after any accepted dialog, even when every variance was zero.
                    IsChanged = true;

                }
                _mtIncomeGrid.Grid.RefreshData();
                CalcSummAndSummVAT();
            }
            catch (System.Exception ex)
            {
                // Exceptions go to the shared error handler instead of escaping the click event.
                Settings.ErrorHandler(ex, true);
            }

        }


        protected override void CreateChildDocument(short childDocType, MTIncome baseDoc)
        {
            base.CreateChildDocument(childDocType, baseDoc);
            // Purchase-order and confirmed-move documents (children the base switch leaves out) are
            // also created through the helper from this receipt, after the base handling.
            if (childDocType == DocumentTypeSE.MTPurchaseOrder.Value || childDocType == DocumentTypeSE.MTMoveWithConfirmation.Value)
            {
                CreateBasedOnDocHelper.CreateDocument((DocumentTypeSE)childDocType, PO.ISN, DVPID);
            }
        }
    }
}
