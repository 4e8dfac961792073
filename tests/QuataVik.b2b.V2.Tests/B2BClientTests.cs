/*
 * Exercises B2BClient over HTTP against a stub server that accepts one token, serves canned GET
 * responses per route and holds a list of organization records. Most tests register data, call the
 * client's grouped services (directories, statistics and business units) and check the
 * deserialized results. Two tests cover how failed responses turn into B2BException, keeping the
 * status, the user code and either the user message or the status text. The last test checks the
 * query-string helper on its own.
 */
using System.Text.Json.Nodes;
using QuataVik.b2b.V2;
using Stubs.B2B;
using Xunit;

namespace QuataVik.b2b.V2.Tests;

public class B2BClientTests
{
    [Fact]
    public void Directories_and_statistics_come_through_the_client_routes()
    {
        using var server = new B2BStandIn("token-1");
        server.SetGet("api/v1/Directories/Regions", new[] { "Ararat", "Shirak" });
        server.SetGet("api/v1/Statistics/Common", new { ProductListsCount = 4, MapSalesPointsCount = 9 });
        server.Organizations.Add(new JsonObject { ["TaxCode"] = "01234567", ["FullName"] = "First", ["IsVATPayer"] = true });
        // The second organization has no IsVATPayer value, and the statistics call filtered by the
        // first tax code must return only the first record.
        server.Organizations.Add(new JsonObject { ["TaxCode"] = "07654321", ["FullName"] = "Second" });
        using var client = new B2BClient("token-1", server.BaseAddress);

        Assert.Equal(new[] { "Ararat", "Shirak" }, client.Directories.GetRegions());
        Assert.Equal(9, client.Statistics.GetCommonStatistics().MapSalesPointsCount);
        var organization = Assert.Single(client.Statistics.GetOrganizationStatistics(new List<string> { "01234567" }));
        Assert.True(organization.IsVATPayer);
    }

    [Fact]
    public void Organization_lookups_by_tax_code_and_name_pick_from_the_servers_organizations()
    {
        using var server = new B2BStandIn("token-1");
        server.Organizations.Add(new JsonObject { ["TaxCode"] = "01234567", ["FullName"] = "First Mill" });
        server.Organizations.Add(new JsonObject { ["TaxCode"] = "07654321", ["FullName"] = "Second Bakery", ["LegalAddress"] = new JsonObject { ["FullPath"] = "Yerevan, Abovyan 1" } });
        using var client = new B2BClient("token-1", server.BaseAddress);

        Assert.Equal("Second Bakery", client.BusinessUnits.GetOrganization("07654321").FullName);
        // A tax code that matches no organization gives null rather than an exception.
        Assert.Null(client.BusinessUnits.GetOrganization("09999999"));
        Assert.Equal("First Mill", Assert.Single(client.BusinessUnits.GetOrganizations(new OrganizationRequest { TaxCode = "01234567" })).FullName);
        // Lowercase "bakery" finds "Second Bakery", so the name search ignores case and matches
        // part of a name; with IncludeAddresses set, the legal address comes back filled in.
        var byName = Assert.Single(client.BusinessUnits.GetOrganizations(new OrganizationRequest { Name = "bakery", IncludeAddresses = true }));
        Assert.Equal("Yerevan, Abovyan 1", byName.LegalAddress.FullPath);
    }

    [Fact]
    public void Server_error_becomes_B2BException_with_the_user_message_and_codes()
    {
        using var server = new B2BStandIn("token-1");
        // The client's token differs from the one the server accepts, so the call is rejected with
        // 401.
        using var client = new B2BClient("wrong", server.BaseAddress);

        var ex = Assert.Throws<B2BException>(() => client.Directories.GetRegions());

        Assert.Equal(401, ex.StatusCode);
        Assert.Equal(1, ex.UserCode);
        // The exception's message is the server's user message, and the server's user code is kept
        // as UserCode.
        Assert.Equal("Invalid token", ex.Message);
    }

    [Fact]
    public void Error_without_user_message_keeps_the_status_text()
    {
        using var server = new B2BStandIn("token-1");
        using var client = new B2BClient("token-1", server.BaseAddress);

        // No GET response is registered for this route, so the server answers 404 with no user
        // message, and the message falls back to the status text.
        var ex = Assert.Throws<B2BException>(() => client.Statistics.GetVersion("Products"));

        Assert.Equal(404, ex.StatusCode);
        Assert.Contains("No route", ex.Message);
    }

    [Fact]
    public void Query_string_skips_null_properties_and_escapes_values()
    {
        // isCity is null and is left out entirely, while the space in the region value is
        // percent-encoded as %20.
        Assert.Equal("region=Ararat%20valley", new { region = "Ararat valley", isCity = (bool?)null }.ToQueryString());
    }
}
