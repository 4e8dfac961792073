using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Services;
using Xunit;

namespace QuataVik.SME.Core.UI.Tests;

/// <summary>
/// Issue 22: every print mode the program passes asks the template service for a file it can make.
/// </summary>
public class PrintModeTests
{
    [Fact]
    public void EveryPrintModeAsksForAFileFormatAndPrintingOrSavingForTheProgramsDocument()
    {
        Assert.All(Enum.GetValues<PrintMode>(), mode => Assert.NotNull(TemplateSubstitutionService.ConvertPrintModeToFileFormat(mode)));

        Assert.Equal(PrintTemplateFileFormatSE.PRNX, TemplateSubstitutionService.ConvertPrintModeToFileFormat(PrintMode.Print));
        Assert.Equal(PrintTemplateFileFormatSE.PRNX, TemplateSubstitutionService.ConvertPrintModeToFileFormat(PrintMode.Save));
        Assert.Equal(PrintTemplateFileFormatSE.DOCX, TemplateSubstitutionService.ConvertPrintModeToFileFormat(PrintMode.ExportToWord));
    }
}
