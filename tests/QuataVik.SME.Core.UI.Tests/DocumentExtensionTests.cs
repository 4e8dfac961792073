using Xunit;
using Definition = QuataVik.SME.Common.MetaData.DocumentExtensionDefinition;
using Environment = QuataVik.SME.Common.MetaData.Environment;

namespace QuataVik.SME.Core.UI.Tests;

/// <summary>
/// A document row's extension values, read by the fields of the extension definition, and the
/// read-only sources of the extension fields.
/// </summary>
public class DocumentExtensionTests
{
    private static DocumentExtension Extension() => new(new Definition(
        "<DocumentExtension POTypeDef=\"1\" POType=\"5\"><Data>" +
        "<String Name=\"UD_Note\" Caption=\"Note\" Length=\"20\"/><Boolean Name=\"UD_Locked\" Caption=\"Locked\"/>" +
        "</Data></DocumentExtension>", new Environment()));

    [Fact]
    public void RowBodyIsReadByTheDefinitionsFieldsAndReplacesTheEarlierRow()
    {
        var extension = Extension();

        extension.LoadFromXML("<Values><UD_Note>abc</UD_Note><UD_Locked>1</UD_Locked><UD_Other>x</UD_Other></Values>");
        Assert.Equal("abc", extension["UD_Note"]);
        Assert.Equal(true, extension["UD_Locked"]);
        Assert.Null(extension["UD_Other"]);

        extension.LoadFromXML("<Values><UD_Note>next</UD_Note></Values>");
        Assert.Equal("next", extension["UD_Note"]);
        Assert.Null(extension["UD_Locked"]);
    }

    [Fact]
    public void ReadOnlySourceIsAFieldsValueOrALiteral()
    {
        var extension = Extension();
        extension.LoadFromXML("<Values><UD_Locked>1</UD_Locked></Values>");

        Assert.True(extension.EvaluateExtensionUIReadOnly(" UD_Locked "));
        Assert.True(extension.EvaluateExtensionUIReadOnly("true"));
        Assert.False(extension.EvaluateExtensionUIReadOnly("UD_Note"));

        extension.LoadFromXML("<Values><UD_Locked>0</UD_Locked></Values>");
        Assert.False(extension.EvaluateExtensionUIReadOnly("UD_Locked"));
    }
}
