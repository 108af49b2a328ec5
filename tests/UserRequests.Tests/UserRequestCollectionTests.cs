/*
 * Checks the request collection's ordering, removal, lookups, indexer guards and console listing,
 * plus the approver holder's defaults. Every test starts from a new collection. Each request comes
 * from Request, which sets only the domain and login, so lookups are exercised with just those two
 * fields set.
 */
using System;
using System.IO;
using Utilities.Approver;
using Utilities.UserRequestInformation;
using Xunit;

namespace UserRequests.Tests
{
	public class UserRequestCollectionTests
	{
		static UserRequest Request( string domain, string id )
		{
			UserRequest request = new UserRequest();
			request.UserDomain = domain;
			request.UserID = id;
			return request;
		}

		[Fact]
		public void KeepsRequestsInOrderAndRemovesTheStoredInstance()
		{
			UserRequestCollection requests = new UserRequestCollection();
			// Keeps the object Add returns, so the test can later remove that very stored request.
			UserRequest bob = requests.Add( Request( "corp", "bob" ) );
			requests.Insert( 0, Request( "corp", "ann" ) );
			// Inserting at Count appends, giving the order ann, bob, zed.
			requests.Insert( requests.Count, Request( "corp", "zed" ) );
			Assert.Equal( new[] { "ann", "bob", "zed" }, new[] { requests[0].UserID, requests[1].UserID, requests[2].UserID } );

			// A separate request with the same domain and login is not removed, and the count
			// stays 3. Only passing the stored object on the next call removes it.
			requests.Remove( Request( "corp", "bob" ) );
			Assert.Equal( 3, requests.Count );
			requests.Remove( bob );
			Assert.Equal( 2, requests.Count );
			Assert.Equal( "zed", requests[1].UserID );
		}

		[Fact]
		public void FindsACopyByDomainAndLoginCaseSensitively()
		{
			UserRequestCollection requests = new UserRequestCollection();
			requests.Add( Request( "corp", "bob" ) );
			requests.Add( Request( "corp", "ann" ) );

			Assert.True( requests.Contains( Request( "corp", "ann" ) ) );
			Assert.Equal( 1, requests.IndexOf( Request( "corp", "ann" ) ) );
			// These differ from stored requests only by letter case, so finding no match shows the
			// comparison is case-sensitive.
			Assert.False( requests.Contains( Request( "CORP", "ann" ) ) );
			Assert.False( requests.Contains( Request( "corp", "Bob" ) ) );
			Assert.Equal( -1, requests.IndexOf( Request( "other", "bob" ) ) );
		}

		[Fact]
		public void IndexerRefusesOutOfRangeAndNull()
		{
			UserRequestCollection requests = new UserRequestCollection();
			requests.Add( Request( "corp", "bob" ) );
			Assert.Throws<ArgumentOutOfRangeException>( () => requests[1] );
			// Storing null is refused with ArgumentNullException, while replacing the entry with a
			// real request succeeds.
			Assert.Throws<ArgumentNullException>( () => requests[0] = null );
			requests[0] = Request( "corp", "ann" );
			Assert.Equal( "ann", requests[0].UserID );
		}

		[Fact]
		public void PrintAllWritesOneLinePerEntry()
		{
			UserRequestCollection requests = new UserRequestCollection();
			requests.Add( Request( "corp", "bob" ) );
			requests.Add( Request( "LITWAREINC", "ann" ) );
			// Console output goes into a StringWriter and is restored in finally, so a failing
			// assertion can't leave later tests writing into it.
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut( output );
			try { requests.PrintAll(); }
			finally { Console.SetOut( console ); }
			// Each line shows the zero-based position, then domain\login.
			Assert.Equal( "requestIndex: 0 - user: corp\\bob" + Environment.NewLine + "requestIndex: 1 - user: LITWAREINC\\ann" + Environment.NewLine, output.ToString() );
		}

		[Fact]
		public void ApproverInfoReadsEmptyUntilSet()
		{
			ApproverInfo approver = new ApproverInfo();
			// A new approver reads as empty strings, not null.
			Assert.Equal( "", approver.ApproverName );
			Assert.Equal( "", approver.ApproverEmail );
			approver.ApproverName = "Dana Reyes";
			approver.ApproverEmail = "dana@litwareinc.com";
			Assert.Equal( "Dana Reyes", approver.ApproverName );
			Assert.Equal( "dana@litwareinc.com", approver.ApproverEmail );
		}
	}
}
