/*
 * Lists four processor architectures, which Newtonsoft.Json writes and reads as strings such as
 * "x64" or "arm64" rather than numbers.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CertifiedVersionEngine.DataModel.Enums
{
    [JsonConverter(typeof(StringEnumConverter))] 
    public enum Architecture
    {
        [EnumMember(Value = "x86")]
        X86,
        
        [EnumMember(Value = "x64")]
        X64,
        
        [EnumMember(Value = "arm")]
        Arm,
        
        [EnumMember(Value = "arm64")]
        Arm64
    }
}
