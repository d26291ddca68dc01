/*
 * Works as a RulesEngine action that picks the procedure to apply when a policy fails. Run reads
 * the JSON stored in the action context under GetContextName(), deserializes it to
 * PolicyProcedures, and then returns the entry that best matches the license model and type given
 * to the constructor.
 */
using System.Linq;
using System.Threading.Tasks;
using CertifiedVersionEngine.DataModel.Enums;
using CertifiedVersionEngine.DataModel.Utils;
using Newtonsoft.Json;
using RulesEngine.Actions;
using RulesEngine.Models;

namespace CertifiedVersionEngine.DataModel.RulesEngine.Actions
{
    public class PolicyFailAction : ActionBase
    {
        private readonly LicenseModel _licenseModel;
        private readonly LicenseType _licenseType;

        /// <summary>
        /// These values are fixed per instance and drive both the filter and the ranking in Run.
        /// </summary>
        public PolicyFailAction(LicenseModel licenseModel, LicenseType licenseType)
        {
            _licenseModel = licenseModel;
            _licenseType = licenseType;
        }

        public static string GetActionName()
        {
            return Constants.PolicyFailActionName;
        }

        public static string GetContextName()
        {
            return Constants.PolicyFailActionContext;
        }
        
        public override ValueTask<object> Run(ActionContext context, RuleParameter[] ruleParameters)
        {
            // The value under the context key must be a string of PolicyProcedures JSON.
            var procedures = JsonConvert.DeserializeObject<PolicyProcedures>(context.GetContext<string>(GetContextName()));
            // Entries whose fields match exactly or are Any pass the filter, ranked exact=1,
            // model-only=2, type-only=3, Any/Any=4. For Subscription/Term, a list holding Any/Any,
            // Subscription/Any and Any/Term ranks 4, 2, 3, so Subscription/Any wins. OrderBy is
            // stable, so among equal ranks the earlier entry wins, and if no entry matches the
            // result is null.
            var policyProcedure = procedures.Procedures
                .Where(x => (x.LicenseModel == LicenseModel.Any && x.LicenseType == LicenseType.Any)
                            || (x.LicenseModel == _licenseModel && x.LicenseType == LicenseType.Any)
                            || (x.LicenseModel == _licenseModel && x.LicenseType == _licenseType)
                            || (x.LicenseModel == LicenseModel.Any && x.LicenseType == _licenseType))
                .OrderBy(x => x.LicenseModel == _licenseModel && x.LicenseType == _licenseType ? 1 : 
                    x.LicenseModel == _licenseModel && x.LicenseType == LicenseType.Any ? 2 :
                    x.LicenseModel == LicenseModel.Any && x.LicenseType == _licenseType ? 3 : 4)
                .FirstOrDefault();

            return new ValueTask<object>(policyProcedure);
        }
    }
}
