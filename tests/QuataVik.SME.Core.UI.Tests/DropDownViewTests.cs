using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.MetaData;
using Xunit;
using SmartEnumDropDown = QuataVik.SME.Core.UI.DropDowns.SmartEnum;

namespace QuataVik.SME.Core.UI.Tests;

/// <summary>
/// The drop-down views: rows filtered through the view's provider parameters, values checked and
/// described, and column settings taken from a view definition.
/// </summary>
public class DropDownViewTests
{
    [Fact]
    public void SmartEnumDropDownListsChecksAndDescribesOnlyTheGivenCodes()
    {
        var dropDown = new SmartEnumDropDown(typeof(CashLimitsSE), values: ["3", "1"]);

        Assert.Equal(["1", "3"], dropDown.ValuesList());
        Assert.Equal(["Code", "ValueUI", "Caption"], dropDown.Columns.ViewList.Select(p => p.Name));
        Assert.False(dropDown.Columns["ValueUI"].Visible);
        Assert.Equal("Code", Assert.Single(dropDown.Columns.SortOrder()).Column.Name);

        string comment = null, realValue = null;
        Assert.True(dropDown.Validate("3  ", ref comment, ref realValue));
        Assert.Equal(CashLimitsSE.WithoutLimit.Caption, comment);
        Assert.Equal("3", realValue);
        Assert.False(dropDown.Validate("2", ref comment, ref realValue));
        Assert.Null(dropDown.GetRowByValue(" 3"));
    }

    [Fact]
    public void ExcludedCodesAreDroppedEvenWhenAlsoListed()
    {
        Assert.Equal(["1"], new SmartEnumDropDown(typeof(CashLimitsSE), values: ["1", "2"], excludeValues: ["2", "3"]).ValuesList());
        Assert.Equal(["1", "3"], new SmartEnumDropDown(typeof(CashLimitsSE), excludeValues: ["2"]).ValuesList());
    }

    [Fact]
    public void ViewDefinitionRemovesRenamesHidesMovesAndReplacesTheSorting()
    {
        var dropDown = new SmartEnumDropDown(typeof(CashLimitsSE));
        string codeCaption = dropDown.Columns["Code"].Caption;
        var definition = new DataViewDefinition
        {
            ViewColumns =
            [
                new() { Action = ViewColumnAction.Remove, Name = "ValueUI" },
                new() { Action = ViewColumnAction.Modify, Name = "Caption", Caption = "Text", Before = "Code" },
                new() { Action = ViewColumnAction.Modify, Name = "Code", Visible = false },
                new() { Action = ViewColumnAction.Remove, Name = "NoSuchColumn" },
            ],
            SortOrder = [new() { Name = "Caption", Descending = true }]
        };

        dropDown.ApplyDataViewDefinition(definition);

        Assert.Equal(["Caption", "Code"], dropDown.Columns.ViewList.Select(p => p.Name));
        Assert.Equal("Text", dropDown.Columns["Caption"].Caption);
        Assert.Equal(codeCaption, dropDown.Columns["Code"].Caption);
        Assert.False(dropDown.Columns["Code"].Visible);
        var sorting = Assert.Single(dropDown.Columns.SortOrder());
        Assert.Equal(("Caption", true), (sorting.Column.Name, sorting.Descending));
    }

    [Fact]
    public void RemovingASortedOrGroupedColumnTakesItOutOfTheSortingAndGrouping()
    {
        var dropDown = new SmartEnumDropDown(typeof(CashLimitsSE));
        dropDown.Columns.AddGroup();
        Assert.True(dropDown.Columns.AddToLastGroup("Code"));
        Assert.True(dropDown.Columns.AddToLastGroup("Caption"));

        dropDown.ApplyDataViewDefinition(new DataViewDefinition
        {
            ViewColumns = [new() { Action = ViewColumnAction.Remove, Name = "Code" }],
            SortOrder = []
        });

        Assert.Empty(dropDown.Columns.SortOrder());
        Assert.Equal(["Caption"], dropDown.Columns.GroupBy().Single().Select(p => p.Name));
        Assert.Equal(["1", "2", "3"], dropDown.ValuesList());
    }
}
