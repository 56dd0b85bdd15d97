using Connect.Models.REST.CommonModels;
using Connect.Models.REST.Interfaces;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Connect.Models.JSONContext;

/// <summary>
/// JSON Source Generation Context for PointListContract serialization
/// </summary>
[JsonSourceGenerationOptions(
	WriteIndented = false,
	PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]
[JsonSerializable(typeof(PointListContract))]
[JsonSerializable(typeof(List<IBasePoint>))]
internal partial class PointListContractJsonContext : JsonSerializerContext;
