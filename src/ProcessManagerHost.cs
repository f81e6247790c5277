/*
 * Main builds one host, which owns the runtime's only workflow instance, and disposes it when
 * Enter is pressed, which closes the endpoint. Each operation passes its own name and arguments to
 * WorkflowInstance.Invoke and casts the reply to the contract's return type.
 */
using System;
using System.Configuration;
using System.ServiceModel;
using System.Workflow.Runtime;
using DraraRix.WF.WorkFlow;

namespace DraraRix.WF.Services
{
    /// <summary>
    /// Starts the ProcessManager workflow and hands each call of IProcessManagerServices, served over WCF at the
    /// ServiceAddress setting, to its waiting receive activity.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class ProcessManagerHost : IProcessManagerServices, IDisposable
    {
        private readonly WorkflowInstance workflowInstance;
        private readonly ServiceHost serviceHost;

        public ProcessManagerHost()
        {
            WorkflowRuntime workflowRuntime = new WorkflowRuntime();
            // PolicyFromService looks this service up through its execution context, so it must be
            // added before the workflow runs.
            workflowRuntime.AddService(new RuleSetService());
            workflowInstance = workflowRuntime.CreateWorkflow(typeof(ProcessManager));
            workflowInstance.Start();
            // Passing an instance to ServiceHost needs InstanceContextMode.Single, which the class
            // sets, so every call reaches this object and its one workflow instance.
            serviceHost = new ServiceHost(this);
            serviceHost.AddServiceEndpoint(typeof(IProcessManagerServices), new BasicHttpBinding(), ConfigurationManager.AppSettings["ServiceAddress"]);
            serviceHost.Open();
        }

        public string Start(bool fileToBeArchived)
        {
            return (string)workflowInstance.Invoke("Start", fileToBeArchived);
        }

        public string SwitchOff()
        {
            return (string)workflowInstance.Invoke("SwitchOff");
        }

        public bool IsSwitchedOn()
        {
            return (bool)workflowInstance.Invoke("IsSwitchedOn");
        }

        public void Dispose()
        {
            serviceHost.Close();
        }

        public static void Main()
        {
            using (new ProcessManagerHost())
            {
                Console.WriteLine("Serving IProcessManagerServices at " + ConfigurationManager.AppSettings["ServiceAddress"] + ". Press Enter to stop.");
                Console.ReadLine();
            }
        }
    }
}
