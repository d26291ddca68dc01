/*
 * Names database client workflows, serialized by member name, for example "Oracle".
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CertifiedVersionEngine.DataModel.Enums
{
    [JsonConverter(typeof(StringEnumConverter))] 
    public enum DatabaseClientWorkflow
    {
        Oracle
    }
}
