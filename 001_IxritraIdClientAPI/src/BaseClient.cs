using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using log4net;

namespace Ixritra.Id.Client.API
{
    /// <summary>
    /// Base of the service clients: one request client at the service uri, with the cookie jar and
    /// credentials that derived clients may share, the JSON media type of every body, and the
    /// session members of IBaseClient, which SessionInfo computes from the token.
    /// </summary>
    public class BaseClient : IBaseClient
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(BaseClient));

        protected const string AuthenticationKey = "IxritraId";

        protected readonly string Format = "application/json";

        protected readonly CookieContainer cookieJar = new CookieContainer();

        protected readonly ICredentials credentials = CredentialCache.DefaultCredentials;

        protected HttpClient request;

        public BaseClient(string uri)
        {
            request = new HttpClient(new HttpClientHandler { CookieContainer = cookieJar, Credentials = credentials })
            {
                BaseAddress = new Uri(uri.TrimEnd('/'))
            };
        }

        /// <summary>
        /// Sends the session on every later call of the request client.
        /// </summary>
        protected void SetAuthenticationHeader(SessionToken sessionToken)
        {
            request.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(AuthenticationKey, sessionToken.SessionId);
        }

        /// <summary>
        /// Runs one call. A call that gets no answer from the service (no connection, time-out)
        /// comes back as a ServiceUnavailable response holding the reason, so that callers take
        /// their failure path instead of throwing.
        /// </summary>
        protected HttpResponseMessage WrapCall(SessionToken sessionToken, Func<HttpResponseMessage> call)
        {
            try
            {
                return call();
            }
            catch (Exception e) when (e is AggregateException || e is HttpRequestException)
            {
                var reason = e.GetBaseException().Message;
                log.Error(string.Format("BaseClient::WrapCall - {0} - {1}", SessionInfo.GetIdentifier(sessionToken), reason));
                return new HttpResponseMessage(HttpStatusCode.ServiceUnavailable) { Content = new StringContent(reason) };
            }
        }

        public bool IsAvailable(string proxyCaptionText, string proxyCaptionMessage)
        {
            try
            {
                using (var response = request.GetAsync("").Result)
                    return true;
            }
            catch (AggregateException e)
            {
                log.Error(string.Format("BaseClient::IsAvailable - {0} - {1}", proxyCaptionText, e.GetBaseException().Message));
                return false;
            }
        }

        public string GetEmail(SessionToken sessionToken)
        {
            return SessionInfo.GetEmail(sessionToken);
        }

        public string GetName(SessionToken sessionToken)
        {
            return SessionInfo.GetName(sessionToken);
        }

        public DateTime GetExpiryTime(SessionToken sessionToken)
        {
            return SessionInfo.GetExpiryTime(sessionToken);
        }

        public string GetIdentifier(SessionToken sessionToken)
        {
            return SessionInfo.GetIdentifier(sessionToken);
        }

        public virtual void Dispose()
        {
            request.Dispose();
        }
    }
}
