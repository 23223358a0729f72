/*
 * Reads user details from a SessionToken whose SessionId is a query string. GetClaims takes that
 * string's xid value, URL-decodes it, Base64-decodes it to UTF-8 text and parses the text as a
 * second query string of claims. The getters read claims through GetValue. The exception is
 * GetExpiryTime, which reads ExpiresOn straight from the outer query string.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using System.Web;


namespace Ixritra.Id.Client.API
{
    public class SessionInfo
    {
        /// <summary>
        /// Returns null for a missing parameter, because the NameValueCollection indexer yields
        /// null for an absent key. A null sessionToken throws when SessionId is read.
        /// </summary>
        static private string GetSessionParameter(SessionToken sessionToken, string parameter)
        {
            NameValueCollection nvc = HttpUtility.ParseQueryString(sessionToken.SessionId);
            return (nvc[parameter]);
        }

        /// <summary>
        /// Turns missing, empty or whitespace-only claims into string.Empty, so the public getters
        /// never return null.
        /// </summary>
        static private string GetValue (NameValueCollection claims, string parameter)
        {
            string value = claims[parameter];
            if (string.IsNullOrWhiteSpace(value))
                return string.Empty;

            return value;
        }

        private static NameValueCollection GetClaims (SessionToken sessionToken)
		{
			string uri = GetSessionParameter(sessionToken, "xid");
            // With no xid there are no claims, so every claim getter returns string.Empty.
            if (string.IsNullOrEmpty(uri))
                return new NameValueCollection(); 

            // Decodes once more on top of the decoding ParseQueryString already did. Text that is
            // not valid Base64 makes Convert.FromBase64String throw FormatException.
            string decodeUri = HttpUtility.UrlDecode(uri);
            return HttpUtility.ParseQueryString (Encoding.UTF8.GetString (Convert.FromBase64String (decodeUri)));
        }

		public static string GetSessionId (SessionToken sessionToken)
		{
            return GetValue(GetClaims(sessionToken), "sessionid");
        }

        public static string GetIdentifier(SessionToken sessionToken)
        {
            return GetValue(GetClaims(sessionToken), "id");
        }

        public static string GetEmail(SessionToken sessionToken)
		{
            return GetValue(GetClaims(sessionToken), "email");
        }

		public static string GetName (SessionToken sessionToken)
		{
			NameValueCollection coll = GetClaims (sessionToken);
            string email = GetValue(coll, "email");
            string firstName = GetValue(coll, "FirstName");
            string lastName = GetValue(coll, "LastName");

            // Prefers "First Last", then whichever single name exists, then the email. For
            // example, FirstName=Ann with no LastName gives "Ann", and with no names at all the
            // result is the email or string.Empty.
            if (!string.IsNullOrWhiteSpace (firstName) && !string.IsNullOrWhiteSpace(lastName))
                return string.Format("{0} {1}", firstName, lastName);
            if (!string.IsNullOrWhiteSpace(firstName))
                return firstName;
            if (!string.IsNullOrWhiteSpace(lastName))
                return lastName;
            
            return email;
        }

		public static DateTime GetExpiryTime(SessionToken sessionToken)
		{
			string time = GetSessionParameter(sessionToken, "ExpiresOn");
			// With no ExpiresOn the result is one day before the local time now, so the session
			// reads as already expired.
			if (string.IsNullOrEmpty(time))
				return DateTime.Now.AddDays(-1);

			// ExpiresOn counts seconds from the Unix epoch, so 86400 gives one day after the
			// epoch. A non-numeric value makes Int64.Parse throw. The result has
			// DateTimeKind.Unspecified, while the branch with no ExpiresOn returns a local time.
			Int64 ms = Int64.Parse(time);
			DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, 0);
			dt = dt.AddSeconds(ms);

			return dt;
		}
    }
}
