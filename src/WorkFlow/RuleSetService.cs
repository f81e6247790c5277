using System.Configuration;
using System.IO;
using System.Workflow.Activities.Rules;
using System.Workflow.ComponentModel.Serialization;
using System.Xml;

namespace DraraRix.WF.WorkFlow
{
    /// <summary>
    /// Reads rule sets from the folder at the RuleSetLocation setting: version 0.0, the current one, from
    /// "name.rules", another from "name.major.minor.rules".
    /// </summary>
    public class RuleSetService
    {
        public RuleSet GetRuleSet(string ruleSetName, int majorVersion, int minorVersion)
        {
            string fileName = majorVersion == 0 && minorVersion == 0 ? ruleSetName : string.Join(".", ruleSetName, majorVersion, minorVersion);
            using (XmlReader reader = XmlReader.Create(Path.Combine(ConfigurationManager.AppSettings["RuleSetLocation"], fileName + ".rules")))
                return (RuleSet)new WorkflowMarkupSerializer().Deserialize(reader);
        }
    }
}
