/*
 * Lists licensing models, serialized as camel-case strings such as "questKey".
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CertifiedVersionEngine.DataModel.Enums
{
    [JsonConverter(typeof(StringEnumConverter))] 
    public enum LicenseModel
    {
        /// <summary>
        /// Any works as a wildcard when PolicyFailAction picks a procedure for a license model.
        /// </summary>
        [EnumMember(Value = "any")]
        Any,
        
        [EnumMember(Value = "subscription")]
        Subscription,

        [EnumMember(Value = "questKey")]
        QuestKey,

        [EnumMember(Value = "licenseValidator")]
        LicenseValidator
    }
}
