using System;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;
using System.Reflection;
using System.Windows.Forms;
using QuataVik.SME.Core.AddIn;

namespace QuataVik.SME.Trade.AddIn
{

  //===========================================================================	
  [ComVisible(true)]
  public class AddInRibbon : IRibbonExtensibility
  {
    /// <summary>
    /// Stored when Office calls Ribbon_Load.
    /// </summary>
    IRibbonUI _ribbon;

    public AddInRibbon()
    {
    }

    #region IRibbonExtensibility Members

    /// <summary>
    /// Office calls this for the ribbon XML. A Lang() result of "A" selects the HY resource and
    /// anything else selects the default one, through a case-insensitive name lookup that returns
    /// null when no resource matches.
    /// </summary>
    public string GetCustomUI(string ribbonID)
    {
      if (TradeSettings.Connector.Lang() == "A")
        return GetResourceText("QuataVik.SME.Trade.AddIn.AddinRibbonHY.xml");
      return GetResourceText("QuataVik.SME.Trade.AddIn.AddinRibbon.xml");
    }

    #endregion

    //----------------------------------------------------------------------------
    public void Ribbon_Load(IRibbonUI ribbonUI)
    {
      _ribbon = ribbonUI;
    }

    //----------------------------------------------------------------------------
    public void Connect_Click(IRibbonControl ribbonControl)
    {
      TradeSettings.Connector.Connect();
    }

    /// <summary>
    /// Recalculate the report formulae
    /// </summary>
    /// <param name="ribbonControl"></param>
    public void CalculateReport_Click(IRibbonControl ribbonControl)
    {
      // The parameter dialog gets the active workbook's sheet count, and a false result cancels.
      // With no workbook open, the dialog is skipped and DoCalculate runs directly.
      if (TradeSettings.ExcelApplication.Workbooks.Count > 0)
        if (!TradeSettings.Connector.ShowCalculateParams(TradeSettings.ExcelApplication.ActiveWorkbook.Worksheets.Count))
          return;
      
      // The status bar shows the database and user name, and nothing here resets it afterwards.
      TradeSettings.ExcelApplication.StatusBar = Settings.Database + " " + Settings.UserName;
      DoCalculate();
    }
    /// <summary>
    /// Close the connection
    /// </summary>
    /// <param name="ribbonControl"></param>
    public void Close_Click(IRibbonControl ribbonControl)
    {
      TradeSettings.Connector.CloseConnection();
    }

    //----------------------------------------------------------------------------
    public void EncodeFormulas_Click(IRibbonControl ribbonControl)
    {
      // Without a connection the click does nothing and shows no message.
      if (!TradeSettings.Connector.IsConnected())
        return;
      DoEnCodeDecode(true);
    }

    //----------------------------------------------------------------------------
    public void DecodeFormulas_Click(IRibbonControl ribbonControl)
    {
      if (!TradeSettings.Connector.IsConnected())
        return;
      DoEnCodeDecode(false);
    }

    //----------------------------------------------------------------------------
    public void DoEnCodeDecode(bool parModeEncode)
    {
      int worksheetNo;
      object startAddress;

      // Holds one "Sh n address" entry for each cell whose rewrite threw. A second failure at the
      // same address ends the search on that sheet.
      var invalidWorksheets = new System.Collections.ObjectModel.ObservableCollection<string>();
      string title = (parModeEncode) ? Resources.EncodeTitle : Resources.DecodeTitle;
      Microsoft.Office.Interop.Excel.Workbook activeWorkbook = TradeSettings.ExcelApplication.ActiveWorkbook;

      if (TradeSettings.ExcelApplication.Workbooks.Count == 0)
        return;

      if (activeWorkbook == null)
        return;
      if (activeWorkbook.ActiveSheet == null)
        return;
      if (TradeSettings.ExcelApplication.ActiveWorkbook.IsAddin)
        return;

      if (parModeEncode)
      {
        if ((MessageBox.Show(Resources.EncodeFormulas, title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question)) == DialogResult.Cancel)
          return;
      }
      else
      {
        if ((MessageBox.Show(Resources.DecodeFormulas, title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question)) == DialogResult.Cancel)
          return;
      }
      // Uses the same CalcMode value that DoCalculate sets once a calculation is done.
      TradeSettings.Connector.CalcMode = 0;
      TradeSettings.ExcelApplication.DisplayAlerts = true;
      // Excel worksheet indexes start at 1. Each sheet is activated before its UsedRange is
      // searched.
      for (worksheetNo = 1; worksheetNo <= activeWorkbook.Worksheets.Count; worksheetNo++)
      {
        activeWorkbook.Worksheets[worksheetNo].Activate();
        var activeRange = activeWorkbook.Worksheets[worksheetNo].UsedRange;
        dynamic found;

        // Encoding searches formulas for "=". Decoding searches values for the prefixed text,
        // because encoded cells hold text rather than formulas.
        if(parModeEncode)
          found = activeRange.Find("=", LookIn: Microsoft.Office.Interop.Excel.XlFindLookIn.xlFormulas);
        else
          found = activeRange.Find("\u0007=", LookIn: Microsoft.Office.Interop.Excel.XlFindLookIn.xlValues);
        
        if (found != null)
        {
          // Find/FindNext wrap around the range, so the first hit's address marks where the loop
          // must stop.
          startAddress = found.Address;
          bool toProtect = true;

          while (toProtect)
          {
            try
            {
              if (!(activeWorkbook.Worksheets[worksheetNo].ProtectContents && found.Locked))
              {
                if (parModeEncode)
                  found.Formula = found.Formula.ToString().Replace("=", "\u0007=");
                else
                {
                  TradeSettings.Connector.CalcMode = 0;
                  found.Formula = found.Formula.ToString().Replace("\u0007=", "=");
                }
              }
            }
            catch (Exception)
            {
              // Dollar signs are removed, so "$B$5" on sheet 2 is stored as "Sh 2 B5".
              string invalidAddress = "Sh " + worksheetNo.ToString() + " " + (found.address).ToString().Replace("$", "");
              if (invalidWorksheets.Contains(invalidAddress))
                toProtect = false;
              else
                invalidWorksheets.Add(invalidAddress);
            }
            if (toProtect)
            {
              // The loop ends when FindNext returns null or comes back to the first address.
              found = activeRange.FindNext(found);
              if (found == null)
                toProtect = false;
              else
              {
                if (found.address.ToString() == startAddress.ToString())
                  toProtect = false;
              }
            }
          }
        }
      }
      // Any failure, in either mode, shows the single DecodingError message.
      if (invalidWorksheets.Count > 0)
      {
        MessageBox.Show(Resources.DecodingError,title);
      }
      else
      {
        if (parModeEncode)
          MessageBox.Show(Resources.EncodingOK, title);
        else
          MessageBox.Show(Resources.DecodingOK, title);
      }
    }
    //----------------------------------------------------------------------------
    public void PasteValues_Click(IRibbonControl ribbonControl)
    {
      if (!TradeSettings.Connector.IsConnected())
        return;
       var activeWorkbook = TradeSettings.ExcelApplication.ActiveWorkbook;

      if (TradeSettings.ExcelApplication.Workbooks.Count == 0)
        return;
      if (activeWorkbook == null)
        return;

      if(TradeSettings.ExcelApplication.ActiveWorkbook.IsAddin)
        return;
      
      if ((MessageBox.Show(Resources.PasteValues, "Paste values", MessageBoxButtons.YesNo, MessageBoxIcon.Question)) == DialogResult.No)
        return;
      
      // A null result is treated as "no Excel links".
      if (activeWorkbook.LinkSources(Microsoft.Office.Interop.Excel.XlLinkType.xlLinkTypeExcelLinks) == null)
        return;
      
      if (activeWorkbook.LinkSources(Microsoft.Office.Interop.Excel.XlLinkType.xlLinkTypeExcelLinks) is Array)
      {
        var items = ((Array)activeWorkbook.LinkSources(Microsoft.Office.Interop.Excel.XlLinkType.xlLinkTypeExcelLinks));
        // Indexes run from 1 to Length, matching the 1-based array that Excel returns.
        for (int i = 1; i <= items.Length; i++)
        {
          var item = items.GetValue(i)?.ToString();
          if(!string.IsNullOrEmpty(item))
          {
            // Only the first matching link is broken, and the method returns straight after.
            // BreakLink turns formulas that refer to that source into their values.
            if(item.IndexOf("ASTRADECLOUDADDIN.XLA", StringComparison.OrdinalIgnoreCase) >= 0)
            {
              activeWorkbook.BreakLink(item, Microsoft.Office.Interop.Excel.XlLinkType.xlLinkTypeExcelLinks);
              return ;
            }
          }
        }
      }
    }
    //----------------------------------------------------------------------------
    private void DoCalculate()
    {
      // re-calculate formulae calcAll = false : active sheet only
      // re-calculate formulae calcAll = true  : all active workbook's worksheets

      try
      {
        // Calculation needs a live connection. Without one the user is told and nothing changes.
        if (!TradeSettings.IsConnected())
        {
          MessageBox.Show(Resources.DatabaseNotConnected);
          return;
        }

        // Clears the connector's formula engine, when one exists, before any cell is calculated.
        if(TradeSettings.Connector.FormulaEngine != null)
        {
          TradeSettings.Connector.FormulaEngine.Clear();
        }

         TradeSettings.ExcelApplication.ScreenUpdating = true;
        // Manual mode with CalcMode 1 lasts only while the ranges are calculated. Both are
        // restored on the success path below.
        TradeSettings.ExcelApplication.Calculation = Microsoft.Office.Interop.Excel.XlCalculation.xlCalculationManual;
        TradeSettings.Connector.CalcMode = 1;
        // Each worksheet is activated before its used range is calculated.
        if (TradeSettings.CalcAll)
        {
          for (int i = 1; i <= TradeSettings.ExcelApplication.ActiveWorkbook.Worksheets.Count; i++)
          {
            TradeSettings.ExcelApplication.ActiveWorkbook.Worksheets[i].Activate();
            SafeCalcRange(TradeSettings.ExcelApplication.ActiveWorkbook.Worksheets[i].UsedRange);
          }
        }
        else
          SafeCalcRange(TradeSettings.ExcelApplication.ActiveWorkbook.ActiveSheet.UsedRange);
        TradeSettings.Connector.CalcMode = 0;
        TradeSettings.ExcelApplication.Calculation = Microsoft.Office.Interop.Excel.XlCalculation.xlCalculationAutomatic;
        TradeSettings.Connector.EndSession();
      }
      catch (Exception e)
      {
        // An exception with a Number property equal to 18 is reported as an interruption. Every
        // other exception gets the generic error message.
        if (e.GetType().GetProperty("Number") != null && ((dynamic)e).Number == 18)
        {
          MessageBox.Show("Calculation interrupted!");
        }
        else
        {
          MessageBox.Show("Error calculating report!");
        }
        // On failure the connector's mode is reset and the session is ended, but the Excel
        // Calculation setting is not restored to automatic.
        TradeSettings.Connector.CalcMode = 0;
        TradeSettings.Connector.EndSession();

      }

    }

    //----------------------------------------------------------------------------
   private void SafeCalcRange(Microsoft.Office.Interop.Excel.Range rng)
    {
      // The cells are enumerated from the original range. Each cell inside an array formula adds
      // the whole array to rng, so array formulas are calculated in full, even past the used
      // range.
      foreach (dynamic cell in rng.Cells)
      {
        if (cell.HasArray)
          rng = TradeSettings.ExcelApplication.Union(rng, cell.CurrentArray);
      }
      rng.Calculate();
    }

    //----------------------------------------------------------------------------
    static string GetResourceText(string resourceName)
    {
      // Manifest resource names are compared case-insensitively, one by one. The first match is
      // read in full, and null is returned when none matches.
      var sourceAssembly = Assembly.GetExecutingAssembly();
      String[] resourceNames = sourceAssembly.GetManifestResourceNames();

      for (int i = 0; i <= resourceNames.Length - 1; i++)
      {
        if (String.Compare(resourceName, resourceNames[i], StringComparison.OrdinalIgnoreCase) == 0)
        {
          using (var resourceReader = new StreamReader(sourceAssembly.GetManifestResourceStream(resourceNames[i])))
          {
            if (resourceReader != null)
              return resourceReader.ReadToEnd();
          }
        }
      }
      return null;
    }
  }
}
