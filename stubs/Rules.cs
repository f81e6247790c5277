// Stand-in for WF 3.5, which does not run here: the System.Workflow.Activities.Rules members that the project calls.
// Rules are read from WF's XAML format; their System.CodeDom expressions and statements are evaluated by reflection.
using System.CodeDom;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Serialization;
using System.Xml;

namespace System.Workflow.Activities.Rules
{
    // Evaluates the named condition of the resource "<workflow type name>.rules" beside the root workflow's type.
    public sealed class RuleConditionReference : ActivityCondition
    {
        public string ConditionName { get; set; }

        internal override bool Evaluate(Activity activity)
        {
            while (activity.Parent != null)
                activity = activity.Parent;
            Type workflowType = activity.GetType();
            using (XmlReader reader = XmlReader.Create(workflowType.Assembly.GetManifestResourceStream(workflowType, workflowType.Name + ".rules")))
            {
                RuleDefinitions definitions = (RuleDefinitions)new WorkflowMarkupSerializer().Deserialize(reader);
                return definitions.Conditions.Find(condition => condition.Name == ConditionName).Evaluate(new RuleExecution(new RuleValidation(workflowType, null), activity));
            }
        }
    }

    public sealed class RuleDefinitions
    {
        public List<RuleExpressionCondition> Conditions { get; } = new List<RuleExpressionCondition>();
    }

    public sealed class RuleExpressionCondition
    {
        public string Name { get; set; }

        public CodeExpression Expression { get; set; }

        public bool Evaluate(RuleExecution execution)
        {
            return (bool)CodeDomEvaluator.Evaluate(Expression, execution);
        }
    }

    public sealed class RuleStatementAction
    {
        public CodeStatement CodeDomStatement { get; set; }
    }

    public sealed class Rule
    {
        public string Name { get; set; }

        public int Priority { get; set; }

        public RuleExpressionCondition Condition { get; set; }

        public List<RuleStatementAction> ThenActions { get; } = new List<RuleStatementAction>();

        public List<RuleStatementAction> ElseActions { get; } = new List<RuleStatementAction>();
    }

    public sealed class RuleSet
    {
        public string Name { get; set; }

        public List<Rule> Rules { get; } = new List<Rule>();

        // Runs the rules by priority, highest first: the condition, then its ThenActions or ElseActions.
        public void Execute(RuleExecution ruleExecution)
        {
            // Each rule runs once, in priority order, whereas WF by default chains forward and
            // runs a rule again when a later action changes a member that its condition reads.
            foreach (Rule rule in Rules.OrderByDescending(rule => rule.Priority))
                foreach (RuleStatementAction action in rule.Condition.Evaluate(ruleExecution) ? rule.ThenActions : rule.ElseActions)
                    CodeDomEvaluator.Execute(action.CodeDomStatement, ruleExecution);
        }
    }

    public sealed class RuleExecution
    {
        public RuleExecution(RuleValidation validation, object thisObject)
        {
            Validation = validation;
            ThisObject = thisObject;
        }

        public RuleValidation Validation { get; }

        public object ThisObject { get; }
    }

    public sealed class RuleValidation
    {
        public RuleValidation(Type thisType, ITypeProvider typeProvider)
        {
            ThisType = thisType;
        }

        public Type ThisType { get; }
    }

    internal static class CodeDomEvaluator
    {
        internal static object Evaluate(CodeExpression expression, RuleExecution execution)
        {
            switch (expression)
            {
                case CodeThisReferenceExpression _:
                    return execution.ThisObject;
                case CodePrimitiveExpression primitive:
                    return primitive.Value;
                case CodeFieldReferenceExpression field:
                    return Members.Get(Evaluate(field.TargetObject, execution), field.FieldName);
                case CodePropertyReferenceExpression property:
                    return Members.Get(Evaluate(property.TargetObject, execution), property.PropertyName);
                case CodeMethodInvokeExpression invoke:
                    return Invoke(invoke, execution);
                case CodeBinaryOperatorExpression binary when binary.Operator == CodeBinaryOperatorType.Add:
                    // Both sides are converted to double, so adding two integers gives a double,
                    // whereas WF's rules keep the integer type.
                    return Convert.ToDouble(Evaluate(binary.Left, execution)) + Convert.ToDouble(Evaluate(binary.Right, execution));
                case CodeBinaryOperatorExpression binary when binary.Operator == CodeBinaryOperatorType.GreaterThan:
                    return Convert.ToDouble(Evaluate(binary.Left, execution)) > Convert.ToDouble(Evaluate(binary.Right, execution));
            }
            // Only this, literals, member reads, method calls, addition and greater-than are
            // evaluated. WF's rules also handle operators such as subtraction, equality and the
            // boolean ones.
            throw new NotSupportedException(expression.GetType().Name);
        }

        internal static void Execute(CodeStatement statement, RuleExecution execution)
        {
            CodeAssignStatement assign = statement as CodeAssignStatement;
            if (assign == null)
                Evaluate(((CodeExpressionStatement)statement).Expression, execution);
            else if (assign.Left is CodeFieldReferenceExpression field)
                Members.Set(Evaluate(field.TargetObject, execution), field.FieldName, Evaluate(assign.Right, execution));
            else if (assign.Left is CodePropertyReferenceExpression property)
                Members.Set(Evaluate(property.TargetObject, execution), property.PropertyName, Evaluate(assign.Right, execution));
        }

        // The target's public method of that name, else an extension method of the assembly of the type the rules run against.
        private static object Invoke(CodeMethodInvokeExpression invoke, RuleExecution execution)
        {
            object target = Evaluate(invoke.Method.TargetObject, execution);
            string name = invoke.Method.MethodName;
            List<object> arguments = invoke.Parameters.Cast<CodeExpression>().Select(parameter => Evaluate(parameter, execution)).ToList();
            MethodInfo method = target.GetType().GetMethods().FirstOrDefault(m => m.Name == name && m.GetParameters().Length == arguments.Count);
            if (method != null)
                return method.Invoke(target, arguments.ToArray());
            arguments.Insert(0, target);
            method = execution.Validation.ThisType.Assembly.GetTypes().SelectMany(type => type.GetMethods(BindingFlags.Public | BindingFlags.Static))
                .First(m => m.Name == name && m.IsDefined(typeof(ExtensionAttribute)) && m.GetParameters().Length == arguments.Count && m.GetParameters()[0].ParameterType.IsInstanceOfType(target));
            return method.Invoke(null, arguments.ToArray());
        }
    }
}
