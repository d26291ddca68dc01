/*
 * Lists license types, serialized as camel-case strings such as "perpetualOnMaintenance".
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CertifiedVersionEngine.DataModel.Enums
{
    [JsonConverter(typeof(StringEnumConverter))] 
    public enum LicenseType
    {
        /// <summary>
        /// Any works as a wildcard when PolicyFailAction picks a procedure, ranking below an exact
        /// license type match.
        /// </summary>
        [EnumMember(Value = "any")]
        Any,
        
        [EnumMember(Value = "term")]
        Term,

        [EnumMember(Value = "perpetualOnMaintenance")]
        PerpetualOnMaintenance,

        [EnumMember(Value = "perpetualOffMaintenance")]
        PerpetualOffMaintenance,
    }
}
