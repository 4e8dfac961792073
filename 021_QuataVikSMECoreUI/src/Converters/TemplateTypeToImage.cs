/*
 * Chooses the SVG icon for a print template's file format. The bound value is turned to text and
 * matched with PrintTemplateFileFormatSE.FromValue. The Excel formats share one icon, the Word
 * formats share another, and REPX and XML each have their own.
 */
using System.Globalization;
using System.Windows.Data;
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Core.UI.Converters;

public class TemplateTypeToImage : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is not null)
        {
            PrintTemplateFileFormatSE printTemplateFileFormatSE = PrintTemplateFileFormatSE.FromValue(value.ToString() ?? string.Empty);

            // XLS, XLSM and XLSX all map to the same Excel icon, and DOC, DOCM and DOCX below all
            // map to the Word icon.
            if (printTemplateFileFormatSE == PrintTemplateFileFormatSE.XLS ||
                printTemplateFileFormatSE == PrintTemplateFileFormatSE.XLSM ||
                printTemplateFileFormatSE == PrintTemplateFileFormatSE.XLSX)
                return ImageService.GetImage(@"doc_export_excel_16.svg");

            if (printTemplateFileFormatSE == PrintTemplateFileFormatSE.DOC ||
                printTemplateFileFormatSE == PrintTemplateFileFormatSE.DOCM ||
                printTemplateFileFormatSE == PrintTemplateFileFormatSE.DOCX)
                return ImageService.GetImage(@"doc_export_word_16.svg");

            if (printTemplateFileFormatSE == PrintTemplateFileFormatSE.REPX)
                return ImageService.GetImage(@"doc_preview_16.svg");

            if (printTemplateFileFormatSE == PrintTemplateFileFormatSE.XML)
                return ImageService.GetImage(@"doc_export_xml_16.svg");
        }

        // Null input and formats without an icon both return null, which leaves the image empty.
        return null;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
