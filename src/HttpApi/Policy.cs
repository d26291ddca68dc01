using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using CertifiedVersionEngine.DataModel.Enums;
using CertifiedVersionEngine.DataModel.Utils;
using CertifiedVersionEngine.DataModel.Validators;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using RulesEngine.Models;

namespace CertifiedVersionEngine.DataModel.HttpApi
{
    /// <summary>
    /// Holds the certified-version rules for one product version, and its attributes are checked by
    /// data-annotation validation.
    /// </summary>
    public class Policy : Document
    {
        /// <summary>
        /// The value must match GuidRegEx, so "ABCDEF00-…" with uppercase digits is rejected with
        /// the ProductId message.
        /// </summary>
        [Required]
        [RegularExpression(Constants.GuidRegEx, ErrorMessage = Constants.ProductIdRegExErrorMessage)]
        [JsonProperty(PropertyName = "productId")]
        public string ProductId { get; set; }

        [Required]
        [JsonProperty(PropertyName = "productName")]
        public string ProductName { get; set; }

        [Required]
        [ValidateVersion(NumberOfParts = 3)]
        [JsonProperty(PropertyName = "productVersion")]
        [JsonConverter(typeof(VersionConverter))]
        public Version ProductVersion { get; set; }

        /// <summary>
        /// Only the operating system policy is Required, so the two database policies below may be
        /// left out.
        /// </summary>
        [Required]
        [ValidateCollection]
        [ValidateOperatingSystemPolicy]
        [JsonProperty(PropertyName = "operatingSystemPolicy")]
        public IEnumerable<WorkflowRules> OperatingSystemPolicy { get; set; }

        [ValidateCollection]
        [ValidateDatabaseServerPolicy]
        [JsonProperty(PropertyName = "databaseServerPolicy")]
        public IEnumerable<WorkflowRules> DatabaseServerPolicy { get; set; }

        [ValidateCollection]
        [ValidateDatabaseClientPolicy]
        [JsonProperty(PropertyName = "databaseClientPolicy")]
        public IEnumerable<WorkflowRules> DatabaseClientPolicy { get; set; }

        /// <summary>
        /// The channel is optional here and is not Required, unlike in PolicyChannel.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [JsonProperty(PropertyName = "channel")]
        public Channel? Channel { get; set; }
    }
}
