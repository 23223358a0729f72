namespace Ixritra.Id.Client.API
{
    /// <summary>
    /// The session a signed-in user holds. SessionId is the query string that SessionInfo parses
    /// (xid, ExpiresOn) and the value sent in the Authorization header of every call.
    /// </summary>
    public class SessionToken
    {
        public SessionToken(string sessionId)
        {
            SessionId = sessionId;
        }

        public string SessionId { get; set; }
    }
}
