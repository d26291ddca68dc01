/*
 * Carries only a policy channel, and Required rejects a body where "channel" is null or missing.
 */
using System.ComponentModel.DataAnnotations;
using CertifiedVersionEngine.DataModel.Enums;
using Newtonsoft.Json;

namespace CertifiedVersionEngine.DataModel.HttpApi
{
    public class PolicyChannel
    {
        [Required]
        [JsonProperty(PropertyName = "channel")]
        public Channel? Channel { get; set; }
    }
}
