/*
 * Stores staff account requests as plain string fields and keeps them in a typed list built on
 * CollectionBase. Callers fill a UserRequest through its properties, add or insert it, and then
 * look it up by domain plus login or print the list. Contains and IndexOf match on UserID and
 * UserDomain. Remove and the printed positions go by object identity instead, so a separate copy
 * with the same login is found but not removed.
 */
using System;

namespace Utilities.UserRequestInformation
{
	/// <summary>
	/// Represents a single user request.
	/// </summary>
	/// Creation Date: 11/12/2005
	public class UserRequest
	{
		#region class instance variables.
		
		/// <summary>
		/// Every field stays null until its property is set, and no property checks or trims its
		/// value.
		/// </summary>
		private string userDomain;
		private string userID;
		private string userFullName;
		private string userEmail;
		private string userCostCenter;

		private string approverName;
		private string approverEmail;

		private string personalSite;
		private string technicalSite;
		private string businessSite;
		#endregion

		#region properties
		
		/// <summary>
		/// Gets or sets the user login domain.
		/// </summary>
		public string UserDomain
		{
			get{ return userDomain; }
			set{ userDomain = value; }
		}
		/// <summary>
		/// Gets or sets the user login id.
		/// </summary>
		public string UserID
		{
			get{ return userID; }
			set{ userID = value; }
		}
		/// <summary>
		/// Gets or sets the user's full name.
		/// </summary>
		public string UserFullName
		{
			get{ return userFullName; }
			set{ userFullName = value; }
		}
		/// <summary>
		/// Gets or sets the user email address.
		/// </summary>
		public string UserEmail
		{
			get{ return userEmail; }
			set{ userEmail = value; }
		}
		/// <summary>
		/// Gets or sets the user cost center.
		/// </summary>
		public string UserCostCenter
		{
			get{ return userCostCenter; }
			set{ userCostCenter = value; }
		}

		/// <summary>
		/// Gets or sets the approver name.
		/// </summary>
		public string ApproverName
		{
			get{ return approverName; }
			set{ approverName = value; }
		}
		/// <summary>
		/// Gets or sets the approver email address.
		/// </summary>
		public string ApproverEmail
		{
			get{ return approverEmail; }
			set{ approverEmail = value; }
		}

		/// <summary>
		/// Gets or sets the personal site to use for F:\\personal.
		/// </summary>
		public string PersonalSite
		{
			get{ return personalSite; }
			set{ personalSite = value; }
		}
		/// <summary>
		/// Gets or sets the Technincal site to use for F:\\Technical.
		/// </summary>
		public string TechnicalSite
		{
			get{ return technicalSite; }
			set{ technicalSite = value; }
		}
		/// <summary>
		/// Gets or sets the Business site to use for F:\\Buiness.
		/// </summary>
		public string BusinessSite
		{
			get{ return businessSite; }
			set{ businessSite = value; }
		}
		
		#endregion

		#region default constructors
		
		public UserRequest()
		{
		}

		#endregion
	}

	/// <summary>
	/// Collection of UserRequests
	/// </summary>
	/// Creation Date: 11/12/2005
	public class UserRequestCollection : System.Collections.CollectionBase
	{
		#region public methods
		
		/// <summary>
		/// Reads and writes go through List, so CollectionBase runs its validation and change hooks
		/// here and the setter refuses null. An index outside 0 to Count-1 throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public UserRequest this[int index]
		{
			get 
			{
				return ( UserRequest ) List [index];
			}
			set
			{
				List [index] = value;
			}
		}

		/// <summary>
		/// Insert a new UserRequest at a given index into the collection.
		/// </summary>
		/// <param name="index">The stated index.</param>
		/// <param name="newRequest">A new UserRequest.</param>
		public UserRequest Insert( int index, UserRequest newRequest )
		{
			// Goes straight to InnerList and skips CollectionBase's hooks. The index may run from
			// 0 to Count, and an index equal to Count appends at the end.
			InnerList.Insert( index, newRequest );
			return newRequest;
		}

		/// <summary>
		/// Add a UserRequest to the collection and returns the added record just in case we want to add values right away.
		/// </summary>
		/// <param name="newRequest">The new request</param>
		/// <returns>The added request.</returns>
		public UserRequest Add( UserRequest newRequest )
		{
			// No duplicate check is made, so the same domain and login can be added twice, and
			// lookups then see only the first.
			InnerList.Add( newRequest );
			return newRequest;
		}

		/// <summary>
		/// Check to see if the request exists in the collection.
		/// </summary>
		/// <param name="newRequest">The user request.</param>
		/// <returns>True if a request with the same domain and id exists.</returns>
		public bool Contains( UserRequest newRequest )
		{
			bool result = false;

			foreach( UserRequest userInList in InnerList )
			{
				// Uses string ==, an ordinal case-sensitive compare, so "CORP" and "corp" differ.
				// An empty list returns false without touching newRequest, but a null newRequest
				// with any entries throws NullReferenceException.
				if( ( newRequest.UserID == userInList.UserID ) && ( newRequest.UserDomain == userInList.UserDomain ) ) 
				{
					result = true; 
					break; 
				}
				else { result = false; }
			}
			return result;
		}

		/// <summary>
		/// Gets the index of the given request.
		/// </summary>
		/// <param name="newRequest">The user request.</param>
		/// <returns>The index of the request, or -1 if it is not found.</returns>
		public int IndexOf( UserRequest newRequest )
		{
			int index = -1;

			foreach( UserRequest userInList in InnerList )
			{
				if( ( newRequest.UserID == userInList.UserID ) && ( newRequest.UserDomain == userInList.UserDomain ) ) 
				{
					// The match is then located by reference, which gives its own position. For a
					// list holding (corp, bob) then (corp, ann), a new object for corp and ann
					// yields 1.
					index = InnerList.IndexOf( userInList );
					break;
				}
			}

			return index;
		}

		/// <summary>
		/// Removes a user from the collection
		/// </summary>
		/// <param name="newRequest">The user request.</param>
		public void Remove( UserRequest newRequest )
		{
			// Removal compares by reference, not by domain and login, so only the stored instance
			// itself is removed; any other object leaves the list unchanged.
			InnerList.Remove( newRequest );
		}

		public void PrintAll()
		{
			foreach( UserRequest ui in InnerList )
			{
				// Each line reads like "requestIndex: 0 - user: corp\bob". The index is looked up
				// again by reference for every entry, so the loop takes quadratic time.
				Console.WriteLine( "requestIndex: " + InnerList.IndexOf( ui ) + " - user: " + ui.UserDomain + "\\" + ui.UserID );  
			}
		}

		#endregion
	}
}
