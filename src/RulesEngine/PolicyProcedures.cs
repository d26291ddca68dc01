using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using CertifiedVersionEngine.DataModel.Enums;
using CertifiedVersionEngine.DataModel.Utils;
using Newtonsoft.Json;

namespace CertifiedVersionEngine.DataModel.RulesEngine
{
    /// <summary>
    /// The procedures that PolicyFailAction chooses from. They need an any/any default and no two
    /// may share a license model and license type.
    /// </summary>
    public class PolicyProcedures : IValidatableObject
    {
        [Required]
        [JsonProperty(PropertyName = "procedures")]
        public IEnumerable<PolicyProcedure> Procedures { get; set; }

        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            var memberNames = new[] { nameof(Procedures) };
            if (!Procedures.Any(x => x.LicenseModel == LicenseModel.Any && x.LicenseType == LicenseType.Any))
                yield return new ValidationResult(Constants.ProceduresDefaultLicenseTypeErrorMessage, memberNames);
            if (Procedures.GroupBy(x => (x.LicenseModel, x.LicenseType)).Any(x => x.Count() > 1))
                yield return new ValidationResult(Constants.ProceduresDistinctLicenseTypesErrorMessage, memberNames);
        }
    }
}
