/*
 * Example: keeps a list of account requests for one approver.
 * Usage: mono RequestList.exe "Approver Name" approver@mail DOMAIN\login [DOMAIN\login ...]
 */
using System;
using Utilities.Approver;
using Utilities.UserRequestInformation;

namespace RequestList
{
	class Program
	{
		/// <summary>
		/// Each argument after the first two is one account; requests for it carry the approver
		/// read from the first two arguments.
		/// </summary>
		static void Main( string[] args )
		{
			ApproverInfo approver = new ApproverInfo();
			approver.ApproverName = args[0];
			approver.ApproverEmail = args[1];

			UserRequestCollection requests = new UserRequestCollection();
			for( int i = 2; i < args.Length; i++ )
			{
				// An account is written DOMAIN\login; the text before the first backslash becomes
				// the domain and the next segment becomes the login.
				string[] account = args[i].Split( '\\' );
				UserRequest request = new UserRequest();
				request.UserDomain = account[0];
				request.UserID = account[1];
				request.ApproverName = approver.ApproverName;
				request.ApproverEmail = approver.ApproverEmail;

				// Repeating an account with the same domain and login reports the position of the
				// request already stored instead of adding a second one.
				if( requests.Contains( request ) )
				{
					Console.WriteLine( args[i] + " is already requested at index " + requests.IndexOf( request ) );
				}
				else
				{
					requests.Add( request );
				}
			}

			Console.WriteLine( "Requests for approver " + approver.ApproverName + " <" + approver.ApproverEmail + ">:" );
			requests.PrintAll();
			// Drops the first stored request. With no account arguments the list is empty, and
			// indexing it throws ArgumentOutOfRangeException.
			requests.Remove( requests[0] );
			Console.WriteLine( "After removing the first request:" );
			requests.PrintAll();
		}
	}
}
