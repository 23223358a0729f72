/*
 * Declares one call that returns a session's compromised keys as strings.
 */
using System;
using System.Collections.Generic;

namespace Ixritra.Id.Client.API
{
    public interface ICompromisedKeyClient: IBaseClient, IDisposable
    {
        List<string> Get(SessionToken sessionToken);
    }
}
