/*
 * Two web methods look up a directory account and return its details. SearchAD matches an account
 * name and returns a UserRequest with name, mail and company fields. SearchADByEmail matches a
 * mail address and returns a domain-prefixed account name. Both build a subtree search from the
 * domain root. Both pass the caller's value through EscapeLdapFilterValue before it goes into the
 * search filter.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Services;
using System.DirectoryServices;
using Utilities.UserRequestInformation;
using System.Security.Permissions;
using System.Security.Principal;






namespace Utilities
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class GetUserInfoFromAD : System.Web.Services.WebService
    {

        /// <summary>
        /// Upper bound on searches in SearchADByEmail; with 3, an address that never matches is
        /// searched three times and then gives an empty string.
        /// </summary>
        private const int MaxLookupTries = 3;

        /// <summary>
        /// Echoes the caller's domain and ID back, with the three looked-up fields set to empty
        /// strings unless exactly one match is found that is not named Administrator.
        /// </summary>
        [WebMethod]
        public UserRequest SearchAD(string userDomain, string userID)
        {
            
            var userFullName = "";
            var userEmail = "";
            var userCostCenter = "";
            var ldapPathString = "";

            UserRequest p_objUser = new UserRequest();
            p_objUser.UserDomain = userDomain;  
            p_objUser.UserID = userID;

                      
            ldapPathString = "LDAP://DC=litwareinc,DC=com";
            
            DirectoryEntry objDirEntry = null;
            DirectorySearcher objSearcher;

            objDirEntry = new DirectoryEntry(ldapPathString);
            objSearcher = new DirectorySearcher(objDirEntry);

            objSearcher.SearchScope = SearchScope.Subtree;
            // The escaped ID is the only variable part; any object class matches, and FindOne
            // keeps just the first hit of the subtree search.
            objSearcher.Filter = "(&(ObjectClass=*)(samAccountName="+ EscapeLdapFilterValue(userID) + "))";

            WindowsIdentity objWindowsIdentity = WindowsIdentity.GetCurrent();
            // Impersonates the identity the thread already runs as, so the directory bind uses
            // that account's rights.
            WindowsImpersonationContext objWindowsImpersonationContext =  objWindowsIdentity.Impersonate();
            
            SearchResult objSearchResult = objSearcher.FindOne();
            objWindowsImpersonationContext.Dispose(); // ends the impersonation and releases its handle
            
            // A match whose CN is Administrator is treated like no match, so all three fields stay
            // empty.
            if (objSearchResult != null && objSearchResult.Properties["CN"][0].ToString() != "Administrator")
            {
                // An attribute the account does not have leaves its field empty.
                if (objSearchResult.Properties.Contains("mail")) userEmail = objSearchResult.Properties["mail"][0].ToString(); //user email address
                if (objSearchResult.Properties.Contains("displayName")) userFullName = (String)objSearchResult.Properties["displayName"][0];
                if (objSearchResult.Properties.Contains("company")) userCostCenter = (String)objSearchResult.Properties["company"][0];

            }
            objSearcher.Dispose();
            objDirEntry.Dispose();

            // Set after the branch so the caller always gets non-null strings.
            p_objUser.UserFullName = userFullName;
            p_objUser.UserEmail = userEmail;
            p_objUser.UserCostCenter = userCostCenter;
           
            return p_objUser;
            
        } //End searchAD

        [WebMethod(Description = "This method retrieves the user NT ID from Active Directory based on the email address that is passed in.")]
        public string SearchADByEmail(string userEmail)
        {
            var adUserFound = 0;
            var adTriesCount = 0;            
            var ldapPathString = "";
            var userNTID = "";
            
            // Runs until a match sets the flag or the try count reaches MaxLookupTries; each
            // failed search adds one try.
            while (adUserFound != 1 && adTriesCount < MaxLookupTries)
            {
                ldapPathString = "LDAP://DC=litwareinc,DC=com";

                DirectoryEntry objDirEntry = null;
                DirectorySearcher objSearcher;

                objDirEntry = new DirectoryEntry(ldapPathString);
                objSearcher = new DirectorySearcher(objDirEntry);

                objSearcher.SearchScope = SearchScope.Subtree;
                // Matches on the mail attribute, so the address must equal what is stored there.
                objSearcher.Filter = "(&(ObjectClass=*)(mail=" + EscapeLdapFilterValue(userEmail) + "))";

                WindowsIdentity objWindowsIdentity = WindowsIdentity.GetCurrent();
                WindowsImpersonationContext objWindowsImpersonationContext = objWindowsIdentity.Impersonate();

                SearchResult objSearchResult = objSearcher.FindOne();
                objWindowsImpersonationContext.Dispose(); // ends the impersonation and releases its handle

                if (objSearchResult != null)
                {
                    // Prefixes the found account name with the fixed domain and a backslash; the
                    // loop then ends on the next check.
                    userNTID = "LITWAREINC\\" + objSearchResult.Properties["samAccountName"][0];
                    adUserFound = 1;
                }
                else
                {
                    adTriesCount++;
                }
                objSearcher.Dispose();
                objDirEntry.Dispose();
            }

            // Empty string when no try found a match.
            return userNTID;

        }

        /// <summary>
        /// Replaces each LDAP filter special character with a backslash and two hex digits, so
        /// "a*b" becomes "a\2ab" and the value matches literally.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            // Null and empty both give an empty string, so the filter then compares against an
            // empty value.
            if (string.IsNullOrEmpty(value))
            {
                return "";
            }

            // Starts at the input length; escaped characters grow it by two each.
            var escaped = new StringBuilder(value.Length);
            foreach (char ch in value)
            {
                switch (ch)
                {
                    case '\\':
                        escaped.Append("\\5c");
                        break;
                    case '*':
                        escaped.Append("\\2a");
                        break;
                    case '(':
                        escaped.Append("\\28");
                        break;
                    case ')':
                        escaped.Append("\\29");
                        break;
                    case '\0':
                        escaped.Append("\\00");
                        break;
                    default:
                        escaped.Append(ch);
                        break;
                }
            }

            return escaped.ToString();
        }

    }

}
