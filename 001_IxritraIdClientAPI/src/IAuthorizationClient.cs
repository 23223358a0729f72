/*
 * Declares one check of whether an external application is allowed for a session.
 */
using System;

namespace Ixritra.Id.Client.API
{
    public interface IAuthorizationClient: IBaseClient, IDisposable
    {
        AuthorizationResponse IsExternalApplicationAllowed(SessionToken sessionToken, ExternalAuthorizationRequest requestParameters);
    }
}
