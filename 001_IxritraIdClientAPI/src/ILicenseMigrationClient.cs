/*
 * Declares surrendering license keys. The bool reports the outcome, and the out string carries any
 * error text.
 */
using System;
using System.Collections.Generic;

namespace Ixritra.Id.Client.API
{
    public interface ILicenseMigrationClient: IBaseClient, IDisposable
    {
        bool Surrender(SessionToken sessionId, IList<string> licenseKeys, out string error);
    }
}
