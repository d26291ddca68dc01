using CertifiedVersionEngine.DataModel.Enums;
using Newtonsoft.Json;

namespace CertifiedVersionEngine.DataModel.RulesEngine
{
    /// <summary>
    /// The action a caller takes when a policy rule fails, for one license model and license type.
    /// </summary>
    public class PolicyProcedure
    {
        [JsonProperty(PropertyName = "licenseModel")]
        public LicenseModel LicenseModel { get; set; }

        [JsonProperty(PropertyName = "licenseType")]
        public LicenseType LicenseType { get; set; }

        [JsonProperty(PropertyName = "action")]
        public Action Action { get; set; }
    }
}
