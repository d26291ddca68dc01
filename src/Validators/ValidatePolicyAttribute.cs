/*
 * Validates one policy list as a data annotation. For each workflow it checks the name against the
 * member names of TWorkflow and requires at least one rule. For each rule whose failure action is
 * the PolicyFail action, it deserializes the procedures JSON from the action context and validates
 * that too. The first problem found ends the check and is returned as the only error, tied to the
 * annotated property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using CertifiedVersionEngine.DataModel.RulesEngine;
using CertifiedVersionEngine.DataModel.Utils;
using Newtonsoft.Json;
using global::RulesEngine.Models;

namespace CertifiedVersionEngine.DataModel.Validators
{
    /// <summary>
    /// Checks each workflow of a policy: its name must be one of TWorkflow's names, it must have
    /// rules, and each rule that fails over to PolicyFail must carry valid procedures.
    /// </summary>
    public abstract class ValidatePolicyAttribute<TWorkflow> : ValidationAttribute where TWorkflow : struct, Enum
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var memberNames = new[] { validationContext.MemberName };
            var names = Enum.GetNames<TWorkflow>();
            // A null value, or a value that is not a workflow sequence, yields no workflows and
            // passes, leaving null to Required.
            foreach (var workflow in value as IEnumerable<Workflow> ?? Enumerable.Empty<Workflow>())
            {
                // The names are compared with case, so "windows" fails where "Windows" passes.
                if (!names.Contains(workflow.WorkflowName))
                    return new ValidationResult(string.Format(Constants.InvalidWorkflowName, workflow.WorkflowName,
                        string.Join(", ", names)), memberNames);
                if (workflow.Rules == null || !workflow.Rules.Any())
                    return new ValidationResult(Constants.NoRulesErrorMessage, memberNames);
                foreach (var rule in workflow.Rules.Where(x => x.Actions?.OnFailure?.Name == Constants.PolicyFailActionName))
                {
                    var json = rule.Actions.OnFailure.Context?.GetValueOrDefault(Constants.PolicyFailActionContext) as string;
                    // No context, no procedures entry, or JSON that reads as null gives an empty
                    // PolicyProcedures, whose null Procedures then fails Required, as the test
                    // with an empty context expects.
                    var procedures = (json == null ? null : JsonConvert.DeserializeObject<PolicyProcedures>(json)) ?? new PolicyProcedures();
                    var results = new List<ValidationResult>();
                    if (!Validator.TryValidateObject(procedures, new ValidationContext(procedures), results, true))
                        return new ValidationResult(results[0].ErrorMessage, memberNames);
                }
            }
            return ValidationResult.Success;
        }
    }
}
