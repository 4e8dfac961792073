/*
 * Imports data collected by terminals from a file and passes each valid line to an action supplied
 * by the caller. TerminalImporter registers a handler for a terminal type only when that handler
 * supports deserialization. It asks the user to pick one when more than one is registered, then
 * reads the chosen file through it. Lines that fail validation are recorded by line number and the
 * import goes on, and ShowReport later lists them, so ShowReport shows nothing until
 * ImportFromFile has processed a file.
 */
using QuataVik.SME.Common.Models;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DataView;
using QuataVik.SME.Trade.UI.Devices.Terminal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using CaptionMember = QuataVik.SME.Common.Models.SmartEnums.CaptionMember;
using ValueMember = QuataVik.SME.Common.Models.SmartEnums.ValueMember;
using CacheIds = QuataVik.SME.Trade.Common.SmartEnums.CacheIdSE;
namespace QuataVik.SME.Trade.UI.Helpers
{
    public static class TerminalHelper
	{
		public class TerminalImporter
		{
            private readonly Window _owner;
			/// <summary>
			/// Keys are the terminal type values converted to strings; the selection list offers
			/// these same strings as codes.
			/// </summary>
			private readonly Dictionary<string, TerminalHandler> _handlers;
			private TerminalHandler _handler;
			/// <summary>
			/// Validation failures from the latest import, keyed by line number; null until a file
			/// has been chosen.
			/// </summary>
			private Dictionary<int, string> _reportRows;
            
			/// <summary>
			/// Two handlers are tried, and each is added only when its DeserializationImplemented
			/// flag is true, so the dictionary can end up with zero, one or two entries.
			/// </summary>
			public TerminalImporter(Window owner)
            {
                _owner = owner;
                _handlers = new Dictionary<string, TerminalHandler>();
                TerminalHandler handler = new HoneywellHandler();
                if (handler.DeserializationImplemented)
                {
                    _handlers.Add(System.Convert.ToString(TerminalTypesSE.Honeywell.Value), handler);
				}
				
                handler = new CipherLabHandler();
                if (handler.DeserializationImplemented)
                {
                    _handlers.Add(System.Convert.ToString(TerminalTypesSE.CipherLab.Value), handler);
                }

			}

            public bool ImportFromFile(Action<decimal, MaterialCacheRow, MaterialCacheRow.BarCodeRow> action, bool allowZeroQuantity = false)
			{
				try
				{
					string key = string.Empty;
					// With two or more handlers, the user picks one from a modal list built over
					// the handler keys, and cancelling returns false. With no handlers the method
					// also returns false.
					if (_handlers.Count > 1)
					{
						var smartEnum = new SmartEnum(
							typeof(VatTypesSE), _handlers.Keys.ToList(), false, '0', false, ValueMember.Code, CaptionMember.Caption);
						var browser =
							new ModalBrowser(
							(IDropDownView)smartEnum, false, true) { WindowStartupLocation = WindowStartupLocation.CenterOwner, Owner = _owner };
						if (browser.Show())
						{
							// The Code of the selected row is the dictionary key of the chosen
							// handler.
							key = smartEnum.Data[browser.SelectedRowIndex].Code;
						}
						else
						{
							return false;
						}
					}
					else if (_handlers.Count == 1)
					{
						key = _handlers.First().Key;
					}
					else
					{
						return false;
					}

                    if (_handlers.ContainsKey(key))
					{
                        _handler = _handlers[key];
                    }

                    if (_handler != null)
					{
						_handler.Initialize();
                        string fileName = Settings.CommonCoreHelper.GetFileNameFromImportDialog(_handler.FileExtension, _handler.FilesFilter);
                        if (!string.IsNullOrWhiteSpace(fileName))
						{
							// A new dictionary is made for each chosen file, so the report covers
							// only the latest import. If no file name comes back, the previous
							// report is kept.
							_reportRows = new Dictionary<int, string>();
							var rows = _handler.Deserialize(fileName);
                            foreach (var row in rows)
                            {
                                try
                                {
                                    _handler.Validate(allowZeroQuantity, row, out MaterialCacheRow material, out MaterialCacheRow.BarCodeRow barCode);
                                    // The action runs only for lines that Validate accepts, and it
                                    // receives the line's quantity with the matched material and
                                    // barcode.
                                    action(row.Quantity!.Value, material, barCode);
                                }
                                catch (TerminalHandlerException ex)
                                {
                                    // The failing line is recorded under its line number, and the
                                    // loop moves on to the next line.
                                    _reportRows.Add(ex.LineNumber, ex.Message);
                                }
                                catch
                                {
                                    // Any other exception goes to the outer catch, which passes it
                                    // to Settings.ErrorHandler and skips the remaining lines.
                                    throw;
                                }
                            }

						}
					}
				}
				catch (Exception ex)
				{
					Settings.ErrorHandler(ex);
				}
				// Returns true after a handler was settled on, even when no file was picked or an
				// error was handled.
				return true;
			}

			public void ShowReport()
			{
				// The viewer opens only when the latest import recorded at least one failed line.
				if (_reportRows != null && _reportRows.Count > 0)
				{
					new ImportFromFileReportViewer(_reportRows).Show();
				}
            }
		}
	}
}
