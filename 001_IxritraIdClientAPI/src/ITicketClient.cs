/*
 * Declares two calls that take a service name and a dictionary of string parameters.
 * CanIssueTicket returns a bool, and GetTicket returns a TicketMessage.
 */
using System;
using System.Collections.Generic;

namespace Ixritra.Id.Client.API
{
    public interface ITicketClient: IBaseClient, IDisposable
    {

        bool CanIssueTicket(SessionToken sessionId,
            string serviceName, Dictionary<string, string> listOfParameters);

        TicketMessage GetTicket(SessionToken sessionId,
            string serviceName, Dictionary<string, string> listOfParameters);

    }
}
