/*
 * Builds the SmartEnum drop-down over CashLimitsSE, once restricted to a given list of codes and
 * once with excluded codes. It checks the listed values, the columns, the sort order and
 * validation.
 */
using QuataVik.SME.Common.SmartEnums;
using Xunit;
using SmartEnumDropDown = QuataVik.SME.Core.UI.DropDowns.SmartEnum;

namespace QuataVik.SME.Core.UI.Tests;

/// <summary>
/// The drop-down views: rows filtered through the view's provider parameters, values checked and
/// described.
/// </summary>
public class DropDownViewTests
{
    [Fact]
    public void SmartEnumDropDownListsChecksAndDescribesOnlyTheGivenCodes()
    {
        var dropDown = new SmartEnumDropDown(typeof(CashLimitsSE), values: ["3", "1"]);

        // The codes were given as 3, 1 but come back as 1, 3.
        Assert.Equal(["1", "3"], dropDown.ValuesList());
        Assert.Equal(["Code", "ValueUI", "Caption"], dropDown.Columns.ViewList.Select(p => p.Name));
        Assert.False(dropDown.Columns["ValueUI"].Visible);
        Assert.Equal("Code", Assert.Single(dropDown.Columns.SortOrder()).Column.Name);

        string comment = null, realValue = null;
        // Validate ignores trailing spaces, puts the caption into comment and the bare code into
        // realValue. Code 2 is not listed, so it fails. GetRowByValue finds nothing for a value
        // with a leading space.
        Assert.True(dropDown.Validate("3  ", ref comment, ref realValue));
        Assert.Equal(CashLimitsSE.WithoutLimit.Caption, comment);
        Assert.Equal("3", realValue);
        Assert.False(dropDown.Validate("2", ref comment, ref realValue));
        Assert.Null(dropDown.GetRowByValue(" 3"));
    }

    [Fact]
    public void ExcludedCodesAreDroppedEvenWhenAlsoListed()
    {
        // Exclusion wins: 2 is both listed and excluded, and it is dropped. With no list,
        // excluding 2 leaves 1 and 3.
        Assert.Equal(["1"], new SmartEnumDropDown(typeof(CashLimitsSE), values: ["1", "2"], excludeValues: ["2", "3"]).ValuesList());
        Assert.Equal(["1", "3"], new SmartEnumDropDown(typeof(CashLimitsSE), excludeValues: ["2"]).ValuesList());
    }
}
