/*
 * Abstract base for the grids that list directory and document extensions. A subclass supplies
 * POTypeDef, which is copied into the data provider's parameters and passed to every extension
 * window it opens. Add and Edit build or change an extension model in DocumentExtensionsWindow and
 * store it through the extension service. Delete removes an extension after the user confirms.
 * Each action then updates the panel with the key formed from POTypeDef and POType. Export loads
 * the focused extension's XML, saves it to a file and opens that file.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using System.Xml;
using QuataVik.SME.Common;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Common.MetaData.Document;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.MetaData.DocumentExtension;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Client.Data;
using Microsoft.Extensions.DependencyInjection;

namespace QuataVik.SME.Core.UI.DataViews.MetaData;

public abstract class POExtensions : DataView<DocumentExtensionsDataProvider.DataRow, DocumentExtensionsDataProvider.Param>
{
  protected abstract POTypeSE POTypeDef { get; }
  /// <summary>
  /// Resolved from the service provider on every access; GetRequiredService throws if the service
  /// is not registered.
  /// </summary>
  private static IDocumentExtensionService DocumentExtensionService => Settings.ServiceProvider.GetRequiredService<IDocumentExtensionService>();

  public POExtensions()
  {
    DataProvider = new DocumentExtensionsDataProvider(Settings.CreateApiClient());
    FillColumnsFromDataProvider();
  }

  protected override void ApplyParametersToDataProvider()
  {
    // Runs before loading, so the provider's parameters always carry the subclass's type.
    ParametersProvider.POTypeDef = POTypeDef;
  }

  public override void BeforeLoadData(DataViewPanel? dvp)
  {
    base.BeforeLoadData(dvp);
    if (!(dvp!.IsSorted))
      dvp.Set_ColumnSortOrder("POType", DevExpress.Data.ColumnSortOrder.Ascending);
  }

  public override string HelpId => "Extensions";
  public override LoadIndication LoadingIndication => LoadIndication.Always;
  public override bool AllowDelete => AllowOperation;
  public override bool AllowAdd => AllowOperation;
  public override bool AllowEdit => AllowOperation;
  public override bool AllowExport => true;

  public override void Add()
  {
    // The new window starts from the subclass's type.
    var frmDocExtension = new DocumentExtensionsWindow(DialogWindowMode.NewMode, POTypeDef);
    if (frmDocExtension.ShowDialog()!.Value)
    {
      // Both key parts and the XML come from the window's definition, and the description comes
      // from its text box.
      var extModel = new DocumentExtensionModel()
      {
        POTypeDef = frmDocExtension.DocumentExtensionDefinition.POTypeDef,
        POType = frmDocExtension.DocumentExtensionDefinition.POType,
        Description = frmDocExtension.Description.Text,
        DocumentValidators = frmDocExtension.DocumentValidators,
        ExtensionXml = frmDocExtension.DocumentExtensionDefinition.ToXmlString()
      };
      DocumentExtensionService.Store(extModel);
      Settings.HostingEnvironment.CurrentViewPanel!.Update(new DocumentExtensionKey(extModel.POTypeDef, extModel.POType));
    }
  }
  public override void Edit()
  {
    // Returns without doing anything when no view panel is open.
    if (Settings.HostingEnvironment.CurrentViewPanel == null)
    {
      return;
    }
    var currentRow = (DocumentExtensionsDataProvider.DataRow?)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
    if (currentRow != null)
    {
      // The full stored model is loaded and handed to the window, so fields the window does not
      // change keep their stored values.
      var extDefinitionModel = DocumentExtensionService.Load(new Common.Models.Documents.DocumentExtensionRequest(currentRow.POTypeDef, currentRow.POType));
      var extWindow = new DocumentExtensionsWindow(DialogWindowMode.EditMode, POTypeDef, extDefinitionModel);
      if (extWindow.ShowDialog()!.Value)
      {
        extDefinitionModel.DocumentValidators = extWindow.DocumentValidators;
        // The description is read by control name through the window's indexer.
        extDefinitionModel.Description = (string?)extWindow["Description"];
        extDefinitionModel.ExtensionXml = extWindow.DocumentExtensionDefinition.ToXmlString();
        DocumentExtensionService.Store(extDefinitionModel);
        Settings.HostingEnvironment.CurrentViewPanel.Update(new DocumentExtensionKey(currentRow.POTypeDef, currentRow.POType));
      }
    }
  }

  public override void Delete()
  {
    // The confirmation defaults to No, and nothing happens unless Yes is chosen.
    if (MessageBox.Show(Resources.ConfExtDel, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No) == MessageBoxResult.Yes)
    {
      Mouse.OverrideCursor = Cursors.Wait;
      var currentRow = (DocumentExtensionsDataProvider.DataRow?)Settings.HostingEnvironment.CurrentViewPanel!.FocusedRow();
      if (currentRow != null)
      {
        DocumentExtensionService.Delete(currentRow.POTypeDef, currentRow.POType);
        Settings.HostingEnvironment.CurrentViewPanel.Update(new DocumentExtensionKey(currentRow.POTypeDef, currentRow.POType));
      }
      Mouse.OverrideCursor = null;
    }
  }

  /// <summary>
  /// The data exported is the focused row's extension, reloaded from the service, not the grid row
  /// itself.
  /// </summary>
  public override void ExportToXML(string fileName, DocumentExtensionsDataProvider.DataRow row)
  {
    var currentRow = (DocumentExtensionsDataProvider.DataRow?)Settings.HostingEnvironment.CurrentViewPanel!.FocusedRow();
    if (currentRow != null)
    {
      var extDefinition = DocumentExtensionService.Load(new Common.Models.Documents.DocumentExtensionRequest(currentRow.POTypeDef, currentRow.POType));
      var str = extDefinition.ExtensionXml;
      // An empty or whitespace XML string means no file is written and nothing is opened.
      if (!string.IsNullOrWhiteSpace(str))
      {
        var xmlDocument = new XmlDocument();
        // LoadXml throws on malformed XML, and the general error handling outside this method then
        // deals with it.
        xmlDocument.LoadXml(str!);
        Settings.CommonCoreHelper.SaveXMLToFile(xmlDocument, fileName);
        // UseShellExecute opens the saved file with the program the system associates with it.
        Process.Start(new ProcessStartInfo()
        {
          FileName = fileName,
          UseShellExecute = true
        });
      }
    }
  }
}
