/*
 * Fills UTF-8 template bytes with TextTemplateSubstitutor, using a substitution that holds two
 * single codes and a two-row Items grid. Fill builds a new substitution on every call, so no test
 * sees another's values. Fill also passes its check flag as the third constructor argument:
 * without it an unknown code is left in the text, and with it the code throws.
 */
using System.Text;
using QuataVik.PrintTemplates;
using Xunit;

namespace QuataVik.PrintTemplates.Tests;

public class TextTemplateSubstitutorTests
{
    private static PrintTemplateSubstitution Invoice()
    {
        var substitution = new PrintTemplateSubstitution();
        substitution.AtomicSubstitutions.Add("No", "17");
        substitution.AtomicSubstitutions.Add("Note", "paid\u0001");
        // Grid rows are addressed by zero-based index: row 0 exists after the first AddRow and row
        // 1 after the second.
        var items = substitution.GridSubstitutions.Add("Items");
        items.AddColumn("Name", "Name");
        items.AddColumn("Qty", "Qty");
        items.AddRow();
        items.SetValue(0, "Name", "Tea");
        items.SetValue(0, "Qty", "2");
        items.AddRow();
        items.SetValue(1, "Name", "Milk");
        items.SetValue(1, "Qty", "1");
        return substitution;
    }

    private static string Fill(string template, bool check = false) =>
        new TextTemplateSubstitutor(Invoice(), true, check).GetContent(Encoding.UTF8.GetBytes(template));

    [Fact]
    public void FillsCodesLongestFirstAndRepeatsTableLinePerRow()
    {
        // Trace: #Note is matched before #No, which gives "paid" and not "17te". The table line is
        // written once per Items row, each copy ending in Environment.NewLine. The template's own
        // \n after the table line stays, hence the extra break before End.
        var result = Fill("Invoice #No, #Note\n%Items.Name x %Items.Qty;\nEnd");

        var nl = Environment.NewLine;
        Assert.Equal("Invoice 17, paid\nTea x 2;" + nl + "Milk x 1;" + nl + "\nEnd", result);
    }

    [Fact]
    public void TableLineOfEmptyGridIsDroppedButItsBreakStays()
    {
        var substitution = Invoice();
        substitution.GridSubstitutions.Add("None").AddColumn("Name", "Name");

        // The None grid has a column but no rows, so the output is "A\n" plus nothing plus "\nB",
        // which is A\n\nB.
        var result = new TextTemplateSubstitutor(substitution, true).GetContent(Encoding.UTF8.GetBytes("A\n%None.Name\nB"));

        Assert.Equal("A\n\nB", result);
    }

    [Fact]
    public void CheckedTemplateWithUnknownCodeThrows()
    {
        // Unchecked, the unknown code passes through unchanged, and Trim allows for whitespace
        // around it.
        Assert.Equal("#Missing", Fill("#Missing").Trim());
        var error = Assert.Throws<InvalidTemplateException>(() => Fill("#Missing", check: true));
        Assert.Equal("Invalid substitution element Missing.", error.Message);
    }

    [Fact]
    public void LineMixingTwoGridsThrows()
    {
        // Other is not a grid at all here; the error comes from one line naming two tables.
        var error = Assert.Throws<InvalidTemplateException>(() => Fill("%Items.Name %Other.Name"));
        Assert.StartsWith("Invalid template. Tables with key", error.Message);
    }
}
