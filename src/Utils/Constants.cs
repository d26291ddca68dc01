/*
 * Gathers the shared strings used by the data model: the product id pattern, validation messages,
 * and the PolicyFailAction name and context key.
 */
namespace CertifiedVersionEngine.DataModel.Utils
{
    public static class Constants
    {
        /// <summary>
        /// (?-i) turns off case-insensitive matching, so only lowercase hex in 8-4-4-4-12 groups
        /// matches, even under IgnoreCase.
        /// </summary>
        public const string GuidRegEx = "(?-i)^[a-f0-9]{8}(-[a-f0-9]{4}){3}-[a-f0-9]{12}$";
        public const string ProductIdRegExErrorMessage = "'ProductId' must be a lowercase hexidecimal UUID, 32-digits, separated by hypens, and not enclosed in braces, e.g. 00000000-0000-0000-0000-000000000000";
        public const string ProceduresDefaultLicenseTypeErrorMessage = "'Procedures' must have a default procedure, i.e. one where LicenseModel = Any and LicenseType = Any";
        public const string ProceduresDistinctLicenseTypesErrorMessage = "'Procedures' must not contain duplicate entries for any license model and license type combination";
        /// <summary>
        /// This is a composite format string: {0} takes the given name and {1} takes the allowed
        /// names.
        /// </summary>
        public const string InvalidWorkflowName = "'WorkflowName' \"{0}\" must be one of \"{1}\"";
        /// <summary>
        /// {0} takes the name of the empty or null workflow collection.
        /// </summary>
        public const string NoWorkflowsErrorMessage = "'{0}' cannot be null or empty";
        public const string NoRulesErrorMessage = "Workflow 'Rules' cannot be null or empty";
        public const string WindowsMajorVersionNumberRangeErrorMessage = "'MajorVersionNumber' must be greater than or equal to 5";
        /// <summary>
        /// The name and context key that PolicyFailAction returns from GetActionName and
        /// GetContextName.
        /// </summary>
        public const string PolicyFailActionName = "PolicyFail";
        /// <summary>
        /// The value stored under this key must hold the JSON that PolicyFailAction.Run
        /// deserializes into PolicyProcedures.
        /// </summary>
        public const string PolicyFailActionContext = "policyFailProcedures";
    }
}
