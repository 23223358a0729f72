/*
 * Declares four session-token queries that return MXDeposit user details, roles, users and a key.
 */
using System;

namespace Ixritra.Id.Client.API
{
    public interface IMXDepositClient : IBaseClient, IDisposable
    {
        MXDepositUser Details(SessionToken sessionToken);

        MXDepositUserRoles Roles(SessionToken sessionToken);

        MXDepositUsers Users(SessionToken sessionToken);

        MXDepositUserKey Key(SessionToken sessionToken);
    }
}
