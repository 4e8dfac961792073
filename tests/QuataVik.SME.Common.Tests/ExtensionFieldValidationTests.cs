/*
 * Parses Number field definitions from XML with NumberDataItem.Parse. The first test checks the
 * attributes it reads: name, caption, length, precision, required and currency format. The theory
 * checks that bad definitions raise RESTException. The language is set to English before parsing,
 * so the caption looked up from CaptionId does not depend on what an earlier test left set.
 */
using System.Xml;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Common.MetaData;
using Environment = QuataVik.SME.Common.MetaData.Environment;

namespace QuataVik.SME.Common.Tests;

// One class for every test that switches the UI language, so none runs beside another.
public class ExtensionFieldValidationTests
{
    private static XmlElement Element(string xml)
    {
        // LoadXml throws on malformed XML, so once it returns DocumentElement is set, hence the !.
        var document = new XmlDocument();
        document.LoadXml(xml);
        return document.DocumentElement!;
    }

    [Fact]
    public void NumberFieldIsReadFromItsXml()
    {
        LanguageService.Language = Language.English;
        var item = NumberDataItem.Parse(
            Element("<Number Name=\"Weight\" CaptionId=\"Partner\" Length=\"10\" Precision=\"3\" Required=\"1\" UseCurrencyFormat=\"false\"/>"),
            new Environment());

        Assert.Equal("Weight", item.Name);
        Assert.Equal("Partner", item.Caption);
        Assert.Equal(10, item.Length);
        Assert.Equal(3, item.Precision);
        Assert.True(item.Required);
        Assert.False(item.UseCurrencyFormat);
    }

    /// <summary>
    /// Each case must be rejected: a name starting with a digit, a Length of 29, a Precision of 7,
    /// and a Precision of 2 within a Length of 3.
    /// </summary>
    [Theory]
    [InlineData("<Number Name=\"1st\" Length=\"10\"/>")]
    [InlineData("<Number Name=\"Weight\" Length=\"29\"/>")]
    [InlineData("<Number Name=\"Weight\" Length=\"10\" Precision=\"7\"/>")]
    [InlineData("<Number Name=\"Weight\" Length=\"3\" Precision=\"2\"/>")]
    public void InvalidNumberFieldIsRejected(string xml)
    {
        Assert.Throws<RESTException>(() => NumberDataItem.Parse(Element(xml), new Environment()));
    }
}
