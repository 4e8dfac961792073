/*
 * Reads the full item list from a CAS scale inside a progress window and turns each item into a
 * display row. The constructor sets up the Connecting and RowsLoaded phases, attaches
 * DirectImportForCAS to the background work event and shows the window. DirectImportForCAS throws
 * ASException if the connection check fails; otherwise it downloads all items in one call and maps
 * them to ResultRows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using QuataVik.ElScaleConnector;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.ExceptionDispatch;
using QuataVik.SME.Core.UI.Progress;
using QuataVik.SME.Trade.Client.DataProviders.Directories;
using QuataVik.SME.Trade.UI.DataViewDataProvider;

namespace QuataVik.SME.Trade.UI.Devices.ElScale
{
    public class CasDirectImporterProgress
    {
        private readonly MultilineProgressWindow _progress;
        private readonly List<string> _phases = new List<string>();
        private readonly ElScalesAndTerminalsDataProvider.DataRow _row;
        /// <summary>
        /// Null until DirectImportForCAS runs; it is then an empty list until all items are mapped,
        /// when the finished list replaces it in one step.
        /// </summary>
        public List<ElScaleGoodsShowDataProvider.DataRow> ResultRows;

        public CasDirectImporterProgress(ElScalesAndTerminalsDataProvider.DataRow row)
        {
            _row = row;
            _progress = new MultilineProgressWindow { Title = Trade.Common.Resources.ViewScaleItemList };
            _phases.Add(QuataVik.SME.Common.Resources.Connecting);
            _phases.Add(QuataVik.SME.Common.Resources.RowsLoaded);
            _progress.PreparePrimaryPhases(_phases);
            _progress.BackgroundWorkerDoWork += BackgroundWorkerDoWorkEventHandler;
            ExceptionDispatchHelper.ShowDialogWithExceptionHandling(_progress);
        }

        private void BackgroundWorkerDoWorkEventHandler(object sender, DoWorkEventArgs e)
        {
            DirectImportForCAS();
        }

        public void DirectImportForCAS()
        {
            var phase = new ScalePhase { Name = QuataVik.SME.Common.Resources.Connecting, DisableCancel = true };
            _progress.ProcessPhase(phase);
            var cas = new Cas(_row.ExportFile);
            bool successfulConnection = cas.CheckConnection();
            if (!successfulConnection)
                throw new ASException(Trade.Common.Resources.ConnectingToElScaleError);
            phase.EndDate = DateTime.Now;
            _progress.ProcessPhase(phase);

            // Both phases have cancel disabled, and nothing here checks Canceled, so the download
            // runs to the end.
            var phase1 = new ScalePhase { Name = QuataVik.SME.Common.Resources.RowsLoaded, DisableCancel = true };
            _progress.ProcessPhase(phase1);
            ResultRows = new List<ElScaleGoodsShowDataProvider.DataRow>();
            List<Cas.CasItem> aCas = cas.Download();
            List<ElScaleGoodsShowDataProvider.DataRow> aReset = new List<ElScaleGoodsShowDataProvider.DataRow>();
            foreach (Cas.CasItem item in aCas)
            {
                // Prices come in minor units and are divided by 100, so 1250 becomes 12.50;
                // PLUType 1 marks a weighed item.
                aReset.Add(new ElScaleGoodsShowDataProvider.DataRow
                {
                    CodeInScale = item.ItemCode.ToString(),
                    Name = item.Name1,
                    PLU = (int)item.PLU,
                    Price = (item.UnitPrice / 100.0m).RoundAs(2),
                    IsWeight = (item.PLUType == 1),
                    BarCodePrefix = (int)item.Group,
                    LabelN = item.Label,
                    BarCodeN = item.Barcode,
                    Ingredients = item.DirectMessage
                });
            }
            _progress.ProcessPhase(phase1);
            ResultRows = aReset;
        }
    }
}
