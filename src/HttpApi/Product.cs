/*
 * Describes a product as a Document with a name and a client id, and validation requires both.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace CertifiedVersionEngine.DataModel.HttpApi
{
    public class Product : Document
    {
        [Required]
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
        
        [Required]
        [JsonProperty(PropertyName = "clientId")]
        public string ClientId { get; set; }
    }
}
