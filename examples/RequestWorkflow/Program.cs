/*
 * Example host: runs the UserRequestXML activity once, as a workflow host does.
 * Usage: mono RequestWorkflow.exe DOMAIN\login "Full Name" user@mail CostCenter "Approver Name" approver@mail
 *        PersonalSite TechnicalSite BusinessSite   (the three flags True or False)
 */
using System;
using System.Collections.Generic;
using System.Workflow.Runtime;

namespace RequestWorkflow
{
	class Program
	{
		static int Main( string[] args )
		{
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add( "UserNTID", args[0] );
			parameters.Add( "UserFullName", args[1] );
			parameters.Add( "UserEmail", args[2] );
			parameters.Add( "UserCostCenter", args[3] );
			parameters.Add( "ApproverFullName", args[4] );
			parameters.Add( "ApproverEmail", args[5] );
			parameters.Add( "PersonalSite", bool.Parse( args[6] ) );
			parameters.Add( "TechnicalSite", bool.Parse( args[7] ) );
			parameters.Add( "BusinessSite", bool.Parse( args[8] ) );

			WorkflowRuntime runtime = new WorkflowRuntime();
			WorkflowInstance instance = runtime.CreateWorkflow( typeof( CustomWorkflowUtilities.UserRequestXML ), parameters );
			try
			{
				instance.Start();
			}
			catch( Exception ex )
			{
				Console.WriteLine( "The request workflow faulted: " + ex.GetType().Name + ": " + ex.Message );
				return 1;
			}
			Console.WriteLine( "The request workflow completed; the request file is in the SavePath folder." );
			return 0;
		}
	}
}
