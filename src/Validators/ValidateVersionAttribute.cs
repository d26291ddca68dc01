/*
 * Checks that a Version property has exactly the configured number of parts, and throws if that
 * configuration is outside 2 to 4, before the value is looked at.
 */
using System;
using System.ComponentModel.DataAnnotations;
using CertifiedVersionEngine.DataModel.Exceptions;

namespace CertifiedVersionEngine.DataModel.Validators
{
    /// <summary>
    /// A version must have exactly NumberOfParts parts; null is left to Required.
    /// </summary>
    public class ValidateVersionAttribute : ValidationAttribute
    {
        public int NumberOfParts { get; set; }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            if (NumberOfParts < 2 || NumberOfParts > 4)
                throw new ValidateVersionAttributeException($"'NumberOfParts' must be from 2 to 4, not {NumberOfParts}");
            if (value is not Version version)
                return ValidationResult.Success;
            // Version leaves unset components at -1, so 1.2 has Build -1 and counts 2 parts, and
            // 1.2.3 has Revision -1 and counts 3.
            var parts = version.Build < 0 ? 2 : version.Revision < 0 ? 3 : 4;
            return parts == NumberOfParts
                ? ValidationResult.Success
                : new ValidationResult($"'{validationContext.MemberName}' must be a version of {NumberOfParts} parts",
                    new[] { validationContext.MemberName });
        }
    }
}
