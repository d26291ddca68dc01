using System.Collections;
using System.ComponentModel.DataAnnotations;
using CertifiedVersionEngine.DataModel.Utils;

namespace CertifiedVersionEngine.DataModel.Validators
{
    /// <summary>
    /// A collection, when present, must not be empty; null is left to Required.
    /// </summary>
    public class ValidateCollectionAttribute : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            return value is IEnumerable collection && !collection.GetEnumerator().MoveNext()
                ? new ValidationResult(string.Format(Constants.NoWorkflowsErrorMessage, validationContext.MemberName),
                    new[] { validationContext.MemberName })
                : ValidationResult.Success;
        }
    }
}
