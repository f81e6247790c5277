/*
 * Loads a versioned rule set, runs its rules against the whole workflow, and then raises
 * AfterPolicyApplied so its handlers see the values the rules changed.
 */
using System;
using System.Workflow.ComponentModel;
using System.Workflow.Activities.Rules;

namespace DraraRix.WF.WorkFlow
{
    /// <summary>
    /// Executes the named rule set of the RuleSetService against the root workflow activity.
    /// </summary>
    public class PolicyFromService : Activity
    {
        public string RuleSetName { get; set; }
        public int MajorVersion { get; set; }
        public int MinorVersion { get; set; }

        public event EventHandler AfterPolicyApplied;

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            Activity rootActivity = this;
            // Climbing to the root lets the rules read and set the workflow's own members,
            // wherever this activity is nested.
            while (rootActivity.Parent != null)
                rootActivity = rootActivity.Parent;
            // With both versions left at 0, RuleSetService reads the unversioned "name.rules"
            // file.
            RuleSet ruleSet = executionContext.GetService<RuleSetService>().GetRuleSet(RuleSetName, MajorVersion, MinorVersion);
            ruleSet.Execute(new RuleExecution(new RuleValidation(rootActivity.GetType(), null), rootActivity));
            AfterPolicyApplied?.Invoke(this, EventArgs.Empty);
            return ActivityExecutionStatus.Closed;
        }
    }
}
