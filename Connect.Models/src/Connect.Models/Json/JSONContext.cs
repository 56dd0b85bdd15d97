#pragma warning disable CA1515
namespace Connect.Models.JSONContext;

using System.Text.Json.Serialization;
using Connect.Models.REST.CommonModels;
using Connect.Models.REST.Interfaces;
using Connect.Models.REST.Points;
using Connect.Models.REST.Points.Pseudo;

[JsonSerializable(typeof(List<IBasePoint>))]
[JsonSerializable(typeof(PointListContract))]
[JsonSourceGenerationOptions(WriteIndented = false, PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]
internal partial class PointListContractJsonContext : JsonSerializerContext
{
}
