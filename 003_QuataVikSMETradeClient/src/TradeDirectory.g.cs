namespace QuataVik.SME.Trade.Client;

using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Runtime.CompilerServices;
using System.ComponentModel.DataAnnotations;
using QuataVik.SME.Client;
using Ardalis.SmartEnum;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Trade.Client.Models;
using QuataVik.SME.Trade.Common;
public class TradeDirectoryRoutes : DirectoryRoutes
{
    protected override string ControllerName => "TradeDirectory";

    public TradeDirectoryRoutes(TradeClient client)
        : base(client)
    {
    }

    protected override void UpdateJsonSerializerOptions(JsonSerializerOptions options)
    {
        options.TypeInfoResolver = new JsonSerialization.TradeDirectoryTypeResolver();
    }
}
