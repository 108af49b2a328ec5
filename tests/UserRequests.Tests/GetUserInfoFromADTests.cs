/*
 * Exercises the directory lookup service the way its clients call it: form-encoded HTTP POSTs to a
 * local endpoint, each XML reply parsed into an element. SearchAD always asks within the
 * LITWAREINC domain, and the tests check every user field it returns. SearchADByEmail takes the
 * reply's text as a DOMAIN\login string.
 */
using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Xml.Linq;
using Xunit;

namespace UserRequests.Tests
{
	// Calls the service as its clients do, over HTTP POST; Utilities/start.sh must be running.
	public class GetUserInfoFromADTests
	{
		/// <summary>
		/// The reply elements live in this XML namespace, so every Element lookup must carry it.
		/// Without it, a lookup finds nothing and the string cast gives null.
		/// </summary>
		static readonly XNamespace Ns = "http://tempuri.org/";

		static XElement Post( string method, NameValueCollection values )
		{
			using( WebClient client = new WebClient() )
			{
				byte[] reply = client.UploadValues( "http://127.0.0.1:8080/GetUserInfoFromAD.asmx/" + method, values );
				// The reply bytes are decoded as UTF-8, and the root element is the returned user
				// or string.
				return XElement.Parse( Encoding.UTF8.GetString( reply ) );
			}
		}

		static XElement SearchAD( string userID )
		{
			return Post( "SearchAD", new NameValueCollection { { "userDomain", "LITWAREINC" }, { "userID", userID } } );
		}

		static string SearchADByEmail( string userEmail )
		{
			// Value joins all text under the root: here the account, or an empty string when no
			// address matches.
			return Post( "SearchADByEmail", new NameValueCollection { { "userEmail", userEmail } } ).Value;
		}

		[Fact]
		public void SearchADReturnsTheAccountsDetails()
		{
			XElement user = SearchAD( "bob" );
			Assert.Equal( "LITWAREINC", (string)user.Element( Ns + "UserDomain" ) );
			Assert.Equal( "bob", (string)user.Element( Ns + "UserID" ) );
			Assert.Equal( "Bob Kelly", (string)user.Element( Ns + "UserFullName" ) );
			Assert.Equal( "bob@litwareinc.com", (string)user.Element( Ns + "UserEmail" ) );
			Assert.Equal( "4100 Finance", (string)user.Element( Ns + "UserCostCenter" ) );
		}

		[Theory]
		[InlineData( "nobody" )]
		[InlineData( "admin" )]
		[InlineData( "b*" )]
		[InlineData( "cal" )]
		public void SearchADGivesEmptyFieldsForNoMatchAdministratorWildcardAndUnsetAttributes( string userID )
		{
			XElement user = SearchAD( userID );
			// Even with no usable match, the reply echoes the requested login. The detail fields
			// come back as empty strings, not missing elements.
			Assert.Equal( userID, (string)user.Element( Ns + "UserID" ) );
			Assert.Equal( "", (string)user.Element( Ns + "UserFullName" ) );
			Assert.Equal( "", (string)user.Element( Ns + "UserEmail" ) );
			Assert.Equal( "", (string)user.Element( Ns + "UserCostCenter" ) );
		}

		[Fact]
		public void SearchADByEmailReturnsTheDomainAccountOrEmpty()
		{
			Assert.Equal( "LITWAREINC\\ann", SearchADByEmail( "ann.ortiz@litwareinc.com" ) );
			Assert.Equal( "", SearchADByEmail( "nobody@litwareinc.com" ) );
		}
	}
}
