using CertifiedVersionEngine.DataModel.Enums;

namespace CertifiedVersionEngine.DataModel.Validators
{
    /// <summary>
    /// Checks the workflows of the operating system policy against OperatingSystemWorkflow.
    /// </summary>
    public class ValidateOperatingSystemPolicyAttribute : ValidatePolicyAttribute<OperatingSystemWorkflow>
    {
    }
}
