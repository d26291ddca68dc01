using CertifiedVersionEngine.DataModel.Enums;

namespace CertifiedVersionEngine.DataModel.Validators
{
    /// <summary>
    /// Checks the workflows of the database client policy against DatabaseClientWorkflow.
    /// </summary>
    public class ValidateDatabaseClientPolicyAttribute : ValidatePolicyAttribute<DatabaseClientWorkflow>
    {
    }
}
