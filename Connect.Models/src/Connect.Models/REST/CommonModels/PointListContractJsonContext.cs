namespace Connect.Models.JSONContext;

using Connect.Models.REST.CommonModels;
using Connect.Models.REST.Interfaces;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Connect.Models.REST.Points;
using Connect.Models.REST.Points.Pseudo;

// JSON:CONTEXT: Annotaton used for AOT/Trimming support
[JsonSourceGenerationOptions(WriteIndented = false, PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]
[JsonSerializable(typeof(PointListContract))]
[JsonSerializable(typeof(List<IBasePoint>))]
internal partial class PointListContractJsonContext : JsonSerializerContext
{
    // JSON:CONTEXT: Source generation modes supports any root type and all reachable types through its properties
}
