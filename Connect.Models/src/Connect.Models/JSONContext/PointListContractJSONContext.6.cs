using Connect.Models.REST.CommonModels;
using Connect.Models.REST.Points.Pseudo;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Connect.Models.REST.Interfaces;

namespace Connect.Models.JSONContext;

[JsonSourceGenerationOptions(
    WriteIndented = false,
    PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]
[JsonSerializable(typeof(PointListContract))]
[JsonSerializable(typeof(List<IBasePoint>))]

partial class PointListContractJsonContext: JsonSerializerContext 
{ 
}
