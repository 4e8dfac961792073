/*
 * Fills an HTML template through HtmlTemplateSubstitutor. The element with id #no receives the
 * atomic value of No as its text. The table whose id is % plus a grid name gets a tbody built from
 * its header row.
 */
using System.Text;
using QuataVik.PrintTemplates;
using Xunit;

namespace QuataVik.PrintTemplates.Tests;

public class HtmlTemplateSubstitutorTests
{
    [Fact]
    public void FillsIdElementsAndBuildsTableBodyFromHeaderRow()
    {
        var substitution = new PrintTemplateSubstitution();
        substitution.AtomicSubstitutions.Add("No", "17");
        var items = substitution.GridSubstitutions.Add("Items");
        items.AddColumn("Name", "Name");
        items.AddRow();
        items.SetValue(0, "Name", "Tea");
        items.AddRow();
        items.SetValue(1, "Name", "Milk");
        const string template = "<html><body><p id=\"#no\">x</p>" +
            "<table id=\"%Items\"><thead><tr><th id=\"%Items.Name\" class=\"n\">Name</th></tr></thead></table></body></html>";

        var html = new HtmlTemplateSubstitutor(substitution, true).GetContent(Encoding.UTF8.GetBytes(template));

        Assert.Contains("<p id=\"#no\">17</p>", html);
        // Each header cell becomes a td per grid row, keeping its class but not its id, and the
        // thead is left empty.
        Assert.Contains("<thead></thead><tbody><tr><td class=\"n\">Tea</td></tr><tr><td class=\"n\">Milk</td></tr></tbody>", html);
    }
}
