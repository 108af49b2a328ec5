/*
 * Runs the request activity through the workflow runtime with fixed user and approver values, then
 * inspects the XML file it writes. Because the file lands in the current folder, each run switches
 * to a fresh temporary folder. It afterwards returns whatever files that folder holds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Workflow.Runtime;
using System.Xml.Linq;
using Xunit;

namespace UserRequests.Tests
{
	// Runs the activity as a host does; SavePath is "./", so the file lands in the current folder.
	public class UserRequestXMLTests
	{
		static string[] RunInNewFolder( string userNTID )
		{
			Dictionary<string, object> parameters = new Dictionary<string, object>
			{
				{ "UserNTID", userNTID }, { "UserFullName", "Bob Kelly" }, { "UserEmail", "bob@litwareinc.com" },
				{ "UserCostCenter", "4100 Finance" }, { "ApproverFullName", "Dana Reyes" }, { "ApproverEmail", "dana@litwareinc.com" },
				{ "PersonalSite", true }, { "TechnicalSite", false }, { "BusinessSite", true }
			};
			WorkflowInstance instance = new WorkflowRuntime().CreateWorkflow( typeof( CustomWorkflowUtilities.UserRequestXML ), parameters );
			// A GUID-named folder keeps runs apart, so the single-file check sees only this run's
			// output.
			string folder = Path.Combine( Path.GetTempPath(), Guid.NewGuid().ToString() );
			Directory.CreateDirectory( folder );
			string current = Environment.CurrentDirectory;
			Environment.CurrentDirectory = folder;
			try { instance.Start(); }
			finally { Environment.CurrentDirectory = current; }
			return Directory.GetFiles( folder );
		}

		[Fact]
		public void WritesTheRequestFile()
		{
			string file = Assert.Single( RunInNewFolder( "LITWAREINC\\bob" ) );
			// The name carries the account with its backslash turned into a hyphen. For example,
			// LITWAREINC\bob gives UserAccessRequest_LITWAREINC-bob_, then further text and .xml.
			Assert.Matches( "^UserAccessRequest_LITWAREINC-bob_.+\\.xml$", Path.GetFileName( file ) );
			XElement request = XDocument.Load( file ).Root.Element( "UserRequest" );
			Assert.Equal( "UserAccessRequest", request.Parent.Name );
			Assert.Equal(
				new[] { "UserDomain:LITWAREINC", "UserID:bob", "UserFullName:Bob Kelly", "UserEmail:bob@litwareinc.com",
					"UserCostCenter:4100 Finance", "ApproverName:Dana Reyes", "ApproverEmail:dana@litwareinc.com",
					"PersonalSite:True", "TechnicalSite:False", "BusinessSite:True" },
				request.Elements().Select( e => e.Name + ":" + e.Value ) );
		}

		[Fact]
		public void AnAccountWithoutDomainFaultsTheRun()
		{
			// A login with no domain part makes the run throw ArgumentOutOfRangeException, which
			// Start hands on to the caller.
			Assert.Throws<ArgumentOutOfRangeException>( () => RunInNewFolder( "bob" ) );
		}
	}
}
