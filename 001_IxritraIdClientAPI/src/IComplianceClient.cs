/*
 * Declares calls keyed by session token, machine id and machine name, and application name. Open
 * takes an application version and a process id. Close takes the process id and an isLast flag.
 * Check returns a ComplianceMessage, and SetAsDefault returns a bool. Clear needs only the session
 * token and the machine id.
 */
using System;

namespace Ixritra.Id.Client.API
{
    public enum ComplianceStatus { OK, Validate, Call, Error, Restrict, ConcurrentSubscriptionUnavailable };

    public interface IComplianceClient: IBaseClient, IDisposable
    {
        bool Open(SessionToken sessionToken, 
            string machineId, 
            string machineName,
            string applicationName, 
            string applicationVersion, 
            string pid);

        bool Close(SessionToken sessionToken, 
            string machineId,
            string machineName,
            string applicationName, 
            string pid, 
            bool isLast);

        ComplianceMessage Check(SessionToken sessionToken, 
            string machineId,
            string machineName,
            string applicationName);

        bool SetAsDefault(SessionToken sessionToken, 
            string machineId,
            string machineName,
            string applicationName);

        bool Clear(SessionToken sessionToken, 
            string machineId);
	}
}
