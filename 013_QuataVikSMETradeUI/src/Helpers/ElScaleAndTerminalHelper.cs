/*
 * Exports goods from the trade directory to electronic scales and data-collection terminals,
 * either by writing a file through a per-model handler or by building a per-model direct exporter
 * whose result rows are shown in a view. ElScaleTypes and TerminalTypes map a row's trimmed
 * ElModel text to the handler that formats its file. File-based exports check and, if needed,
 * complete the export path, then stamp the scale or terminal directory entry with the export time.
 * Direct import and erase act on the row focused in the current view, and DecodeMassakErrorCode
 * turns MassaK driver codes into messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;

using QuataVik.ElScaleConnector;
using static QuataVik.ElScaleConnector.MassaK;
using QuataVik.SME.Client.Data.MetaData;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Client.DataProviders.Directories;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.DataView.Reports;
using QuataVik.SME.Trade.UI.DataView.Reports.Goods;
using QuataVik.SME.Trade.UI.Devices;
using QuataVik.SME.Trade.UI.Devices.ElScale;
using QuataVik.SME.Trade.UI.Devices.Terminal;

using Microsoft.Extensions.DependencyInjection;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.SmartEnums;

using Resources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;

namespace QuataVik.SME.Trade.UI.Helpers;

public class ElScaleAndTerminalHelper
{
    /// <summary>
    /// Backing field for ElScaleTypes; it is overwritten on every read of that property rather than
    /// cached.
    /// </summary>
    private static Dictionary<string, ElScaleExportExtensionHandler>? _elScaleTypes;

    /// <summary>
    /// Maps a scale model key to its file-export handler. Built-in formats are keyed by their
    /// ElScaleTypesSE value, and each user script definition from the server is resolved to a
    /// handler type and added under a numeric key. The whole map, including the server query, is
    /// rebuilt on each access, so every read yields new handler instances.
    /// </summary>
    public static Dictionary<string, ElScaleExportExtensionHandler> ElScaleTypes
    {
        get
        {
            _elScaleTypes = new Dictionary<string, ElScaleExportExtensionHandler>()
            {
                { ElScaleTypesSE.DIGI.Value, new ElScaleExportDIGIHandler() },
                { ElScaleTypesSE.TM_A.Value, new ElScaleExportTM_AHandler() },
                { ElScaleTypesSE.CAS.Value, new ElScaleExportCASHandler() },
                { ElScaleTypesSE.Shtrih_Slim_POS2.Value, new ElScaleExportShtrihHandler() },
                { ElScaleTypesSE.CASNew.Value, new ElScaleExportCASNewHandler() },
            };
            var userScriptsDefinitions = new UserScriptsDefinitionsDataProvider(Settings.CreateApiClient()).GetRows(null);
            // User-script keys start one past the numeric MertechDirect value and count up in the
            // order the rows come back; if that value were 20, the first script would get "21" and
            // the second "22". Convert.ToByte needs the value to parse as 0–255.
            byte key = (byte)(Convert.ToByte(ElScaleTypesSE.MertechDirect.Value) + 1);
            foreach (UserScriptsDefinitionsDataProvider.DataRow userScriptsDefinitions1 in userScriptsDefinitions)
            {
                Type resolvedUserScripts = DefinitionMappingsService.ResolveUserScript(userScriptsDefinitions1.Name, typeof(ElScaleExportExtensionHandler));
                // ActivatorUtilities creates the script handler through the application's service
                // provider, filling constructor parameters it can resolve from there.
                _elScaleTypes.Add(key.ToString(), (ElScaleExportExtensionHandler)ActivatorUtilities.CreateInstance(Settings.ServiceProvider, resolvedUserScripts));
                key++;
            }
            return _elScaleTypes;
        }
    }

    private static Dictionary<string, TerminalHandler>? _terminalTypes;

    /// <summary>
    /// Built on first read and reused afterwards; a terminal handler is registered only when its
    /// SerializationImplemented flag is set, so a model without serialization has no key and
    /// indexing by it throws KeyNotFoundException.
    /// </summary>
    public static Dictionary<string, TerminalHandler> TerminalTypes
    {
        get
        {
            if (_terminalTypes is null)
            {
                _terminalTypes = new Dictionary<string, TerminalHandler>();
                TerminalHandler handler = new HoneywellHandler();
                if(handler.SerializationImplemented)
                    _terminalTypes.Add(TerminalTypesSE.Honeywell.Value, handler);
                handler = new CipherLabHandler();
                if(handler.SerializationImplemented)
                    _terminalTypes.Add(TerminalTypesSE.CipherLab.Value, handler);
            }
            return _terminalTypes;
        }
    }

    /// <summary>
    /// Prices for the row's price list up to expDate are loaded, the export path is checked and
    /// completed, and the handler chosen by the trimmed ElModel writes goods and prices to that
    /// file.
    /// </summary>
    public static void ExportGoodsForElScales(DateTime expDate,
        IReadOnlyList<MaterialCacheRow> goods,
        MessageWithHeaderReport report,
        ElScalesAndTerminalsDataProvider.DataRow row)
    {
        var providersBindings = new PricesDataProvider(TradeSettings.CreateTradeClient())
                                    .GetRows(new PricesDataProvider.Param()
                                    {
                                        EndDate = expDate.ToDateOnly(),
                                        PriceType = row.PriceList
                                    });
        string message = Resources.OlapExpDone;
        bool doExport = true;
        // When the folder part of the path does not exist, nothing is exported and the report gets
        // the incorrect-path message instead.
        if (!System.IO.Directory.Exists(Path.GetDirectoryName(row.ExportFile)))
        {
            message = string.Format(Resources.IncorrectDirectoryPath, row.ExportFile);
            doExport = false;
        }
        else if (!File.Exists(row.ExportFile))
        {
            // A path naming an existing folder, or ending in a backslash, gets the handler's
            // default file name and extension appended, so "C:\out\" becomes "C:\out\" followed by
            // that name and extension. The completed path is written back onto row.ExportFile.
            if (System.IO.Directory.Exists(row.ExportFile) || string.IsNullOrWhiteSpace(Path.GetFileName(row.ExportFile.TrimEnd('\\'))))
                row.ExportFile = row.ExportFile.TrimEnd('\\') + @"\" + ElScaleTypes[row.ElModel.Trim()].ExportedFileName + ElScaleTypes[row.ElModel.Trim()].ExportedFileExtension;
            // An empty file is created so the target exists; Close releases the handle straight
            // away.
            File.Create(row.ExportFile).Close();
        }
        // Export reports success as a bool; the row's name and code options are passed as their
        // ToString text, along with the weight and piece unit codes and prefixes.
        if (doExport && ElScaleTypes[row.ElModel.Trim()].Export(new ExtensionUIComponents(null),
                                                              goods.ToList(),
                                                              providersBindings,
                                                              row.AsNameChoose.ToString(),
                                                              WeightItemInfo.GetInstance().Unit,
                                                              WeightItemInfo.GetInstance().Prefix,
                                                              PieceItemInfo.GetInstance().Unit,
                                                              PieceItemInfo.GetInstance().Prefix,
                                                              row.AsCodeExport.ToString(),
                                                              row.ExportFile))
        {
            // Only a successful export reloads the directory entry by code and stores it with
            // ExportDate set to now.
            ElScaleOrTerminal elScaleRow = (ElScaleOrTerminal)Settings.DirectoryService.Load(DirectoryTypeSE.ElScaleOrTerminal.Value, row.Code, false);
            elScaleRow.ExportDate = DateTime.Now;
            Settings.DirectoryService.Store(elScaleRow, new DirStoreRequest(), false);
        }
        // The report line is added in every case, carrying the done message unless the folder
        // check failed.
        report.AddError(TradeResources.ExportForScale, message);
    }

    /// <summary>
    /// Same path handling as the scale export, but the default file name is "scanin" plus the
    /// terminal handler's extension, and the handler comes from the _terminalTypes field, which
    /// stays null until TerminalTypes has been read.
    /// </summary>
    public static void ExportGoodsForTerminals(DateTime expDate,
        List<TerminalRow> source,
        MessageWithHeaderReport report,
        ElScalesAndTerminalsDataProvider.DataRow row)
    {
        string message = Resources.OlapExpDone;
        bool doExport = true;
        if (!System.IO.Directory.Exists(Path.GetDirectoryName(row.ExportFile)))
        {
            message = string.Format(Resources.IncorrectDirectoryPath, row.ExportFile);
            doExport = false;
        }
        else if (!File.Exists(row.ExportFile))
        {
            if (System.IO.Directory.Exists(row.ExportFile) || string.IsNullOrWhiteSpace(Path.GetFileName(row.ExportFile.TrimEnd('\\'))))
                row.ExportFile = row.ExportFile.TrimEnd('\\') + @"\scanin" + _terminalTypes[row.ElModel.Trim()].FileExtension;
            File.Create(row.ExportFile).Close();
        }
        if(doExport)
        {
            TerminalHandler handler = _terminalTypes[row.ElModel.Trim()];
            // The wait cursor is shown while the handler prepares and serializes, and cleared once
            // the file is written.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            handler.Initialize();
            using (StreamWriter file = File.CreateText(row.ExportFile))
            {
                // Initialize runs before Serialize, which returns the whole file text for the
                // rows, price list, date and additional-quantity-unit flag; File.CreateText
                // overwrites the empty file created above.
                file.Write(handler.Serialize(source, row.PriceList, expDate, Convert.ToBoolean(row.ExportForAdditionalQntUnit)));
            }
            System.Windows.Input.Mouse.OverrideCursor = null;

            ElScaleOrTerminal terminalRow = (ElScaleOrTerminal)Settings.DirectoryService.Load(DirectoryTypeSE.ElScaleOrTerminal.Value, row.Code, false);
            terminalRow.ExportDate = DateTime.Now;
            Settings.DirectoryService.Store(terminalRow, new DirStoreRequest(), false);
        }
        report.AddError(TradeResources.ExportForTerminal, message);
    }

    public static void ExportGoodsForMassak(DateTime expDate,
        IReadOnlyList<MaterialCacheRow> goods,
        ElScalesAndTerminalsDataProvider.DataRow row)
    {
        // Every direct exporter below follows this pattern: construct the model's progress object
        // from the date, goods and row, then show its ResultRows in a result view titled with the
        // row's name and model.
        MassaKDirectExporterProgress massakDirectExporterProgress = new(expDate, goods, row);

        new ElScaleGoodsExportResultDataView(row.Name, row.ElModel)
        {
            ParamRows = massakDirectExporterProgress.ResultRows
        }.Show();
    }

    public static void ExportForCAS(DateTime expDate,
        IReadOnlyList<MaterialCacheRow> goods,
        ElScalesAndTerminalsDataProvider.DataRow row)
    {
        CasDirectExporterProgress casDirectExporterProgress = new(expDate, goods, row);

        new ElScaleGoodsExportResultDataView(row.Name, row.ElModel)
        {
            ParamRows = casDirectExporterProgress.ResultRows
        }.Show();
    }

    public static void ExportForDigi(DateTime expDate,
        IReadOnlyList<MaterialCacheRow> goods, ElScalesAndTerminalsDataProvider.DataRow row)
    {
        DigiDirectExporterProgress digiDirectExporterProgress = new(expDate, goods, row);
        new ElScaleGoodsExportResultDataView(row.Name, row.ElModel)
        {
            ParamRows = digiDirectExporterProgress.ResultRows
        }.Show();
    }

    public static void ExportForTMA(DateTime expDate,
            IReadOnlyList<MaterialCacheRow> goods,
            ElScalesAndTerminalsDataProvider.DataRow row)
    {
        TMADirectExporterProgress tmaDirectExporterProgress = new(expDate, goods, row);

        new ElScaleGoodsExportResultDataView(row.Name, row.ElModel)
        {
            ParamRows = tmaDirectExporterProgress.ResultRows
        }.Show();
    }

    public static void ExportForMertech(DateTime expDate,
        IReadOnlyList<MaterialCacheRow> goods,
        ElScalesAndTerminalsDataProvider.DataRow row)
    {
        MertechDirectExporterProgress mertechDirectExporterProgress = new(expDate, goods, row);

        new ElScaleGoodsExportResultDataView(row.Name, row.ElModel)
        {
            ParamRows = mertechDirectExporterProgress.ResultRows
        }.Show();
    }

    /// <summary>
    /// Reads goods back from the scale of the focused row and shows them; the importer is chosen by
    /// comparing ElModel with the direct scale types, and an unmatched model does nothing.
    /// </summary>
    public static void DirectImportFromElScale()
    {
        ElScalesAndTerminalsDataProvider.DataRow row = (ElScalesAndTerminalsDataProvider.DataRow)
                                                       Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
        if (row.ElModel == ElScaleTypesSE.MassaK.Value)
        {
            MassaKDirectImporterProgress massakImporterProgress = new(row.ExportFile, row.Name);
            new ElScaleGoodsShowDataView(row.Name, row.ElModel)
            {
                ParamRows = massakImporterProgress.ResultRows
            }.Show();
        }
        // This is a new if rather than else-if, so after the MassaK branch the comparison chain
        // below is still evaluated.
        if (row.ElModel == ElScaleTypesSE.CasDirect.Value)
        {
            CasDirectImporterProgress casDirectImporterProgress = new(row);
            new ElScaleGoodsShowDataView(row.Name, row.ElModel)
            {
                ParamRows = casDirectImporterProgress.ResultRows
            }.Show();
        }
        else if (row.ElModel == ElScaleTypesSE.DigiDirect.Value)
        {
            DigiDirectImporterProgress digiDirectImporterProgress = new(row.ExportFile);
            new ElScaleGoodsShowDataView(row.Name, row.ElModel)
            {
                ParamRows = digiDirectImporterProgress.ResultRows
            }.Show();
        }
        else if (row.ElModel == ElScaleTypesSE.TMADirect.Value)
        {
            TMADirectImporterProgress tmaDirectImporterProgress = new(row);
            new ElScaleGoodsShowDataView(row.Name, row.ElModel)
            {
                ParamRows = tmaDirectImporterProgress.ResultRows
            }.Show();
        }
        else if (row.ElModel == ElScaleTypesSE.MertechDirect.Value)
        {
            MertechDirectImporterProgress mertechDirectImporterProgress = new(row);
            new ElScaleGoodsShowDataView(row.Name, row.ElModel)
            {
                ParamRows = mertechDirectImporterProgress.ResultRows
            }.Show();
        }
    }

    /// <summary>
    /// Clears all goods from the focused row's scale; each model signals failure by throwing
    /// ASException and success with an information box.
    /// </summary>
    public static void EraseItemsFromScale()
    {
        ElScalesAndTerminalsDataProvider.DataRow row = (ElScalesAndTerminalsDataProvider.DataRow)
                                                       Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();

        System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
        if (row.ElModel == ElScaleTypesSE.MassaK.Value)
        {
            MassaKDriverDevices massak;
            // Any failure of the driver constructor is reported as missing MassaK device settings,
            // whatever the original exception.
            try
            {
                massak = new MassaKDriverDevices();
            }
            catch
            {
                throw new ASException(TradeResources.MassakDeviceSettingsAreMissing);
            }
            int massakResult = massak.GetDevice(row.ExportFile, row.Name); // the row's scale, as export and import choose it
            // Both driver calls return 0 on success; DeleteGoods runs only after GetDevice
            // succeeded, and the first nonzero code is decoded into the exception message.
            if (massakResult == 0) massakResult = massak.DeleteGoods();
            if (massakResult != 0)
            {
                throw new ASException(DecodeMassakErrorCode(massakResult));
            }
            else
            {
                MessageBox.Show(Resources.OperationSucceeded,
                    "",
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
            }
        }
        else if (row.ElModel == ElScaleTypesSE.CasDirect.Value)
        {
            // The Cas, Digi, TM_A and Mertech branches share one shape: a failed CheckConnection
            // and a false EraseData both raise the connection error.
            Cas cas = new(row.ExportFile);
            if (!cas.CheckConnection())
            {
                throw new ASException(TradeResources.ConnectingToElScaleError);
            }
            if (cas.EraseData())
            {
                MessageBox.Show(Resources.OperationSucceeded,
                    "",
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
            }
            else
            {
                throw new ASException(TradeResources.ConnectingToElScaleError);
            }
        }
        else if (row.ElModel == ElScaleTypesSE.DigiDirect.Value)
        {
            Digi digi = new(row.ExportFile);
            if (!digi.CheckConnection())
            {
                throw new ASException(TradeResources.ConnectingToElScaleError);
            }
            if (digi.EraseData())
            {
                MessageBox.Show(Resources.OperationSucceeded,
                    "",
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
            }
            else
            {
                throw new ASException(TradeResources.ConnectingToElScaleError);
            }
        }
        else if (row.ElModel == ElScaleTypesSE.TMADirect.Value)
        {
            TM_A tma = new(row.ExportFile);
            if (!tma.CheckConnection())
            {
                throw new ASException(TradeResources.ConnectingToElScaleError);
            }
            if (tma.EraseData())
            {
                MessageBox.Show(Resources.OperationSucceeded,
                    "",
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
            }
            else
            {
                throw new ASException(TradeResources.ConnectingToElScaleError);
            }
        }
        else if (row.ElModel == ElScaleTypesSE.MertechDirect.Value)
        {
            // Mertech also takes the row's password and delete-all-before-exporting flag.
            Mertech mertech = new(row.ExportFile, row.Password, row.DeleteAllItemsBeforeExporting);
            if (!mertech.CheckConnection())
            {
                throw new ASException(TradeResources.ConnectingToElScaleError);
            }
            if (mertech.EraseData())
            {
                MessageBox.Show(Resources.OperationSucceeded,
                    "",
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
            }
            else
            {
                throw new ASException(TradeResources.ConnectingToElScaleError);
            }
        }

        System.Windows.Input.Mouse.OverrideCursor = null;
    }

    /// <summary>
    /// Maps a MassaK driver return code to a message, e.g. -4 gives ConnectionError. 0 yields a
    /// fixed English success text, -9 and -1001 share the unsupported-code message, and any
    /// unlisted code returns "Unknown error".
    /// </summary>
    public static string DecodeMassakErrorCode(int resultCode)
    {
        string result = resultCode switch
        {
            0 => "Operation is successful",
            -1 => TradeResources.DriverIsBusy,
            -2 => TradeResources.FileNotFound,
            -3 => TradeResources.TerminalNotFound,
            -4 => TradeResources.ConnectionError,
            -5 => TradeResources.DataTransmittingError,
            -6 => TradeResources.DataReceivingError,
            -7 => TradeResources.DataAnalyzingError,
            -8 => TradeResources.SettingModeError,
            -9 => TradeResources.ThisErrorCodeIsNotSupportedByThisDriverVersion,
            -10 => TradeResources.NoMoreSpaceInDriversBuffer,
            -11 => TradeResources.NoMoreMemoryInTheTerminalForLoadingThisAmountOfData,
            -12 => TradeResources.NoMoreItemsInList,
            -13 => TradeResources.NoMoreRegistrationsOnUSBFlash,
            -14 => TradeResources.DataCompressionIsInProgress,
            -15 => TradeResources.DataCompressionHasBeenCompleted,
            -1000 => TradeResources.WrongPropertysValue,
            -1001 => TradeResources.ThisErrorCodeIsNotSupportedByThisDriverVersion,
            _ => "Unknown error",
        };
        return result;
    }
}
