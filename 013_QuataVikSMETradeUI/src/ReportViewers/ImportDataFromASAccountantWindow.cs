/*
 * Imports goods from an XML exchange file picked by the user and collects the results for the
 * report viewer. The file is read with the system default encoding. Only "Material" children of a
 * root "Exchange" element are sent, one at a time, through the API client's exchange import. Every
 * material adds a result row and raises either the success count or the error count. Those counts
 * follow the file name in repHeadersFooters, and the goods directory caches are refreshed after a
 * file is processed.
 */
using System.IO;
using System.Xml.Linq;
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Exchange;
using QuataVik.SME.Core.UI;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.ASReport;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DataViewModels;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using Resources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.ReportViewers;

public class ImportDataFromASAccountantWindow
{
    /// <summary>
    /// This client is shared by the static methods. It is created once per import before any
    /// material is sent, so XMLImportGoodOrService depends on ImportDataFromASAccountant having set
    /// it first.
    /// </summary>
    private static ApiClient _apiClient;

    public static bool ImportDataFromASAccountant(out List<string> repHeadersFooters,
        out List<ImportDataFromASAccountantReportResult> repRows)
    {
        repHeadersFooters = [];
        repRows = [];
        var successCount = 0;
        var errorCount = 0;
        string fileName;

        try
        {
            // The file name is added even when it is blank, before the check below returns false,
            // which the caller reads as a cancelled import.
            fileName = CommonCoreHelper.GetFileNameFromImportDialog(".xml", "XML Files (.xml)|*.xml");
            repHeadersFooters.Add(fileName);

            if (!string.IsNullOrWhiteSpace(fileName))
            {
                using (var sr = new StreamReader(fileName, System.Text.Encoding.Default))
                {
                    var doc = XDocument.Load(sr);
                    _apiClient = TradeSettings.CreateApiClient();
                    // Both counts are appended after each matching "Exchange" element, so they sit
                    // at indexes 1 and 2 when there is exactly one such element.
                    foreach (var el in doc.Elements())
                        if (el.Name.LocalName == "Exchange")
                        {
                            foreach (var item in el.Elements())
                                switch (item.Name.LocalName)
                                {
                                    case "Material":
                                        XMLImportGoodOrService(true, item, repRows, ref successCount, ref errorCount);
                                        break;
                                }

                            repHeadersFooters.Add(errorCount.ToString());
                            repHeadersFooters.Add(successCount.ToString());
                        }
                }

                TradeSettings.DirectoryService.RefreshDirectoryUICaches(DirectoryTypeSE.Goods.Value);
            }
            else
            {
                return false;
            }
        }
        catch (Exception e)
        {
            throw new ASException(e.Message);
        }

        return true;
    }

    /// <summary>
    /// When isGood is false, nothing is sent and nothing is recorded.
    /// </summary>
    private static void XMLImportGoodOrService(bool isGood, XElement item,
        List<ImportDataFromASAccountantReportResult> repRows, ref int successCount, ref int errorCount)
    {
        if (isGood)
        {
            var code = "";
            try
            {
                // The code is read before the import so that the catch block can report it.
                // Without a Code child it is null.
                code = item.Elements().FirstOrDefault(e => e.Name.LocalName == "Code")?.Value.Trim();
                // Each material is sent as its own XML text under its element name, using
                // ImportMode.PreserveState.
                var response =
                    _apiClient.Exchange.Import(new ExchangeRequest(item.Name.LocalName, item.ToString(),
                        ImportMode.PreserveState));
                if (response.Success)
                {
                    repRows.Add(new ImportDataFromASAccountantReportResult
                    {
                        Imported = Resources.Yes,
                        Type = TradeResources.MaterialValue,
                        DocNumOrCode = code,
                        Reason = ""
                    });
                    successCount++;
                }
                else
                {
                    repRows.Add(new ImportDataFromASAccountantReportResult
                    {
                        Imported = Resources.No,
                        Type = TradeResources.MaterialValue,
                        DocNumOrCode = code,
                        Reason = response.Message
                    });
                    errorCount++;
                }
            }
            catch (Exception error)
            {
                repRows.Add(new ImportDataFromASAccountantReportResult
                {
                    Imported = Resources.No,
                    Type = TradeResources.MaterialValue,
                    DocNumOrCode = code,
                    Reason = error.Message
                });
                errorCount++;
            }
        }
    }
}
