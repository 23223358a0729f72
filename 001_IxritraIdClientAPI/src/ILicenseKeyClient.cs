/*
 * Declares a lookup that maps a key and a build date to a product string and a status.
 */
using System;

namespace Ixritra.Id.Client.API
{
    public interface ILicenseKeyClient: IBaseClient, IDisposable
    {
        Tuple<string, LicenseKeyClient.LicenseStatus> GetProductAndStatus(SessionToken sessionId, string key, DateTime buildDate);
    }
}
