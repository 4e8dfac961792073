/*
 * Dialog that exports a list of terminal rows to a file for a chosen terminal type. The user sets
 * a date, a price list, the terminal type and, when allowed, whether to use the alternative unit.
 * On validation the terminal type code picks a handler from the helper's TerminalTypes dictionary,
 * and a save dialog asks for a file name with that handler's extension and filter. The handler
 * then serializes the rows with the chosen price list and date into the file, followed by a
 * completion message. Exceptions during validation or export go to the common error handler.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Devices.Terminal;
using QuataVik.SME.Trade.UI.Helpers;

namespace QuataVik.SME.Trade.UI.OtherWindows;

public class TerminalExportWindow : DialogWindow
{
    private DateEditControl _date;
    private DropDownControl _priceType;
    private DropDownControl _terminalType;
    private CheckEditExt _forAltUnit;

    private readonly List<TerminalRow> _source;
    private TerminalHandler _handler;
    private string _fileName;
    /// <summary>
    /// The alternative-unit checkbox is created only when this is true, and Export reads the
    /// checkbox only in that case.
    /// </summary>
    private readonly bool _allowChangeUnit;

    public TerminalExportWindow(List<TerminalRow> source, bool allowChangeUnit = false)
        : base(null)
    {
        Caption = Common.Resources.ExportForTerminal;
        Name = "ExportForTerminal";
        WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
        _source = source;
        _allowChangeUnit = allowChangeUnit;
        InnerInitialize();
    }

    private void InnerInitialize()
    {
        _date = AddDateControl(
            "_date",
            SME.Common.Resources.DateWord,
            false,
            true,
            false,
            string.Empty,
            false
        );
        _priceType = AddDropDownControl(
            "_priceType",
            SME.Common.Resources.PriceList,
            new PriceTypes(string.Empty),
            true,
            false,
            false,
            true,
            -1,
            false,
            string.Empty
        );
        // The terminal type list offers only the keys of the same TerminalTypes dictionary that
        // validation uses to find a handler.
        _terminalType = AddDropDownControl(
            "_terminalType",
            Common.Resources.TerminalType,
            new SmartEnum(
                typeof(TerminalTypesSE),
                ElScaleAndTerminalHelper.TerminalTypes.Keys.ToList(),
                false,
                '0',
                false,
                ValueMember.Code,
                CaptionMember.Caption
            ),
            true,
            false,
            false,
            true,
            -1,
            false,
            string.Empty
        );
        if (_allowChangeUnit)
        {
            _forAltUnit = AddBooleanControl(
                "_forAltUnit",
                Common.Resources.ExportForAltUnit,
                false,
                string.Empty,
                false,
                string.Empty
            );
        }
        AssignDefaultValues();
    }

    private void AssignDefaultValues()
    {
        // Defaults are the hosting environment's current date, the default sale price list and the
        // Honeywell terminal type.
        _date.EditValue = Settings.HostingEnvironment.CurrentDate;
        _priceType.Code = Settings.ParametersService.DefaultSalePrice();
        _terminalType.Code = Convert.ToString(TerminalTypesSE.Honeywell.Value);
    }

    protected override void DialogValidation(DialogWindowValidationArgs args)
    {
        try
        {
            base.DialogValidation(args);
            // An unknown code leaves _handler as it was (null on the first try), and with no
            // handler nothing is exported.
            if (ElScaleAndTerminalHelper.TerminalTypes.TryGetValue(_terminalType.Code, out var terminalHandler))
            {
                _handler = terminalHandler;
            }
            if (_handler != null)
            {
                _fileName = Settings.CommonCoreHelper.GetFileNameFromExportDialog(_handler.FileExtension, _handler.FilesFilter, "scanin");
                // An empty or whitespace file name skips the export without any message.
                if (!string.IsNullOrWhiteSpace(_fileName))
                {
                    Export();
                }
            }
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex);
        }
    }

    private void Export()
    {
        Mouse.OverrideCursor = Cursors.Wait;
        _handler.Initialize();
        // File.CreateText creates the file or overwrites an existing one.
        StreamWriter streamWriter = File.CreateText(_fileName);
        // The alternative-unit flag is true only when unit change is allowed and the checkbox is
        // checked; the && keeps the unset checkbox from being read.
        streamWriter.Write(_handler.Serialize(_source, _priceType.Code, _date.EditValue.ToDateTime().Value, _allowChangeUnit && Convert.ToBoolean(_forAltUnit.IsChecked)));
        streamWriter.Flush();
        streamWriter.Close();
        Mouse.OverrideCursor = null;
        Core.UI.MessageBox.Show(
            SME.Common.Resources.OlapExpDone,
            Common.Resources.ExportForTerminal,
            MessageBoxButton.OK,
            MessageBoxImage.Asterisk
        );
    }
}
