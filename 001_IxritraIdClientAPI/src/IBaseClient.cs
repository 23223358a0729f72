using System;

namespace Ixritra.Id.Client.API
{
	public interface IBaseClient: IDisposable
    {
        bool IsAvailable(string proxyCaptionText, string proxyCaptionMessage);

		string GetEmail (SessionToken sessionToken);

		string GetName (SessionToken sessionToken);

		DateTime GetExpiryTime(SessionToken sessionToken);

        /// <summary>
        /// Fetched the id that was used to sign in this session.
        /// </summary>
        /// <param name="sessionToken"></param>
        /// <returns></returns>
        string GetIdentifier(SessionToken sessionToken);
    }
}
