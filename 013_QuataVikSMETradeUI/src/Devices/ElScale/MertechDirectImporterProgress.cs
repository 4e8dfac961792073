/*
 * Reads the goods list from a Mertech scale in a background job and turns it into rows for
 * display. The constructor sets up a progress window with two phases, connecting and rows loaded,
 * hooks the worker and opens the dialog. The worker checks the connection, downloads the product
 * file and maps each product to an ElScaleGoodsShowDataProvider row, then leaves the rows in
 * ResultRows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuataVik.ElScaleConnector;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Job;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.ExceptionDispatch;
using QuataVik.SME.Core.UI.Progress;
using QuataVik.SME.Trade.Client.DataProviders.Directories;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.UI.DataViewDataProvider;
using QuataVik.SME.Trade.UI.Devices.ElScale;
using QuataVik.SME.Trade.UI.Helpers;

namespace QuataVik.SME.Trade.UI.Devices.ElScale
{
	public class MertechDirectImporterProgress
	{
		private readonly MultilineProgressWindow _progress;
		private readonly ElScalesAndTerminalsDataProvider.DataRow _row;

		private readonly List<string> _phases = [];
		/// <summary>
		/// Set to an empty list before the download and replaced by the mapped rows at the end.
		/// </summary>
		public List<ElScaleGoodsShowDataProvider.DataRow> ResultRows;

		public MertechDirectImporterProgress(ElScalesAndTerminalsDataProvider.DataRow row)
		{
			_row = row;

			_progress = new MultilineProgressWindow
			{
				Title=Common.Resources.ViewScaleItemList,
			};

            _phases.Add(QuataVik.SME.Common.Resources.Connecting);
            _phases.Add(QuataVik.SME.Common.Resources.RowsLoaded);

			_progress.PreparePrimaryPhases(_phases);
			_progress.BackgroundWorkerDoWork += BackgroundWorkerDoWorkEventHandler;
			_progress.ShowDialogWithExceptionHandling();
		}

		private void BackgroundWorkerDoWorkEventHandler(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			DirectImportForMertech();
		}

		public void DirectImportForMertech()
		{
			var connectingPhase = new ScalePhase
			{
                Name = QuataVik.SME.Common.Resources.Connecting,
				DisableCancel = true
			};
			_progress.ProcessPhase(connectingPhase);

			// The driver is given the row's export file, password and delete-before-export flag.
			var drv = new Mertech(_row.ExportFile, _row.Password, _row.DeleteAllItemsBeforeExporting);

			if (!drv.CheckConnection())
			{
				throw new ASException(Common.Resources.ConnectingToElScaleError);
			}
			connectingPhase.EndDate = DateTime.Now;
			_progress.ProcessPhase(connectingPhase);

			var resultPhase = new ScalePhase
			{
                Name = QuataVik.SME.Common.Resources.RowsLoaded,
				DisableCancel = true
			};
			_progress.ProcessPhase(resultPhase);

			ResultRows = [];
			Mertech.ProductFileClass mertechClass = null;
			// Any download failure is reported as a wrong password, whatever the actual cause.
			try
			{
				mertechClass = drv.Download();
			}
			catch
			{
				throw new ASException(Common.Resources.ElScalePasswordIsIncorrect);
			}

			var результат = new List<ElScaleGoodsShowDataProvider.DataRow>();

			// A null product file leaves the result empty.
			if (mertechClass != null)
			{
				foreach (var item in mertechClass.Products)
				{
					// IsWeight compares the product type with the upper-cased text of
					// ScaleItemType.Weight.
					var data = new ElScaleGoodsShowDataProvider.DataRow
					{
						CodeInScale = item.Code.ToString(),
						Name = item.Name,
						PLU = item.PluNumber.Value,
						Price = (decimal)item.Price,
						IsWeight = item.ProductType == ScaleItemType.Weight.ToString().ToUpper(),
						Ingredients = item.Ingredients
					};

					// For products whose prefix type is GROUP_CODE, the prefix is the name of the
					// product's category, parsed as a number; other products keep the default
					// BarCodePrefix.
					if (!string.IsNullOrWhiteSpace(item.BarcodePrefixType) && item.BarcodePrefixType == "GROUP_CODE")
					{
						data.BarCodePrefix = int.Parse(mertechClass.Categories.FirstOrDefault(x => x.IdCategory == item.Category).Name);
					}

					результат.Add(data);
				}
			}

			// Second report of the rows phase, made after all products are mapped.
			_progress.ProcessPhase(resultPhase);

			ResultRows = результат;
		}
	}
}
