/*
 * BeforeInvoked handlers fill Parameters with member names and values for the new TargetWorkflow
 * instance. AfterInvoked handlers can then read its id from InstanceId.
 */
using System;
using System.Collections.Generic;
using System.Workflow.ComponentModel;

namespace DraraRix.WF.WorkFlow
{
    /// <summary>
    /// Starts TargetWorkflow with the Parameters that BeforeInvoked puts in, new for each run.
    /// </summary>
    public class InvokeWorkflow : Activity
    {
        public Type TargetWorkflow { get; set; }
        public Guid InstanceId { get; set; }
        public Dictionary<string, object> Parameters { get; private set; }

        public event EventHandler BeforeInvoked;
        public event EventHandler AfterInvoked;

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            Parameters = new Dictionary<string, object>();
            BeforeInvoked?.Invoke(this, EventArgs.Empty);
            // IStartWorkflow is looked up through the execution context, so the hosting runtime
            // must provide that service.
            InstanceId = executionContext.GetService<IStartWorkflow>().StartWorkflow(TargetWorkflow, Parameters);
            AfterInvoked?.Invoke(this, EventArgs.Empty);
            return ActivityExecutionStatus.Closed;
        }
    }
}
