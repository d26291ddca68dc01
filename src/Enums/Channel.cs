/*
 * Names the two channels a policy can belong to, serialized as the strings "dev" and "release".
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CertifiedVersionEngine.DataModel.Enums
{
    [JsonConverter(typeof(StringEnumConverter))] 
    public enum Channel
    {
        [EnumMember(Value = "dev")]
        Dev,
        
        [EnumMember(Value = "release")]
        Release,
    }
}
