namespace CustomWorkflowUtilities
{
    partial class UserRequestXML
    {
        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private void InitializeComponent()
        {
            this.CanModifyActivities = true;
            this.generateXML = new System.Workflow.Activities.CodeActivity();
            // 
            // generateXML
            // 
            this.generateXML.Name = "generateXML";
            this.generateXML.ExecuteCode += new System.EventHandler(this.GenerateXML);
            // 
            // UserRequestXML
            // 
            this.Activities.Add(this.generateXML);
            this.Name = "UserRequestXML";
            this.CanModifyActivities = false;

        }

        #endregion

        private System.Workflow.Activities.CodeActivity generateXML;

    }
}
