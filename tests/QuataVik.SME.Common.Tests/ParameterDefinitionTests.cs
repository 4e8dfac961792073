/*
 * Checks how Convertor reads stored strings. Flags accept 1 or a True surrounded by spaces, while
 * 0 and null read as false. Dates are yyyyMMdd with spaces trimmed, and all zeros read as no date.
 */
using QuataVik.SME.Common.Parameters;

namespace QuataVik.SME.Common.Tests;

public class ParameterDefinitionTests
{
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
