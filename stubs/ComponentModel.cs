// Stand-in for WF 3.5, which does not run here: the System.Workflow.ComponentModel members that the project calls.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows.Markup;
using System.Workflow.Runtime;
using System.Xaml;
using System.Xml;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/workflow", "System.Workflow.Activities.Rules")]

namespace System.Workflow.ComponentModel
{
    public sealed class DependencyProperty
    {
        public static DependencyProperty Register(string name, Type propertyType, Type ownerType)
        {
            // Ignores the name, type and owner and returns a fresh key, whereas WF's Register
            // keeps them as the property's Name, PropertyType and OwnerType.
            return new DependencyProperty();
        }
    }

    public abstract class DependencyObject
    {
        private readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

        public object GetValue(DependencyProperty dependencyProperty)
        {
            object value;
            return values.TryGetValue(dependencyProperty, out value) ? value : null;
        }

        public void SetValue(DependencyProperty dependencyProperty, object value)
        {
            values[dependencyProperty] = value;
        }

        public void SetBinding(DependencyProperty dependencyProperty, ActivityBind bind)
        {
            values[dependencyProperty] = bind;
        }
    }

    /// <summary>
    /// Only Closed exists here. WF's enum also has states such as Executing, Canceling and
    /// Faulting, for activities that finish later.
    /// </summary>
    public enum ActivityExecutionStatus
    {
        Closed
    }

    public class Activity : DependencyObject
    {
        public string Name { get; set; }

        public CompositeActivity Parent { get; internal set; }

        protected internal virtual ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            return ActivityExecutionStatus.Closed;
        }
    }

    // Runs its children in order, as a sequence does.
    public class CompositeActivity : Activity
    {
        public CompositeActivity()
        {
            Activities = new ActivityCollection { Owner = this };
        }

        public ActivityCollection Activities { get; }

        public bool CanModifyActivities { get; set; }

        protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            // Calls each child's Execute directly and synchronously, whereas WF schedules a child
            // through the execution context and learns of its closing by an event.
            foreach (Activity activity in Activities)
                activity.Execute(executionContext);
            return ActivityExecutionStatus.Closed;
        }
    }

    public sealed class ActivityCollection : Collection<Activity>
    {
        internal CompositeActivity Owner;

        protected override void InsertItem(int index, Activity item)
        {
            item.Parent = Owner;
            base.InsertItem(index, item);
        }
    }

    // Binds to the member at Path of the activity named Name: the given activity or one of its parents.
    public sealed class ActivityBind
    {
        public string Name { get; set; }

        public string Path { get; set; }

        public object GetRuntimeValue(Activity activity)
        {
            while (activity.Name != Name)
                activity = activity.Parent;
            return Members.Get(activity, Path);
        }

        public void SetRuntimeValue(Activity activity, object value)
        {
            while (activity.Name != Name)
                activity = activity.Parent;
            Members.Set(activity, Path, value);
        }
    }

    public sealed class WorkflowParameterBinding : DependencyObject
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(object), typeof(WorkflowParameterBinding));

        public string ParameterName { get; set; }
    }

    public abstract class ActivityCondition
    {
        internal abstract bool Evaluate(Activity activity);
    }

    public sealed class ActivityExecutionContext
    {
        internal WorkflowRuntime Runtime;
        internal WorkflowInstance Instance;

        public T GetService<T>()
        {
            return (T)Runtime.GetService(typeof(T));
        }
    }

    public interface IStartWorkflow
    {
        Guid StartWorkflow(Type workflowType, Dictionary<string, object> namedArgumentValues);
    }

    // Reads and writes a public field or property by name; a value is converted to the member's type.
    internal static class Members
    {
        internal static object Get(object target, string name)
        {
            FieldInfo field = target.GetType().GetField(name);
            return field != null ? field.GetValue(target) : target.GetType().GetProperty(name).GetValue(target, null);
        }

        internal static void Set(object target, string name, object value)
        {
            FieldInfo field = target.GetType().GetField(name);
            PropertyInfo property = target.GetType().GetProperty(name);
            Type type = field != null ? field.FieldType : property.PropertyType;
            if (value is IConvertible && !type.IsInstanceOfType(value))
                value = Convert.ChangeType(value, type);
            if (field != null)
                field.SetValue(target, value);
            else
                property.SetValue(target, value, null);
        }
    }
}

namespace System.Workflow.ComponentModel.Compiler
{
    public interface ITypeProvider
    {
    }
}

namespace System.Workflow.ComponentModel.Serialization
{
    public class WorkflowMarkupSerializer
    {
        public object Deserialize(XmlReader reader)
        {
            // Loads with System.Xaml's XamlServices instead of WF's own markup serializer.
            return XamlServices.Load(reader);
        }
    }
}

namespace System.Workflow.ComponentModel.Design
{
    // No designer member is called: this holds the namespace that the workflows import.
    internal static class DesignNamespace
    {
    }
}
