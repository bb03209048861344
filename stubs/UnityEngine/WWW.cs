// Stand-in for the Unity engine: WWW, an HTTP request (GET, or POST with a form) run on a task.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW
    {
        private static readonly HttpClient Client = new HttpClient();

        private readonly Task task;
        private byte[] responseBytes = new byte[0];
        private string responseError;

        public WWW(string url) : this(url, null, null)
        {
        }

        public WWW(string url, WWWForm form) : this(url, form.data, form.headers)
        {
        }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            HttpRequestMessage request;
            try
            {
                request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
            }
            catch (Exception exception)
            {
                responseError = exception.Message;
                task = Task.CompletedTask;
                return;
            }
            if (postData != null)
            {
                request.Content = new ByteArrayContent(postData);
            }
            if (headers != null)
            {
                foreach (KeyValuePair<string, string> header in headers)
                {
                    if (request.Content != null && header.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
                    {
                        request.Content.Headers.ContentType = MediaTypeHeaderValue.Parse(header.Value);
                    }
                    else
                    {
                        request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                }
            }
            task = Run(request);
            EngineHost.TrackRequest(task);
        }

        private async Task Run(HttpRequestMessage request)
        {
            try
            {
                using (HttpResponseMessage response = await Client.SendAsync(request).ConfigureAwait(false))
                {
                    byte[] body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    responseBytes = body;
                    if (!response.IsSuccessStatusCode)
                    {
                        // Same shape as Unity's error text, e.g. "404 Not Found".
                        responseError = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception exception)
            {
                responseError = exception.InnerException != null ? exception.InnerException.Message : exception.Message;
            }
            finally
            {
                request.Dispose();
            }
        }

        public bool isDone
        {
            get { return task.IsCompleted; }
        }

        /// <summary>Null when the request went fine.</summary>
        public string error
        {
            get { return isDone ? responseError : null; }
        }

        public byte[] bytes
        {
            get { return isDone ? responseBytes : new byte[0]; }
        }

        /// <summary>
        /// The body is always read as UTF-8 in this stub. Unity instead takes the charset from the
        /// response's Content-Type when it names one.
        /// </summary>
        public string text
        {
            get { return Encoding.UTF8.GetString(bytes); }
        }
    }
}
