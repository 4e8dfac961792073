/*
 * Reads the goods list from a MassaK scale into ResultRows behind a two-phase progress window. The
 * constructor prepares the Connecting and RowsProcessed phases, hooks the worker and opens the
 * window. DirectImportFromElScale then creates the driver objects, selects the device and asks it
 * to read its goods. It walks them with GetFirst and GetNext, adding one row per good until the
 * driver returns non-zero or the user cancels.
 */
using static QuataVik.ElScaleConnector.MassaK;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.ExceptionDispatch;
using QuataVik.SME.Core.UI.Progress;
using QuataVik.SME.Trade.UI.DataViewDataProvider;
using QuataVik.SME.Trade.UI.Helpers;
using static QuataVik.SME.Trade.Common.Resources;


namespace QuataVik.SME.Trade.UI.Devices.ElScale;

public class MassaKDirectImporterProgress
{
    private readonly MultilineProgressWindow _progress;
    private readonly string _ipAddress;
    private readonly string _name;
    /// <summary>
    /// Filled by DirectImportFromElScale in the order the driver returns goods.
    /// </summary>
    public List<ElScaleGoodsShowDataProvider.DataRow> ResultRows = [];

    private readonly List<string> _phases = [];

	public MassaKDirectImporterProgress(string iPAddress, string name)
    {
        _ipAddress = iPAddress;
        _name = name;
        _progress = new MultilineProgressWindow()
        {
            Title = ViewScaleItemList
        };

        _phases.Add(SME.Common.Resources.Connecting);
        _phases.Add(SME.Common.Resources.RowsProcessed);

        _progress.PreparePrimaryPhases(_phases);
        _progress.BackgroundWorkerDoWork += BackgroundWorkerDoWorkEventHandler;

		ExceptionDispatchHelper.ShowDialogWithExceptionHandling(_progress);
    }

    void BackgroundWorkerDoWorkEventHandler(object? sender, System.ComponentModel.DoWorkEventArgs e)
    {
        DirectImportFromElScale();
    }

	public void DirectImportFromElScale()
    {
        ScalePhase p1 = new()
        {
            Name = SME.Common.Resources.Connecting,
			DisableCancel = true
        };
        _progress.ProcessPhase(p1);

        MassaKDriverDevices massaKDriverDevices;
        MassaKDriverGoods massaKDriverGoods;
        // Any failure creating either driver object is reported as missing MassaK device settings;
        // the original exception is discarded.
        try
        {
            massaKDriverDevices = new MassaKDriverDevices();
            massaKDriverGoods = new MassaKDriverGoods();
        }
        catch
        {
            throw new ASException(MassakDeviceSettingsAreMissing);
        }

        p1.EndDate = DateTime.Now;
        _progress.ProcessPhase(p1);

        // A non-zero code from GetDevice is turned into a message by DecodeMassakErrorCode and
        // ends the import before any goods are read.
        int errorCode = massaKDriverDevices.GetDevice(_ipAddress, _name);
        if (errorCode != 0)
            throw new ASException(ElScaleAndTerminalHelper.DecodeMassakErrorCode(errorCode));

        if (errorCode == 0)
        {
            ScalePhase p2 = new()
            {
                Name = SME.Common.Resources.RowsProcessed,
				DisableCancel = false,
                Row = 0
            };
            _progress.ProcessPhase(p2);

			int i = 1;

            massaKDriverGoods.Clear();
            massaKDriverDevices.ReadGoods();

            int result = massaKDriverGoods.GetFirst();
            while (result == 0 && !_progress.Canceled)
            {
                // The price arrives in hundredths and is divided by 100, e.g. 12345 becomes
                // 123.45; IsWeight is true only when GoodsTypeID is 0.
                ResultRows.Add(new ElScaleGoodsShowDataProvider.DataRow()
                {
                    ID = massaKDriverGoods.ID,
                    CodeInScale = massaKDriverGoods.Code,
                    Name = massaKDriverGoods.Name,
                    BarCodePrefix = massaKDriverGoods.BarcodePrefix,
                    IsWeight = massaKDriverGoods.GoodsTypeID == 0,
                    Ingredients = massaKDriverGoods.Ingredients,
                    PLU = massaKDriverGoods.PLU,
                    Price = (massaKDriverGoods.Price / 100m).RoundAs(2)
				});
				result = massaKDriverGoods.GetNext();

				// Row counts the rows read, starting at 1 for the first good.
				p2.Row = i++;
				_progress.ProcessPhase(p2);
			}

            massaKDriverGoods.Clear();
            p2.EndDate = DateTime.Now;
            _progress.ProcessPhase(p2);
		}
    }

}
