using System;
using System.Net.Http.Headers;
using System.Text;

namespace Ixritra.Id.Client.API
{
    /// <summary>
    /// Creates an Authorization header with a Single Sign On 'Authentication Schema'. 
    /// With a provider and a code to look up a matching provider on the Ixritra sign in site.
    /// </summary>
    class SingleSignOnAuthenticationHeaderValue : AuthenticationHeaderValue
    {
        public SingleSignOnAuthenticationHeaderValue(string provider, string code)
            : base("IxritraSSO", EncodeCredential(provider, code))
        {
        }

        /// <summary>
        /// Use "IxritraSSO" as the Authentication Schema, concatenate the provider and code
        /// to form a string, encode this string to give the "Authentication Parameter" for 
        /// the header value.
        /// </summary>
        /// <param name="provider"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        private static string EncodeCredential(string provider, string code)
        {
            Encoding encoding = Encoding.GetEncoding("utf-8");
            var toEncode = string.Format("{0}:{1}", provider, code);

            return Convert.ToBase64String(encoding.GetBytes(toEncode));

        }
    }
}
