// Stand-in for WF 3.5, which does not run here: the System.Workflow.Runtime members that the project calls.
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Workflow.ComponentModel;

namespace System.Workflow.Runtime
{
    public class WorkflowRuntime : IStartWorkflow
    {
        private readonly List<object> services = new List<object>();

        public void AddService(object service)
        {
            services.Add(service);
        }

        public object GetService(Type serviceType)
        {
            return serviceType.IsInstanceOfType(this) ? this : services.Find(serviceType.IsInstanceOfType);
        }

        public WorkflowInstance CreateWorkflow(Type workflowType)
        {
            return CreateWorkflow(workflowType, new Dictionary<string, object>());
        }

        public WorkflowInstance CreateWorkflow(Type workflowType, Dictionary<string, object> namedArgumentValues)
        {
            Activity workflow = (Activity)Activator.CreateInstance(workflowType);
            foreach (KeyValuePair<string, object> argument in namedArgumentValues)
                Members.Set(workflow, argument.Key, argument.Value);
            return new WorkflowInstance { Workflow = workflow, Runtime = this };
        }

        // Runs the workflow to its end before it returns.
        Guid IStartWorkflow.StartWorkflow(Type workflowType, Dictionary<string, object> namedArgumentValues)
        {
            // WF's IStartWorkflow returns once the new instance is started, not when it ends.
            WorkflowInstance instance = CreateWorkflow(workflowType, namedArgumentValues);
            instance.Run();
            return instance.InstanceId;
        }
    }

    public sealed class WorkflowInstance
    {
        internal Activity Workflow;
        internal WorkflowRuntime Runtime;
        private readonly object sync = new object();
        private string waitingFor;
        private OperationCall call;
        private bool ended;

        public Guid InstanceId { get; } = Guid.NewGuid();

        // Runs the workflow on a background thread; an exception ends it and reaches the caller under way.
        public void Start()
        {
            new Thread(() =>
            {
                // The exception is dropped here after Receive has passed it to the waiting caller,
                // whereas WF terminates the instance and raises the runtime's WorkflowTerminated
                // event.
                try
                {
                    Run();
                }
                catch (Exception)
                {
                }
            }) { IsBackground = true }.Start();
        }

        internal void Run()
        {
            try
            {
                Workflow.Execute(new ActivityExecutionContext { Runtime = Runtime, Instance = this });
            }
            finally
            {
                lock (sync)
                {
                    ended = true;
                    Monitor.PulseAll(sync);
                }
            }
        }

        // Hands the inputs to the receive activity waiting for the operation and returns its reply, or refuses the call.
        public object Invoke(string operationName, params object[] inputs)
        {
            // WF's WorkflowInstance has no such method. There, calls reach a workflow through
            // WorkflowServiceHost or EnqueueItem.
            OperationCall current = new OperationCall { Inputs = inputs };
            lock (sync)
            {
                while (waitingFor == null && !ended)
                    Monitor.Wait(sync);
                if (waitingFor != operationName)
                    throw new InvalidOperationException("The workflow instance is not waiting for the operation " + operationName + ".");
                waitingFor = null;
                call = current;
                Monitor.PulseAll(sync);
                while (!current.Done)
                    Monitor.Wait(sync);
            }
            if (current.Error != null)
                ExceptionDispatchInfo.Capture(current.Error).Throw();
            return current.Reply;
        }

        // Waits for a call of the operation and replies with what serve returns or throws.
        internal void Receive(string operationName, Func<object[], object> serve)
        {
            OperationCall received;
            lock (sync)
            {
                waitingFor = operationName;
                Monitor.PulseAll(sync);
                while (call == null)
                    Monitor.Wait(sync);
                received = call;
                call = null;
            }
            try
            {
                received.Reply = serve(received.Inputs);
            }
            catch (Exception exception)
            {
                received.Error = exception;
                throw;
            }
            finally
            {
                lock (sync)
                {
                    received.Done = true;
                    Monitor.PulseAll(sync);
                }
            }
        }
    }

    internal sealed class OperationCall
    {
        public object[] Inputs;
        public object Reply;
        public Exception Error;
        public bool Done;
    }
}
