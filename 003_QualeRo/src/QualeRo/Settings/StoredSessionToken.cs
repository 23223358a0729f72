namespace QualeRo.Settings
{
    /// <summary>
    /// The storage class for a refresh token to out<em>live</em> the lifetime
    /// of the access token and its session.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    class StoredSessionToken
    {
        /// <summary>
        /// Create a new instance of the <see cref="StoredSessionToken"/> class.
        /// </summary>
        internal StoredSessionToken(string sessionId)
        {
            this.SessionId = sessionId;
        }

        /// <summary>
        /// The identifier for the session this refresh token corresponds to.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        internal string SessionId { get; set; }

        /// <summary>
        /// The refresh token used to renew the access token when it expires.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        internal string RefreshToken { get; set; }
    }
}
