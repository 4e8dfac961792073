/*
 * Checks that smart enums serialize through JsonSerializerFactory.JsonOptions as their value and
 * deserialize back to the same static instance. It also checks that an unknown value fails, and
 * that SpecialPeriodsSE.CurrentWeek is a dd/MM/yy range from a Monday to the Sunday after it that
 * contains today.
 */
using System.Text.Json;
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Common.Tests;

public class SmartEnumTests
{
    /// <summary>
    /// Holds one smart enum with a byte value and one with a string value, so both JSON forms are
    /// exercised.
    /// </summary>
    private class Holder
    {
        public DocumentStateSE State { get; set; }
        public ETLStateSE Etl { get; set; }
    }

    [Fact]
    public void SmartEnumsTravelInJsonByValue()
    {
        var json = JsonSerializer.Serialize(new Holder { State = DocumentStateSE.Deleted, Etl = ETLStateSE.ForExport },
            JsonSerializerFactory.JsonOptions);

        // A byte value is written as a JSON number, a string value as a JSON string.
        Assert.Equal("{\"State\":99,\"Etl\":\"1\"}", json);
        var back = JsonSerializer.Deserialize<Holder>(json, JsonSerializerFactory.JsonOptions)!;
        // Assert.Same shows that reading returns the existing static instance, not a new object
        // with an equal value.
        Assert.Same(DocumentStateSE.Deleted, back.State);
        Assert.Same(ETLStateSE.ForExport, back.Etl);
    }

    [Fact]
    public void UnknownValueInJsonIsRejected()
    {
        // 42 matches no DocumentStateSE value, so deserializing must throw.
        Assert.Throws<JsonException>(() =>
            JsonSerializer.Deserialize<Holder>("{\"State\":42}", JsonSerializerFactory.JsonOptions));
    }

    [Fact]
    public void CurrentWeekRunsFromMondayToSundayAroundToday()
    {
        var parts = SpecialPeriodsSE.CurrentWeek.Value.Split(" - ");
        // The value is two dates joined by " - ", and both are parsed with the invariant culture.
        var begin = DateTime.ParseExact(parts[0], "dd/MM/yy", System.Globalization.CultureInfo.InvariantCulture);
        var end = DateTime.ParseExact(parts[1], "dd/MM/yy", System.Globalization.CultureInfo.InvariantCulture);

        Assert.Equal(DayOfWeek.Monday, begin.DayOfWeek);
        Assert.Equal(6, (end - begin).Days);
        Assert.InRange(DateTime.Today, begin, end);
    }
}
