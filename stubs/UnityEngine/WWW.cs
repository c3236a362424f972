// Stand-in for Unity's UnityEngine web requests (over HttpClient) and yield instructions.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    // A request whose host is not loopback goes to the setting GAME_SERVER (path and query kept),
    // so no run contacts an address the code names. Response header names are upper-cased.
    public class WWW
    {
        static readonly HttpClient http = new HttpClient(new SocketsHttpHandler { UseCookies = false });
        internal static int pending;
        readonly Task task;

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            Uri uri = new Uri(url);
            if (!uri.IsLoopback)
            {
                string server = Environment.GetEnvironmentVariable("GAME_SERVER");
                uri = new Uri(new Uri(string.IsNullOrEmpty(server) ? "http://127.0.0.1:8411" : server), uri.PathAndQuery);
            }
            HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, uri);
            if (postData != null)
            {
                request.Content = new ByteArrayContent(postData);
                request.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
            }
            if (headers != null)
                foreach (KeyValuePair<string, string> h in headers)
                    request.Headers.TryAddWithoutValidation(h.Key, h.Value);
            Interlocked.Increment(ref pending);
            task = Fetch(request);
        }

        async Task Fetch(HttpRequestMessage request)
        {
            try
            {
                using (HttpResponseMessage response = await http.SendAsync(request))
                {
                    Dictionary<string, string> names = new Dictionary<string, string>();
                    foreach (KeyValuePair<string, IEnumerable<string>> h in response.Headers)
                        names[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                    foreach (KeyValuePair<string, IEnumerable<string>> h in response.Content.Headers)
                        names[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                    responseHeaders = names;
                    text = await response.Content.ReadAsStringAsync();
                    if (!response.IsSuccessStatusCode)
                        error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            finally
            {
                Interlocked.Decrement(ref pending);
            }
        }

        public Dictionary<string, string> responseHeaders { get; private set; } = new Dictionary<string, string>();
        public string error { get; private set; }
        public bool isDone { get { return task.IsCompleted; } }
        public string text { get; private set; } = "";
        public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
    }

    public class WWWForm
    {
        readonly List<string> fields = new List<string>();

        public void AddField(string fieldName, string value) { fields.Add(WebUtility.UrlEncode(fieldName) + "=" + WebUtility.UrlEncode(value)); }
        public byte[] data { get { return System.Text.Encoding.UTF8.GetBytes(string.Join("&", fields)); } }
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame : YieldInstruction
    {
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        /// <summary>
        /// Unity reports fractional progress while a scene loads. This stub gives only 0 before the
        /// load is done and 1 after.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }
    }
}
