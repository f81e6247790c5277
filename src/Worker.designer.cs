namespace DraraRix.WF.Services {
    using System;
    
    
    public sealed partial class Worker : global::System.Workflow.Activities.SequentialWorkflowActivity {
        
        public static global::System.Workflow.ComponentModel.DependencyProperty OrderProperty = global::System.Workflow.ComponentModel.DependencyProperty.Register("Order", typeof(global::DraraRix.WF.DataManager.OrderDetail), typeof(DraraRix.WF.Services.Worker));
        
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Category("Input")]
        [System.ComponentModel.Description("Order to be processed")]
        public global::DraraRix.WF.DataManager.OrderDetail Order {
            get {
                return ((global::DraraRix.WF.DataManager.OrderDetail)(base.GetValue(DraraRix.WF.Services.Worker.OrderProperty)));
            }
            set {
                base.SetValue(DraraRix.WF.Services.Worker.OrderProperty, value);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeComponent() {
            this.CanModifyActivities = true;
            this.SaveOrder = new global::System.Workflow.Activities.CodeActivity();
            this.ShipmentCostRule = new global::DraraRix.WF.WorkFlow.PolicyFromService();
            this.intialiseWorker = new global::System.Workflow.Activities.CodeActivity();
            // 
            // SaveOrder
            // 
            this.SaveOrder.Name = "SaveOrder";
            this.SaveOrder.ExecuteCode += new System.EventHandler(this.SaveOrder_ExecuteCode);
            // 
            // ShipmentCostRule
            // 
            this.ShipmentCostRule.MajorVersion = 0;
            this.ShipmentCostRule.MinorVersion = 0;
            this.ShipmentCostRule.Name = "ShipmentCostRule";
            this.ShipmentCostRule.RuleSetName = "ShipmentCostRule";
            // 
            // intialiseWorker
            // 
            this.intialiseWorker.Name = "intialiseWorker";
            this.intialiseWorker.ExecuteCode += new System.EventHandler(this.intialiseWorker_ExecuteCode);
            // 
            // Worker
            // 
            this.Activities.Add(this.intialiseWorker);
            this.Activities.Add(this.ShipmentCostRule);
            this.Activities.Add(this.SaveOrder);
            this.Name = "Worker";
            this.Initialized += new System.EventHandler(this.Worker_Initialized);
            this.CanModifyActivities = false;
        }
        
        private global::DraraRix.WF.WorkFlow.PolicyFromService ShipmentCostRule;
        
        private global::System.Workflow.Activities.CodeActivity SaveOrder;
        
        private global::System.Workflow.Activities.CodeActivity intialiseWorker;
    }
}
