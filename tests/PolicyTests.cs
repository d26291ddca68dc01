/*
 * Tests the policy model against policy.json, which is read once for the class. One test
 * deserializes and validates it, and another breaks one field at a time and expects exactly one
 * message. Others check the required fields of Product and PolicyChannel, and run the Windows
 * workflow through the rules engine with PolicyFailAction to see which procedure it picks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CertifiedVersionEngine.DataModel.Enums;
using CertifiedVersionEngine.DataModel.Exceptions;
using CertifiedVersionEngine.DataModel.HttpApi;
using CertifiedVersionEngine.DataModel.RulesEngine;
using CertifiedVersionEngine.DataModel.RulesEngine.Actions;
using CertifiedVersionEngine.DataModel.Utils;
using CertifiedVersionEngine.DataModel.Validators;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RulesEngine.Actions;
using RulesEngine.Models;
using Xunit;

namespace CertifiedVersionEngine.DataModel.Tests
{
    public class PolicyTests
    {
        /// <summary>
        /// The text is shared by all tests, and each test parses its own copy, so a change made in
        /// one test never reaches another.
        /// </summary>
        private static readonly string PolicyJson = File.ReadAllText("policy.json");

        private static List<string> Validate(object document)
        {
            var results = new List<ValidationResult>();
            // validateAllProperties is true so that format and collection attributes run, not only
            // Required; the return value is ignored, and the tests compare only the messages.
            Validator.TryValidateObject(document, new ValidationContext(document), results, true);
            return results.Select(x => x.ErrorMessage).ToList();
        }

        [Fact]
        public void PolicyDeserializesValidatesAndSerializesBack()
        {
            var policy = JsonConvert.DeserializeObject<Policy>(PolicyJson);

            Assert.Empty(Validate(policy));
            var json = JObject.FromObject(policy);
            // The serialized product fields use camel case names, while WorkflowName keeps its
            // Pascal case.
            Assert.Equal("0f8fad5b-d9cb-469f-a165-70867728950e", json["productId"]);
            Assert.Equal("1.2.3", json["productVersion"]);
            Assert.Equal("release", json["channel"]);
            Assert.Equal("Windows", json.SelectToken("operatingSystemPolicy[0].WorkflowName"));
        }

        [Theory]
        [InlineData("productId", "0F8FAD5B-D9CB-469F-A165-70867728950E", Constants.ProductIdRegExErrorMessage)]
        [InlineData("productVersion", "1.2", "'ProductVersion' must be a version of 3 parts")]
        [InlineData("operatingSystemPolicy", "[]", "'OperatingSystemPolicy' cannot be null or empty")]
        [InlineData("operatingSystemPolicy[0].WorkflowName", "Linux", "'WorkflowName' \"Linux\" must be one of \"Windows\"")]
        [InlineData("databaseServerPolicy", "[{'WorkflowName': 'Windows', 'Rules': [{'RuleName': 'r', 'Expression': 'true'}]}]", "'WorkflowName' \"Windows\" must be one of \"Oracle\"")]
        [InlineData("operatingSystemPolicy[0].Rules", "[]", Constants.NoRulesErrorMessage)]
        [InlineData("operatingSystemPolicy[0].Rules[0].Actions.OnFailure.Context", "{}", "The Procedures field is required.")]
        [InlineData("$..policyFailProcedures", "{'procedures': [{'licenseModel': 'subscription', 'licenseType': 'any', 'action': 'warn'}]}", Constants.ProceduresDefaultLicenseTypeErrorMessage)]
        [InlineData("$..policyFailProcedures", "{'procedures': [{'action': 'warn'}, {'licenseModel': 'any', 'licenseType': 'any', 'action': 'block'}]}", Constants.ProceduresDistinctLicenseTypesErrorMessage)]
        public void PolicyFailsEachRuleWithItsMessage(string path, string value, string expected)
        {
            var json = JObject.Parse(PolicyJson);
            var token = json.SelectToken(path);
            // A string token is replaced by the raw value as a JSON string, so "1.2" stays text.
            // Any other token, or a path that matches nothing, gets the value parsed as JSON, so
            // "[]" becomes an empty array.
            var replacement = token?.Type == JTokenType.String ? new JValue(value) : JToken.Parse(value);
            // When the path matches nothing, the value is added as a top-level property named by
            // the whole path string.
            if (token == null)
                json[path] = replacement;
            else
                token.Replace(replacement);

            // Each case must yield exactly that one message and no other.
            Assert.Equal(new[] { expected }, Validate(json.ToObject<Policy>()));
        }

        [Fact]
        public void ProductAndPolicyChannelNeedTheirRequiredFields()
        {
            Assert.Equal(new[] { "The Name field is required.", "The ClientId field is required." },
                Validate(JsonConvert.DeserializeObject<Product>("{}")));
            Assert.Equal(new[] { "The Channel field is required." }, Validate(JsonConvert.DeserializeObject<PolicyChannel>("{}")));
        }

        [Theory]
        [InlineData(LicenseModel.Subscription, LicenseType.Term, LicenseModel.Subscription, LicenseType.Term)]
        [InlineData(LicenseModel.Subscription, LicenseType.PerpetualOffMaintenance, LicenseModel.Subscription, LicenseType.Any)]
        [InlineData(LicenseModel.QuestKey, LicenseType.PerpetualOffMaintenance, LicenseModel.Any, LicenseType.PerpetualOffMaintenance)]
        [InlineData(LicenseModel.QuestKey, LicenseType.Term, LicenseModel.Any, LicenseType.Any)]
        public async Task PolicyFailActionPicksTheBestProcedure(LicenseModel model, LicenseType type, LicenseModel expectedModel, LicenseType expectedType)
        {
            // Major version 6 must fail the Windows rule so that the action's output exists. The
            // cases expect the exact pair first, then the same model with any type, then any model
            // with the same type, and otherwise the any/any default.
            var procedure = (PolicyProcedure)(await Run(model, type, 6)).ActionResult.Output;

            Assert.Equal((expectedModel, expectedType), (procedure.LicenseModel, procedure.LicenseType));
        }

        [Fact]
        public async Task PassingRuleRunsNoProcedure()
        {
            // Version 11 is expected to pass, so no failure action runs and no output is set.
            var result = await Run(LicenseModel.Subscription, LicenseType.Term, 11);

            Assert.True(result.IsSuccess);
            Assert.Null(result.ActionResult?.Output);
        }

        private static async Task<RuleResultTree> Run(LicenseModel model, LicenseType type, int majorVersionNumber)
        {
            var policy = JsonConvert.DeserializeObject<Policy>(PolicyJson);
            var settings = new ReSettings
            {
                CustomActions = new Dictionary<string, Func<ActionBase>>
                {
                    [PolicyFailAction.GetActionName()] = () => new PolicyFailAction(model, type)
                }
            };
            var engine = new global::RulesEngine.RulesEngine(policy.OperatingSystemPolicy.ToArray(), settings);
            // Single also requires the Windows workflow in policy.json to yield exactly one rule
            // result.
            return (await engine.ExecuteAllRulesAsync("Windows", new { majorVersionNumber })).Single();
        }

        [Fact]
        public void ValidateVersionWithImpossibleNumberOfPartsThrows()
        {
            // Five parts is outside 2 to 4, so the attribute throws before it looks at the value,
            // even though the value is a valid three-part version.
            var attribute = new ValidateVersionAttribute { NumberOfParts = 5 };

            Assert.Throws<ValidateVersionAttributeException>(() =>
                attribute.GetValidationResult(new Version(1, 2, 3), new ValidationContext(new object())));
        }
    }
}
