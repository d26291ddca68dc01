using CertifiedVersionEngine.DataModel.Enums;

namespace CertifiedVersionEngine.DataModel.Validators
{
    /// <summary>
    /// Checks the workflows of the database server policy against DatabaseServerWorkflow.
    /// </summary>
    public class ValidateDatabaseServerPolicyAttribute : ValidatePolicyAttribute<DatabaseServerWorkflow>
    {
    }
}
