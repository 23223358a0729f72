/*
 * Declares calls that log system information or activity messages, one or a list, each taking a
 * session token and returning a bool.
 */
using System;
using System.Collections.Generic;

namespace Ixritra.Id.Client.API
{
    public interface IActivityLogClient: IBaseClient, IDisposable
    {
        bool LogSystemInformation(SessionToken sessionToken, LogSystemInformationRequest logEntry);

        bool LogActivity(SessionToken sessionToken, ActivityLogMessage message);

        bool LogActivity(SessionToken sessionToken, List<ActivityLogMessage> messages);
    }
}
