namespace DraraRix.WF.Services {
    using System;
    
    
    public sealed partial class ProcessManager : global::System.Workflow.Activities.SequentialWorkflowActivity {
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeComponent() {
            this.CanModifyActivities = true;
            this.invokeWorker = new global::DraraRix.WF.WorkFlow.InvokeWorkflow();
            this.whileAllProcessed = new global::System.Workflow.Activities.WhileActivity();
            this.DataQuality = new global::DraraRix.WF.WorkFlow.PolicyFromService();
            this.cleanupArchive = new global::System.Workflow.Activities.CodeActivity();
            this.ifElseActivityArchiveFile = new global::System.Workflow.Activities.IfElseActivity();
            this.initialiseProcess = new global::System.Workflow.Activities.CodeActivity();
            this.receiveActivityStarter = new global::System.Workflow.Activities.ReceiveActivity();
            this.switchOff = new global::System.Workflow.Activities.ReceiveActivity();
            this.whileSwitchedOn = new global::System.Workflow.Activities.WhileActivity();
            this.switchOn = new global::System.Workflow.Activities.CodeActivity();
            this.ZipFile = new global::System.Workflow.Activities.CodeActivity();
            this.elseNotZippedArchive = new global::System.Workflow.Activities.IfElseBranchActivity();
            this.ifZippedArchive = new global::System.Workflow.Activities.IfElseBranchActivity();
            this.ArchiveFile = new global::System.Workflow.Activities.CodeActivity();
            this.CheckArchiveType = new global::System.Workflow.Activities.IfElseActivity();
            this.elseSkipArchive = new global::System.Workflow.Activities.IfElseBranchActivity();
            this.ifToBeArchived = new global::System.Workflow.Activities.IfElseBranchActivity();
            // 
            // ZipFile
            // 
            this.ZipFile.Name = "ZipFile";
            this.ZipFile.ExecuteCode += new System.EventHandler(this.ZipFile_ExecuteCode);
            // 
            // elseNotZippedArchive
            // 
            this.elseNotZippedArchive.Name = "elseNotZippedArchive";
            // 
            // ifZippedArchive
            // 
            this.ifZippedArchive.Activities.Add(this.ZipFile);
            global::System.Workflow.Activities.CodeCondition codecondition1 = new global::System.Workflow.Activities.CodeCondition();
            codecondition1.Condition += new System.EventHandler<global::System.Workflow.Activities.ConditionalEventArgs>(this.ifZippedArchive_ExecuteCode);
            this.ifZippedArchive.Condition = codecondition1;
            this.ifZippedArchive.Name = "ifZippedArchive";
            // 
            // ArchiveFile
            // 
            this.ArchiveFile.Name = "ArchiveFile";
            this.ArchiveFile.ExecuteCode += new System.EventHandler(this.ArchiveFile_ExecuteCode);
            // 
            // CheckArchiveType
            // 
            this.CheckArchiveType.Activities.Add(this.ifZippedArchive);
            this.CheckArchiveType.Activities.Add(this.elseNotZippedArchive);
            this.CheckArchiveType.Name = "CheckArchiveType";
            // 
            // invokeWorker
            // 
            this.invokeWorker.InstanceId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.invokeWorker.Name = "invokeWorker";
            this.invokeWorker.TargetWorkflow = typeof(global::DraraRix.WF.Services.Worker);
            this.invokeWorker.BeforeInvoked += new System.EventHandler(this.invokeWorker_BeforeInvoked);
            this.invokeWorker.AfterInvoked += new System.EventHandler(this.invokeWorker_AfterInvoked);
            // 
            // elseSkipArchive
            // 
            this.elseSkipArchive.Name = "elseSkipArchive";
            // 
            // ifToBeArchived
            // 
            this.ifToBeArchived.Activities.Add(this.CheckArchiveType);
            this.ifToBeArchived.Activities.Add(this.ArchiveFile);
            global::System.Workflow.Activities.CodeCondition codecondition2 = new global::System.Workflow.Activities.CodeCondition();
            codecondition2.Condition += new System.EventHandler<global::System.Workflow.Activities.ConditionalEventArgs>(this.ifToBeArchived_ExecuteCode);
            this.ifToBeArchived.Condition = codecondition2;
            this.ifToBeArchived.Name = "ifToBeArchived";
            // 
            // whileAllProcessed
            // 
            this.whileAllProcessed.Activities.Add(this.invokeWorker);
            global::System.Workflow.Activities.Rules.RuleConditionReference ruleconditionreference1 = new global::System.Workflow.Activities.Rules.RuleConditionReference();
            ruleconditionreference1.ConditionName = "WhileAllOrdersProcessed";
            this.whileAllProcessed.Condition = ruleconditionreference1;
            this.whileAllProcessed.Name = "whileAllProcessed";
            // 
            // DataQuality
            // 
            this.DataQuality.AfterPolicyApplied += new System.EventHandler(this.DataQuality_AfterPolicyApplied);
            this.DataQuality.MajorVersion = 0;
            this.DataQuality.MinorVersion = 0;
            this.DataQuality.Name = "DataQuality";
            this.DataQuality.RuleSetName = "DataQuality";
            // 
            // cleanupArchive
            // 
            this.cleanupArchive.Name = "cleanupArchive";
            this.cleanupArchive.ExecuteCode += new System.EventHandler(this.cleanupArchive_ExecuteCode);
            // 
            // ifElseActivityArchiveFile
            // 
            this.ifElseActivityArchiveFile.Activities.Add(this.ifToBeArchived);
            this.ifElseActivityArchiveFile.Activities.Add(this.elseSkipArchive);
            this.ifElseActivityArchiveFile.Name = "ifElseActivityArchiveFile";
            // 
            // initialiseProcess
            // 
            this.initialiseProcess.Name = "initialiseProcess";
            this.initialiseProcess.ExecuteCode += new System.EventHandler(this.initialiseProcess_ExecuteCode);
            // 
            // receiveActivityStarter
            // 
            this.receiveActivityStarter.Activities.Add(this.initialiseProcess);
            this.receiveActivityStarter.Activities.Add(this.ifElseActivityArchiveFile);
            this.receiveActivityStarter.Activities.Add(this.cleanupArchive);
            this.receiveActivityStarter.Activities.Add(this.DataQuality);
            this.receiveActivityStarter.Activities.Add(this.whileAllProcessed);
            this.receiveActivityStarter.CanCreateInstance = true;
            this.receiveActivityStarter.Name = "receiveActivityStarter";
            global::System.Workflow.ComponentModel.WorkflowParameterBinding workflowparameterbinding1 = new global::System.Workflow.ComponentModel.WorkflowParameterBinding();
            workflowparameterbinding1.ParameterName = "(ReturnValue)";
            global::System.Workflow.ComponentModel.ActivityBind activitybind1 = new global::System.Workflow.ComponentModel.ActivityBind();
            activitybind1.Name = "ProcessManager";
            activitybind1.Path = "ProcessResult";
            workflowparameterbinding1.SetBinding(global::System.Workflow.ComponentModel.WorkflowParameterBinding.ValueProperty, activitybind1);
            global::System.Workflow.ComponentModel.WorkflowParameterBinding workflowparameterbinding3 = new global::System.Workflow.ComponentModel.WorkflowParameterBinding();
            workflowparameterbinding3.ParameterName = "fileToBeArchived";
            global::System.Workflow.ComponentModel.ActivityBind activitybind3 = new global::System.Workflow.ComponentModel.ActivityBind();
            activitybind3.Name = "ProcessManager";
            activitybind3.Path = "FileToBeArchived";
            workflowparameterbinding3.SetBinding(global::System.Workflow.ComponentModel.WorkflowParameterBinding.ValueProperty, activitybind3);
            this.receiveActivityStarter.ParameterBindings.Add(workflowparameterbinding1);
            this.receiveActivityStarter.ParameterBindings.Add(workflowparameterbinding3);
            global::System.Workflow.Activities.TypedOperationInfo typedoperationinfo1 = new global::System.Workflow.Activities.TypedOperationInfo();
            typedoperationinfo1.ContractType = typeof(global::DraraRix.WF.Services.IProcessManagerServices);
            typedoperationinfo1.Name = "Start";
            this.receiveActivityStarter.ServiceOperationInfo = typedoperationinfo1;
            // 
            // switchOff
            // 
            this.switchOff.Name = "switchOff";
            global::System.Workflow.Activities.TypedOperationInfo typedoperationinfo2 = new global::System.Workflow.Activities.TypedOperationInfo();
            typedoperationinfo2.ContractType = typeof(global::DraraRix.WF.Services.IProcessManagerServices);
            typedoperationinfo2.Name = "SwitchOff";
            this.switchOff.ServiceOperationInfo = typedoperationinfo2;
            // 
            // whileSwitchedOn
            // 
            this.whileSwitchedOn.Activities.Add(this.receiveActivityStarter);
            global::System.Workflow.Activities.Rules.RuleConditionReference ruleconditionreference2 = new global::System.Workflow.Activities.Rules.RuleConditionReference();
            ruleconditionreference2.ConditionName = "SwitchedOn";
            this.whileSwitchedOn.Condition = ruleconditionreference2;
            this.whileSwitchedOn.Name = "whileSwitchedOn";
            // 
            // switchOn
            // 
            this.switchOn.Name = "switchOn";
            this.switchOn.ExecuteCode += new System.EventHandler(this.switchOn_ExecuteCode);
            global::System.Workflow.Activities.WorkflowServiceAttributes workflowserviceattributes1 = new global::System.Workflow.Activities.WorkflowServiceAttributes();
            workflowserviceattributes1.ConfigurationName = "Workflow1";
            workflowserviceattributes1.Name = "Workflow1";
            // 
            // ProcessManager
            // 
            this.Activities.Add(this.switchOn);
            this.Activities.Add(this.whileSwitchedOn);
            this.Activities.Add(this.switchOff);
            this.Name = "ProcessManager";
            this.SetValue(global::System.Workflow.Activities.ReceiveActivity.WorkflowServiceAttributesProperty, workflowserviceattributes1);
            this.CanModifyActivities = false;
        }
        
        private global::DraraRix.WF.WorkFlow.InvokeWorkflow invokeWorker;
        
        private global::System.Workflow.Activities.WhileActivity whileAllProcessed;
        
        private global::System.Workflow.Activities.CodeActivity initialiseProcess;
        
        private global::System.Workflow.Activities.CodeActivity cleanupArchive;
        
        private global::System.Workflow.Activities.WhileActivity whileSwitchedOn;
        
        private global::System.Workflow.Activities.CodeActivity switchOn;
        
        private global::System.Workflow.Activities.ReceiveActivity switchOff;
        
        private global::System.Workflow.Activities.CodeActivity ZipFile;
        
        private global::System.Workflow.Activities.IfElseBranchActivity ifToBeArchived;
        
        private global::System.Workflow.Activities.IfElseBranchActivity elseNotZippedArchive;
        
        private global::System.Workflow.Activities.IfElseBranchActivity ifZippedArchive;
        
        private global::System.Workflow.Activities.IfElseActivity CheckArchiveType;
        
        private global::System.Workflow.Activities.IfElseBranchActivity elseSkipArchive;
        
        private global::System.Workflow.Activities.IfElseActivity ifElseActivityArchiveFile;
        
        private global::System.Workflow.Activities.CodeActivity ArchiveFile;
        
        private global::DraraRix.WF.WorkFlow.PolicyFromService DataQuality;
        
        private global::System.Workflow.Activities.ReceiveActivity receiveActivityStarter;
    }
}
