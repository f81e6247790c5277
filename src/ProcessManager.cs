/*
 * Runs as a long-lived workflow service. First switchOn sets SwitchedOn, then a loop governed by
 * the SwitchedOn rule condition waits for each Start call, and a SwitchOff receive follows once
 * that loop ends. Each Start call parses the input sheet into RawOrders, runs the archive branch
 * when asked, applies the DataQuality policy, then moves Orders into OrderQueue. It then invokes
 * one Worker workflow per dequeued order until the WhileAllOrdersProcessed rule stops the loop.
 * Start's argument lands in FileToBeArchived, and its reply is ProcessResult.
 */
using System;
using System.ComponentModel.Design;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Serialization;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Design;
using System.Workflow.Runtime;
using System.Workflow.Activities;
using System.Workflow.Activities.Rules;
using System.Data;
using System.Diagnostics;
using DraraRix.WF.DataManager;
using DraraRix.WF.Common;
using DraraRix.WF.WorkFlow;
using System.Configuration;


namespace DraraRix.WF.Services
{
    public sealed partial class ProcessManager : SequentialWorkflowActivity
    {
        /// <summary>
        /// Bound to Start's return value, so the caller receives whatever this holds when the
        /// receive activity completes.
        /// </summary>
        public string ProcessResult;
        /// <summary>
        /// Bound to Start's fileToBeArchived parameter and read by the ifToBeArchived branch
        /// condition.
        /// </summary>
        public bool FileToBeArchived;
        public bool SwitchedOn;
        public Guid ThisProcessId;
        /// <summary>
        /// Filled from Orders after the DataQuality policy runs; each Worker invocation removes one
        /// entry.
        /// </summary>
        public Queue<OrderDetail> OrderQueue;
        public List<OrderDetail> RawOrders;
        public List<OrderDetail> Orders;
        public List<int> OrdersProcessed;
        public int RecordPointer;

        public ProcessManager()
        {
            InitializeComponent();
            RawOrders = new List<OrderDetail>();
            Orders = new List<OrderDetail>();
            OrderQueue = new Queue<OrderDetail>();
            OrdersProcessed = new List<int>();
        }

        private void switchOn_ExecuteCode(object sender, EventArgs e)
        {
            SwitchedOn = true;
        }     

        /// <summary>
        /// RawOrders is cleared first, so each Start call processes the file's rows as they are then.
        /// </summary>
        private void initialiseProcess_ExecuteCode(object sender, EventArgs e)
        {
            RawOrders.Clear();
            ParseInputFile();

            Trace.WriteLine("Intialized, records = " + RawOrders.Count);
            ProcessResult = "";
        }

        /// <summary>
        /// Dequeue throws on an empty queue, so this relies on the WhileAllOrdersProcessed rule
        /// ending the loop once OrderQueue is empty.
        /// </summary>
        private void invokeWorker_BeforeInvoked(object sender, EventArgs e)
        {
            // The parameter named Order is the one the Worker workflow exposes as its Order
            // property.
            OrderDetail orderDetail = OrderQueue.Dequeue();
            Trace.WriteLine("Sending order " + orderDetail.PreOrderId + " to get processed.");
            (sender as InvokeWorkflow).Parameters.Add("Order", orderDetail);
        }

        private void invokeWorker_AfterInvoked(object sender, EventArgs e)
        {
            Guid processId = (sender as InvokeWorkflow).InstanceId;
            Trace.WriteLine("Current worker process id " + processId);
        }

        /// <summary>
        /// When false, the empty elseSkipArchive branch runs and no archive step happens.
        /// </summary>
        private void ifToBeArchived_ExecuteCode(object sender, ConditionalEventArgs e)
        {
            e.Result = this.FileToBeArchived;
        }

        private void ifZippedArchive_ExecuteCode(object sender, ConditionalEventArgs e)
        {
            // Always true, so CheckArchiveType always runs ZipFile and never the empty else
            // branch.
            e.Result = true;
        }

        private void ZipFile_ExecuteCode(object sender, EventArgs e)
        {
            Trace.WriteLine("Zipping file.");
        }

        private void ArchiveFile_ExecuteCode(object sender, EventArgs e)
        {
            Trace.WriteLine("Archiving file.");
        }

        private void cleanupArchive_ExecuteCode(object sender, EventArgs e)
        {
            Trace.WriteLine("Cleaning up archive process.");
        }

        private void DataQuality_AfterPolicyApplied(object sender, EventArgs e)
        {
            // Orders are enqueued in list order, so Workers receive them in that sequence.
            foreach (OrderDetail order in Orders)
                OrderQueue.Enqueue(order);
            Trace.WriteLine(string.Format("Data quality rule applied. {0} orders enqueued.", OrderQueue.Count));
        }


       
        

        #region Utility Methods
        /// <summary>
        /// Reads the Preorders sheet of the file named by the InputFileLocation setting and stops
        /// at the first row whose first cell is empty. For example, cells 17, 4, 25.5, 2, 1, 3.75
        /// give PreOrderId 17, MemberId 4, Amount 25.5, Weight 2, Oversize true and ShippingCost
        /// 3.75.
        /// </summary>
        private void ParseInputFile()
        {
            ExcelToDataTable preordersFile = new ExcelToDataTable(ConfigurationManager.AppSettings["InputFileLocation"]);
            DataTable preordersTable = preordersFile.GetDataTable("*", "Preorders");
            for (int row = 0; row < preordersTable.Rows.Count; row++)
            {
                if (preordersTable.Rows[row][0].ToString() == string.Empty)
                    break;
                OrderDetail order = new OrderDetail();
                // int.Parse and double.Parse throw on non-numeric text, which ends the parse
                // part-way through.
                order.PreOrderId = int.Parse(preordersTable.Rows[row][0].ToString());
                order.MemberId = int.Parse(preordersTable.Rows[row][1].ToString());
                order.Amount = double.Parse(preordersTable.Rows[row][2].ToString());
                order.Weight = double.Parse(preordersTable.Rows[row][3].ToString());
                // Only the exact text "1" marks an order as oversize; any other value gives false.
                order.Oversize = preordersTable.Rows[row][4].ToString() == "1";
                order.ShippingCost = double.Parse(preordersTable.Rows[row][5].ToString());
                RawOrders.Add(order);
            }
        }
        #endregion        
    }
}
