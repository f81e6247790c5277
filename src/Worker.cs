/*
 * Processes the single order passed in through the Order property. When initialised it creates an
 * OrderDataManager, then runs intialiseWorker to trace and indent, applies the ShipmentCostRule
 * policy, and finally runs SaveOrder to store the order.
 */
using System;
using System.ComponentModel.Design;
using System.Linq;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Serialization;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Design;
using System.Workflow.Runtime;
using System.Workflow.Activities;
using System.Workflow.Activities.Rules;
using System.Diagnostics;
using DraraRix.WF.DataManager;

namespace DraraRix.WF.Services
{
    public sealed partial class Worker : SequentialWorkflowActivity
    {
        /// <summary>
        /// Set in Worker_Initialized and used by SaveOrder, so it exists before any child activity
        /// runs.
        /// </summary>
        OrderDataManager orderDataManager;
		
		public Worker()
		{
			InitializeComponent();
		}


        private void intialiseWorker_ExecuteCode(object sender, EventArgs e)
        {

            Trace.Indent();
            Trace.WriteLine("Processing order with id " + Order.PreOrderId);
         }

        private void Worker_Initialized(object sender, EventArgs e)
        {
            orderDataManager = new OrderDataManager();
        }

        public void PrintMessage(string message)
        {
            Trace.WriteLine(message);
        }
    
        private void SaveOrder_ExecuteCode(object sender, EventArgs e)
        {
            orderDataManager.SaveOrderDetails(this.Order);
            // Matches the Indent in intialiseWorker so the next order's trace output starts at the
            // outer level.
            Trace.Unindent();
        }

    }
}
