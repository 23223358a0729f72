/*
 * Declares the sign-in contract. Username and password, provider and code single sign-on, an
 * Active Directory token, and a scheme-based Get each return a SessionToken. The other members
 * take that token to sign out, check it, get a single-use key, renew it or refresh it. The Active
 * Directory login lookups take a domain and an optional context.
 */
using System;

namespace Ixritra.Id.Client.API
{
    public enum ActiveDirectoryLoginType { AccessControl, SAML};

    public interface IAuthenticationClient: IBaseClient, IDisposable
	{
		SessionToken SignIn(string userName, string password);
        SessionToken SingleSignOn(string provider, string code);
        SessionToken ActiveDirectorySingleSignOn(string token);
        SessionToken Get(string scheme, string s);

        string GetActiveDirectoryLogin(string domain);
        string GetActiveDirectoryLogin(string domain, string context);

        ActiveDirectoryLoginResponse GetActiveDirectoryLoginDetails(string domain);
        ActiveDirectoryLoginResponse GetActiveDirectoryLoginDetails(string domain, string context);

		bool SignOut(SessionToken sessionToken);

		bool IsSignedIn(SessionToken sessionToken);

		string GetSingleUseKey(SessionToken sessionToken);

        /// <summary>
        /// RenewSessionToken returns a SessionToken. GetRefreshToken and RefreshSessionToken return
        /// only a bool, so no new token comes back through their return value.
        /// </summary>
        SessionToken RenewSessionToken(SessionToken sessionToken);

        bool GetRefreshToken(SessionToken sessionToken);

        bool RefreshSessionToken(SessionToken sessionToken);
    }
}
