/*
 * Cleans a scanned marking code and checks its length against the bounds of 29 and 110 characters.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.Helpers;
using Xunit;

namespace QuataVik.SME.Core.UI.Tests;

/// <summary>
/// A scanned marking code: the scanner's control symbols are stripped, then its length is checked.
/// </summary>
public class MarkingHelperTests
{
    [Fact]
    public void ScannedCodeLosesLeadingFnc1AndControlSymbolsThenMustHold29To110Characters()
    {
        string body = new('7', 27);
        // Trace: the leading \x1D is dropped, \x1B and \x01 are removed, and the \x1D between body
        // and A is kept. That gives 27 + 1 + 1 = 29 characters, exactly the minimum.
        string code = MarkingHelper.CleanScannerSymbols("\x1D" + body + "\x1B\x1D" + "A\x01");

        Assert.Equal(body + "\x1D" + "A", code);
        MarkingHelper.ValidateMarkingCode(code);
        MarkingHelper.ValidateMarkingCode(new string('7', 110));

        // Dropping the last character leaves 28, one below the minimum.
        string tooShort = code[..28];
        Assert.Equal(string.Format(Resources.WrongMarkingFormat, (short)29, (short)110, tooShort),
            Assert.Throws<ASException>(() => MarkingHelper.ValidateMarkingCode(tooShort)).Message);
        Assert.Throws<ASException>(() => MarkingHelper.ValidateMarkingCode(new string('7', 111)));
    }
}
