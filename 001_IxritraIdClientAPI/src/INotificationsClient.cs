/*
 * Declares notification calls for a session. Two return counts, two return a NotificationMessage,
 * and two mark notifications up to a date as read or as deletable, the second also by notification
 * id.
 */
using System;

namespace Ixritra.Id.Client.API
{
    public interface INotificationsClient: IBaseClient, IDisposable
    {
        bool SetNotificationsAsRead(SessionToken sessionId, DateTime upToDate);

        int GetNewNotificationCount(SessionToken sessionId);

        NotificationMessage GetNotifications(SessionToken sessionId);

        NotificationMessage GetAllNotifications(SessionToken sessionId);

        int CheckForNotifications(SessionToken sessionId);

        bool SetNotificationsAsDeleteOK(SessionToken sessionId, DateTime upToDate, string notificationId);

    }
}
