/*
 * Writes opened documents and directory entries to the hosting environment's history. Each method
 * builds a HistoryItem in the Document category with a type code, an id, a caption carrying the
 * current local time, and an icon. It copies the caption into Details and passes the item to
 * WriteInHistory.
 */
namespace QuataVik.SME.Core.UI.Helpers
{
    using QuataVik.SME.Common.Extensions;
    using QuataVik.SME.Common.Models.Directories;
    using QuataVik.SME.Common.SmartEnums;
    using QuataVik.SME.Core.UI.StandartWindow;
    using System;

    public class HistoryHelpers
    {

        /// <summary>
        /// The Id is the document's ISN. The caption joins the document type's caption, the number
        /// and the date, then appends the current time in brackets.
        /// </summary>
        public static void WriteDocumentItemInHistory(Common.Models.Documents.Document doc)
        {
            var w = new HistoryItem(HistoryItem.ItemCategory.Document)
            {
                Type = 101,
                Id = doc.ISN.ToString(),
                Description = string.Format(Common.Resources.DocDescrWithDate, SmartEnumHelper.GetSmartEnumRowCaption(typeof(DocumentTypeSE), doc.POType.ToString()),
                    doc.DocNum, doc.DocDate.FormatDDMMYYYY()) + " [" + DateTime.Now.ToString() + "]",
            };
            w.Details = w.Description;
            w.Icon = "doc_16.svg";
            Settings.HostingEnvironment.WriteInHistory(w);
        }

        /// <summary>
        /// The Id pads POType to two characters and appends the code, so POType 5 with code "A1"
        /// gives " 5A1".
        /// </summary>
        public static void WriteDirectoryItemInHistory(Directory directory)
        {
            var w = new HistoryItem(HistoryItem.ItemCategory.Document)
            {
                Type = 102,
                Id = directory.POType.ToString().PadLeft(2) + directory.Code
            };
            var DirectoryTypeName = SmartEnumHelper.GetPartialSmartEnumCaption(typeof(DirectoryTypeSE), directory.POType.ToString());
            w.Description = string.Format(Common.Resources.DirectoryHistoryItemCaption,
                DirectoryTypeName, directory.Code, directory.Name, DateTime.Now);
            w.Details = w.Description;
            w.Icon = "table_16.svg";
            Settings.HostingEnvironment.WriteInHistory(w);
        }
    }
}
