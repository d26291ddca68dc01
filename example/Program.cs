// A caller of the library: validates a policy file, then runs one of its workflows on an input,
// with PolicyFailAction picking the procedure of each failed rule.
// Usage: <policy.json> <workflowName> <inputJson> <licenseModel> <licenseType>
using System.ComponentModel.DataAnnotations;
using System.Dynamic;
using CertifiedVersionEngine.DataModel.Enums;
using CertifiedVersionEngine.DataModel.HttpApi;
using CertifiedVersionEngine.DataModel.RulesEngine;
using CertifiedVersionEngine.DataModel.RulesEngine.Actions;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using RulesEngine.Actions;
using RulesEngine.Models;

// Reads a policy from the file in the first argument and exits with code 1 if its data annotations
// fail or if the license arguments are not enum names. It then joins the operating system,
// database server and database client workflows into one rules engine, registers PolicyFailAction
// with the chosen license pair, and runs the named workflow on the input JSON, printing one line
// per rule.
var policy = JsonConvert.DeserializeObject<Policy>(File.ReadAllText(args[0]));
var errors = new List<ValidationResult>();
if (!Validator.TryValidateObject(policy, new ValidationContext(policy), errors, true))
{
    errors.ForEach(x => Console.WriteLine(x.ErrorMessage));
    return 1;
}

LicenseModel licenseModel;
LicenseType licenseType;
try
{
    // JsonConvert.ToString quotes the raw argument so it is read as a JSON string naming an enum
    // member; a name that matches no member raises JsonSerializationException.
    licenseModel = JsonConvert.DeserializeObject<LicenseModel>(JsonConvert.ToString(args[3]));
    licenseType = JsonConvert.DeserializeObject<LicenseType>(JsonConvert.ToString(args[4]));
}
catch (JsonSerializationException)
{
    Console.WriteLine($"Unknown license model or type: \"{args[3]}\", \"{args[4]}\"");
    return 1;
}

// Either database policy may be null and then adds nothing, while the operating system policy is
// used as it is.
var workflows = policy.OperatingSystemPolicy
    .Concat(policy.DatabaseServerPolicy ?? [])
    .Concat(policy.DatabaseClientPolicy ?? [])
    .ToArray();
var settings = new ReSettings
{
    CustomActions = new Dictionary<string, Func<ActionBase>>
    {
        [PolicyFailAction.GetActionName()] = () => new PolicyFailAction(licenseModel, licenseType)
    }
};
var input = JsonConvert.DeserializeObject<ExpandoObject>(args[2], new ExpandoObjectConverter());
foreach (var result in await new RulesEngine.RulesEngine(workflows, settings).ExecuteAllRulesAsync(args[1], input))
{
    // A failed rule whose action output is a PolicyProcedure prints that procedure's action in
    // lower case; a failed rule without such output prints only "failed".
    Console.WriteLine(result.IsSuccess ? $"{result.Rule.RuleName}: passed"
        : result.ActionResult?.Output is PolicyProcedure procedure ? $"{result.Rule.RuleName}: failed, {procedure.Action.ToString().ToLowerInvariant()}"
        : $"{result.Rule.RuleName}: failed");
}
return 0;
