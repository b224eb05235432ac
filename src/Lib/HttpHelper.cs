/*
 * Turns each repo call into one blocking HTTP request. The five public verb methods all go through
 * Send, which builds the address and headers from ConfigHelper and deserializes the reply with
 * Newtonsoft.Json. One static HttpClient serves all instances and threads.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json;

namespace Fennorio.Ua.Repo.Lib
{
    /// <summary>
    /// Sends the repos' requests to the UA service named by ConfigHelper and reads the JSON
    /// answers. A 404 throws KeyNotFoundException, any other failing status an
    /// HttpRequestException naming it; an empty body gives null.
    /// </summary>
    public class HttpHelper
    {
        /// <summary>
        /// Shared for the whole process so that connections are pooled and reused rather than
        /// opened for each request.
        /// </summary>
        private static readonly HttpClient Client = new HttpClient();

        public T DoGet<T>(string path)
        {
            return Send<T>(HttpMethod.Get, path, null);
        }

        public T DoPost<T>(string path, string body)
        {
            return Send<T>(HttpMethod.Post, path, body);
        }

        public T DoPut<T>(string path, string body)
        {
            return Send<T>(HttpMethod.Put, path, body);
        }

        public T DoPatch<T>(string path, string body)
        {
            return Send<T>(new HttpMethod("PATCH"), path, body);
        }

        public T DoDelete<T>(string path)
        {
            return Send<T>(HttpMethod.Delete, path, null);
        }

        private static T Send<T>(HttpMethod method, string path, string body)
        {
            // Some configured paths start with "/" and others do not.
            string address = (ConfigHelper.Ua.Api.Scheme.Value + ConfigHelper.Ua.Api.HostName.Value).TrimEnd('/')
                + "/" + path.TrimStart('/');
            // Scheme and HostName are joined with nothing between them, so the scheme value must
            // carry its own separator; the trims leave exactly one slash, so a host ending "h/"
            // and the path "/x" end the address in "h/x".
            using (var request = new HttpRequestMessage(method, address))
            {
                request.Headers.TryAddWithoutValidation(ConfigHelper.Ua.Api.AuthorizationLabel.Value, ConfigHelper.Ua.Api.AuthorizationValue.Value);
                if (body != null)
                {
                    request.Content = new StringContent(body);
                    // StringContent already sets a text/plain content type, so the configured
                    // label is removed first to keep the configured value from being added next to
                    // it.
                    request.Content.Headers.Remove(ConfigHelper.Ua.Api.ContentTypeLabel.Value);
                    request.Content.Headers.TryAddWithoutValidation(ConfigHelper.Ua.Api.ContentTypeLabel.Value, ConfigHelper.Ua.Api.ContentTypeValue.Value);
                }
                using (HttpResponseMessage response = Client.SendAsync(request).GetAwaiter().GetResult())
                {
                    // Tested first because IsSuccessStatusCode is also false for 404.
                    if (response.StatusCode == HttpStatusCode.NotFound)
                    {
                        throw new KeyNotFoundException(method + " " + address + " was not found.");
                    }
                    if (!response.IsSuccessStatusCode)
                    {
                        throw new HttpRequestException(method + " " + address + " failed with status " + (int)response.StatusCode + " " + response.StatusCode + ".");
                    }
                    // An empty 2xx body gives default(T), which is 0 rather than null when T is a
                    // value type such as int.
                    string text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    return string.IsNullOrEmpty(text) ? default(T) : JsonConvert.DeserializeObject<T>(text);
                }
            }
        }
    }
}
