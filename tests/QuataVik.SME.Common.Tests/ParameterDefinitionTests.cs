using QuataVik.SME.Common.Parameters;

namespace QuataVik.SME.Common.Tests;

public class ParameterDefinitionTests
{
    [Fact]
    public void DefaultsAreStoredInTheirTextForm()
    {
        Assert.Equal("20", Definitions.VAT.DefaultValue);
        Assert.Equal(typeof(decimal), Definitions.VAT.Type);
        // A setting with no default stores the empty string.
        Assert.Equal("", Definitions.DBVersion.DefaultValue);
        Assert.Equal((short)CoreParameterId.UserPIN, Definitions.UserPIN.Id);
    }

    [Theory]
    [InlineData("1", true)]
    [InlineData(" True ", true)]
    [InlineData("0", false)]
    [InlineData(null, false)]
    public void StoredFlagsAreRead(string? stored, bool expected)
    {
        Assert.Equal(expected, Convertor.ConvertStringToBool(stored));
    }

    [Fact]
    public void StoredDatesAreRead()
    {
        Assert.Equal(new DateOnly(2024, 3, 15), Convertor.ConvertStringToDateOnly(" 20240315 "));
        Assert.Null(Convertor.ConvertStringToDateOnly("00000000"));
    }
}
