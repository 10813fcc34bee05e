using System;
using System.Net;

namespace NorvaNix.Utilities.WebUtils
{
    public static class URLUtils
    {
        /// <summary>
        /// True for an absolute http or https address; false for null, paths and anything else.
        /// </summary>
        public static bool IsValidURL(string url)
        {
            return Uri.TryCreate(url, UriKind.Absolute, out var uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// True when the address is valid and the server answers it with success.
        /// </summary>
        public static bool FileExists(string url)
        {
            if (!IsValidURL(url))
            {
                return false;
            }
            try
            {
                var request = WebRequest.Create(url);
                request.Method = "HEAD";
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    return response.StatusCode == HttpStatusCode.OK;
                }
            }
            catch (WebException)
            {
                return false;
            }
        }
    }
}
