// Part of the plain stand-in for the Unity engine: WWW and WWWForm. Requests really go out over
// HTTP (HttpClient, in the background) or read file:// paths; Host.HttpRedirect sends every
// non-local host to this machine, and without it such requests fail at once.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public WWWForm() { }
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
    }

    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        static readonly List<WWW> pending = new List<WWW>();

        volatile bool done;
        byte[] data = new byte[0];
        string err;

        public string url { get; }
        public bool isDone => done;
        public string error => done ? err : null;
        public byte[] bytes => done ? data : new byte[0];
        public string text => done ? System.Text.Encoding.UTF8.GetString(data) : "";
        public int bytesDownloaded => done ? data.Length : 0;

        public WWW(string url) : this(url, (WWWForm)null) { }
        public WWW(string url, WWWForm form)
        {
            this.url = url;
            Begin(form);
        }

        void Finish(byte[] d, string e)
        {
            data = d ?? new byte[0];
            err = e;
            done = true;
            lock (pending) pending.Remove(this);
        }

        void Begin(WWWForm form)
        {
            if (string.IsNullOrEmpty(url)) { Finish(null, "Empty URL"); return; }
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                try { Finish(File.ReadAllBytes(new Uri(url).LocalPath), null); }
                catch (Exception e) { Finish(null, "Couldn't open file: " + e.Message); }
                return;
            }
            if (!Uri.TryCreate(url, UriKind.Absolute, out var uri) || (uri.Scheme != "http" && uri.Scheme != "https"))
            {
                Finish(null, "Malformed URL: " + url);
                return;
            }
            if (uri.Host != "127.0.0.1" && uri.Host != "localhost")
            {
                var redirect = Host.HttpRedirect;
                if (string.IsNullOrEmpty(redirect)) { Finish(null, "Cannot resolve destination host"); return; }
                uri = new Uri(redirect.TrimEnd('/') + uri.PathAndQuery);
            }
            lock (pending) pending.Add(this);
            var target = uri;
            Task.Run(async () =>
            {
                try
                {
                    using var resp = form == null
                        ? await client.GetAsync(target)
                        : await client.PostAsync(target, new FormUrlEncodedContent(form.fields));
                    var body = await resp.Content.ReadAsByteArrayAsync();
                    Finish(body, resp.IsSuccessStatusCode ? null : (int)resp.StatusCode + " " + resp.ReasonPhrase);
                }
                catch (Exception e) { Finish(null, e is TaskCanceledException ? "Request timeout" : e.Message); }
            });
        }

        /// <summary>
        /// Dispose does nothing here, so a request keeps running and still finishes. Unity's WWW
        /// aborts the request on Dispose.
        /// </summary>
        public void Dispose() { }

        internal static void WaitAll(float timeoutSeconds)
        {
            var end = DateTime.UtcNow.AddSeconds(timeoutSeconds);
            while (DateTime.UtcNow < end)
            {
                lock (pending) if (pending.Count == 0) return;
                Thread.Sleep(5);
            }
        }
    }
}
