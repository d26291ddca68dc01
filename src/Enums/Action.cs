/*
 * Defines the three outcomes a rule can yield, which Newtonsoft.Json writes and reads as the
 * lowercase strings in each EnumMember attribute.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CertifiedVersionEngine.DataModel.Enums
{
    [JsonConverter(typeof(StringEnumConverter))] 
    public enum Action
    {
        [EnumMember(Value = "allow")]
        Allow,
        
        [EnumMember(Value = "warn")]
        Warn,
        
        [EnumMember(Value = "block")]
        Block
    }
}
