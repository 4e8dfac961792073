/*
 * Reads items one by one from a scale at the given IP address through Digi, inside a progress
 * window, and collects them in ResultRows. The constructor sets up the Connecting and
 * RowsProcessed phases, attaches DirectImportFromElScale to the background work event and shows
 * the window. DirectImportFromElScale throws ASException when the connection check fails.
 * Otherwise it keeps calling Download until it returns null, reporting the running count after
 * each item.
 */
using System.Collections.Generic;
using System.ComponentModel;
using QuataVik.ElScaleConnector;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI.ExceptionDispatch;
using QuataVik.SME.Core.UI.Progress;

using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.UI.DataViewDataProvider;

namespace QuataVik.SME.Trade.UI.Devices.ElScale
{
    public class DigiDirectImporterProgress
    {
        private readonly MultilineProgressWindow _progress;
        private readonly List<string> _phases = new List<string>();
        private readonly string _ipAddress;
        /// <summary>
        /// Starts empty and grows as items are read; after a cancel it keeps the items read so far.
        /// </summary>
        public List<ElScaleGoodsShowDataProvider.DataRow> ResultRows = [];

        public DigiDirectImporterProgress(string ipAddress)
        {
            _ipAddress = ipAddress;
            _progress = new MultilineProgressWindow { Title = Trade.Common.Resources.ViewScaleItemList };
            _phases.Add(QuataVik.SME.Common.Resources.Connecting);
            _phases.Add(QuataVik.SME.Common.Resources.RowsProcessed);
            _progress.PreparePrimaryPhases(_phases);
            _progress.BackgroundWorkerDoWork += BackgroundWorkerDoWorkEventHandler;
            ExceptionDispatchHelper.ShowDialogWithExceptionHandling(_progress);
        }

        private void BackgroundWorkerDoWorkEventHandler(object sender, DoWorkEventArgs e)
        {
            DirectImportFromElScale();
        }
        public void DirectImportFromElScale()
        {
            var phase = new ScalePhase { Name = QuataVik.SME.Common.Resources.Connecting, DisableCancel = true };
            _progress.ProcessPhase(phase);
            var digi = new Digi(_ipAddress);
            bool successfulConnection = digi.CheckConnection();
            if (!successfulConnection)
                throw new ASException(Trade.Common.Resources.ConnectingToElScaleError);
            phase.EndDate = System.DateTime.Now;
            _progress.ProcessPhase(phase);

            if (successfulConnection)
            {
                // Total is left unset; the count is only known once Download returns null.
                var phase2 = new ScalePhase { Name = QuataVik.SME.Common.Resources.RowsProcessed, DisableCancel = false, Row = 0 };
                _progress.ProcessPhase(phase2);
                // i counts the rows read so far, so the first item reports Row 1.
                var i = 1;
                Digi.DigiItem item;
                do
                {
                    // Cancel is checked before each Download call, and a cancel returns without
                    // setting the phase's EndDate.
                    if (_progress.Canceled)
                        return;
                    item = digi.Download();
                    if (item != null)
                    {
                        // UnitPrice is taken as it is and rounded, without the division by 100
                        // used for CAS rows; ingredients are not filled.
                        ResultRows.Add(new ElScaleGoodsShowDataProvider.DataRow
                        {
                            CodeInScale = item.ItemCode.ToString(),
                            Name = item.Name1,
                            BarCodePrefix = item.Prefix,
                            IsWeight = item.IsWeight,
                            PLU = item.PluNumber,
                            LabelN = item.LabelN,
                            BarCodeN = item.BarCodeN,
                            Price = ((decimal)item.UnitPrice).RoundAs(2)
                        });
                        phase2.Row = i++;
                        _progress.ProcessPhase(phase2);
                    }
                }
                while (item != null);
                phase2.EndDate = System.DateTime.Now;
                _progress.ProcessPhase(phase2);
            }
        }
    }
}
