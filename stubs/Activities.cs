// Stand-in for WF 3.5, which does not run here: the System.Workflow.Activities members that the project calls.
using System.Collections.Generic;
using System.Reflection;
using System.Workflow.ComponentModel;

namespace System.Workflow.Activities
{
    public class SequentialWorkflowActivity : CompositeActivity
    {
        public event EventHandler Initialized;

        protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            Initialized?.Invoke(this, EventArgs.Empty);
            return base.Execute(executionContext);
        }
    }

    public sealed class CodeActivity : Activity
    {
        public event EventHandler ExecuteCode;

        protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            ExecuteCode?.Invoke(this, EventArgs.Empty);
            return ActivityExecutionStatus.Closed;
        }
    }

    public sealed class WhileActivity : CompositeActivity
    {
        public ActivityCondition Condition { get; set; }

        protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            // Runs the same child objects again on each pass, whereas WF's WhileActivity runs a
            // fresh copy of its single child in a new execution context for each iteration.
            while (Condition.Evaluate(this))
                base.Execute(executionContext);
            return ActivityExecutionStatus.Closed;
        }
    }

    public sealed class IfElseActivity : CompositeActivity
    {
        // Runs the first branch whose condition holds; a branch with no condition always holds.
        protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            foreach (IfElseBranchActivity branch in Activities)
                if (branch.Condition == null || branch.Condition.Evaluate(branch))
                    return branch.Execute(executionContext);
            return ActivityExecutionStatus.Closed;
        }
    }

    public sealed class IfElseBranchActivity : CompositeActivity
    {
        public ActivityCondition Condition { get; set; }
    }

    public sealed class ConditionalEventArgs : EventArgs
    {
        public bool Result { get; set; }
    }

    public sealed class CodeCondition : ActivityCondition
    {
        public event EventHandler<ConditionalEventArgs> Condition;

        internal override bool Evaluate(Activity activity)
        {
            ConditionalEventArgs e = new ConditionalEventArgs();
            Condition(activity, e);
            return e.Result;
        }
    }

    public sealed class TypedOperationInfo
    {
        public Type ContractType { get; set; }

        public string Name { get; set; }
    }

    public sealed class WorkflowServiceAttributes
    {
        public string ConfigurationName { get; set; }

        public string Name { get; set; }
    }

    public sealed class ReceiveActivity : CompositeActivity
    {
        public static readonly DependencyProperty WorkflowServiceAttributesProperty = DependencyProperty.Register("WorkflowServiceAttributes", typeof(WorkflowServiceAttributes), typeof(ReceiveActivity));

        public bool CanCreateInstance { get; set; }

        public List<WorkflowParameterBinding> ParameterBindings { get; } = new List<WorkflowParameterBinding>();

        public TypedOperationInfo ServiceOperationInfo { get; set; }

        // Sets the members bound to the call's parameters, runs the children and replies with the "(ReturnValue)" one.
        protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            // Serves calls that WorkflowInstance.Invoke hands over within the process. WF's
            // ReceiveActivity takes WCF messages through a WorkflowServiceHost, and
            // CanCreateInstance, which there lets a message create an instance, is ignored here.
            executionContext.Instance.Receive(ServiceOperationInfo.Name, inputs =>
            {
                ParameterInfo[] parameters = ServiceOperationInfo.ContractType.GetMethod(ServiceOperationInfo.Name).GetParameters();
                foreach (WorkflowParameterBinding binding in ParameterBindings)
                {
                    int index = Array.FindIndex(parameters, parameter => parameter.Name == binding.ParameterName);
                    if (index >= 0)
                        ((ActivityBind)binding.GetValue(WorkflowParameterBinding.ValueProperty)).SetRuntimeValue(this, inputs[index]);
                }
                base.Execute(executionContext);
                WorkflowParameterBinding returnValue = ParameterBindings.Find(binding => binding.ParameterName == "(ReturnValue)");
                return returnValue == null ? null : ((ActivityBind)returnValue.GetValue(WorkflowParameterBinding.ValueProperty)).GetRuntimeValue(this);
            });
            return ActivityExecutionStatus.Closed;
        }
    }
}
