// Stand-in for the Unity engine (UnityEngine): WWW and WWWForm. Real HTTP with System.Net.Http, run on a
// background task from the constructor: GET, or POST of a WWWForm (application/x-www-form-urlencoded).
// http_proxy / https_proxy / all_proxy / no_proxy are read from the environment at each request.
// file:// URLs (and absolute paths) read the file. A coroutine that yields a WWW waits until it is done.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString(CultureInfo.InvariantCulture)); }
    }

    public sealed class WWW : IDisposable, IWait
    {
        // Written once by the background task; the frame loop sees it through the volatile field.
        sealed class Result
        {
            public byte[] bytes;
            public string error;
        }

        static readonly object clientsGate = new object();
        static readonly Dictionary<string, HttpClient> clients = new Dictionary<string, HttpClient>();

        readonly string address;
        readonly CancellationTokenSource cancel = new CancellationTokenSource();
        volatile Result result;
        volatile float fraction;
        string decoded;
        Texture2D image;
        AssetBundle bundle;

        public WWW(string url) : this(url, null) { }

        public WWW(string url, WWWForm form)
        {
            address = url;
            List<KeyValuePair<string, string>> fields = form == null ? null : new List<KeyValuePair<string, string>>(form.fields);
            CancellationToken token = cancel.Token;
            // A local file is read at once (so runs that only touch files are deterministic); the net in the background.
            Uri local;
            if (Uri.TryCreate(url ?? "", UriKind.Absolute, out local) && local.IsFile) Fetch(url, fields, token).Wait();
            else Task.Run(() => Fetch(url, fields, token));
        }

        public string url { get { return address; } }
        public bool isDone { get { return result != null; } }
        bool IWait.Done { get { return result != null; } }
        public float progress { get { return result != null ? 1f : fraction; } }

        // null while loading and on success; the failure or the HTTP status ("404 Not Found") otherwise.
        public string error { get { Result r = result; return r == null ? null : r.error; } }

        public byte[] bytes { get { Result r = result; return r == null || r.bytes == null ? new byte[0] : r.bytes; } }

        public string text
        {
            get
            {
                Result r = result;
                if (r == null || r.bytes == null) return "";
                if (decoded == null)
                {
                    byte[] b = r.bytes;
                    int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                    decoded = Encoding.UTF8.GetString(b, skip, b.Length - skip);
                }
                return decoded;
            }
        }

        public string data { get { return text; } }

        // A blank placeholder; a PNG gives its size.
        public Texture2D texture
        {
            get
            {
                Result r = result;
                if (r == null) return new Texture2D(8, 8);
                if (image == null)
                {
                    // Unity decodes a downloaded PNG or JPG into pixels, but this stub only reads
                    // a PNG's width and height from bytes 16 to 23 (big-endian), so a JPG, or a
                    // PNG over 4096 on a side, gives a blank 8x8 texture.
                    int w = 8, h = 8;
                    byte[] b = r.bytes;
                    if (b != null && b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
                    {
                        int pw = (b[16] << 24) | (b[17] << 16) | (b[18] << 8) | b[19];
                        int ph = (b[20] << 24) | (b[21] << 16) | (b[22] << 8) | b[23];
                        if (pw > 0 && ph > 0 && pw <= 4096 && ph <= 4096) { w = pw; h = ph; }
                    }
                    image = new Texture2D(w, h);
                }
                return image;
            }
        }

        // A placeholder bundle once the download succeeded.
        public AssetBundle assetBundle
        {
            get
            {
                Result r = result;
                if (r == null || r.error != null) return null;
                // Unity loads the bundle's assets from the downloaded bytes, but this stub reads
                // nothing from them: any successful download, even of a file that is no bundle,
                // gives an empty bundle named after the URL's file name.
                if (bundle == null) bundle = new AssetBundle { name = Path.GetFileName(address) };
                return bundle;
            }
        }

        public void Dispose() { cancel.Cancel(); }

        async Task Fetch(string url, List<KeyValuePair<string, string>> fields, CancellationToken token)
        {
            Result r = new Result();
            try
            {
                Uri uri;
                if (string.IsNullOrEmpty(url) || !Uri.TryCreate(url, UriKind.Absolute, out uri))
                    r.error = "<url> malformed";
                else if (uri.IsFile)
                {
                    if (File.Exists(uri.LocalPath)) r.bytes = File.ReadAllBytes(uri.LocalPath);
                    else r.error = "Couldn't open file " + uri.LocalPath;
                }
                else if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
                    r.error = "Unsupported protocol " + uri.Scheme;
                else
                {
                    HttpRequestMessage request = new HttpRequestMessage(fields == null ? HttpMethod.Get : HttpMethod.Post, uri);
                    if (fields != null) request.Content = new FormUrlEncodedContent(fields);
                    using (HttpResponseMessage response = await Client(uri).SendAsync(request, HttpCompletionOption.ResponseHeadersRead, token))
                    using (Stream body = await response.Content.ReadAsStreamAsync(token))
                    {
                        long total = response.Content.Headers.ContentLength ?? 0;
                        MemoryStream got = new MemoryStream();
                        byte[] buffer = new byte[16384];
                        int n;
                        while ((n = await body.ReadAsync(buffer, 0, buffer.Length, token)) > 0)
                        {
                            got.Write(buffer, 0, n);
                            if (total > 0) fraction = Math.Min(0.99f, (float)got.Length / total);
                        }
                        r.bytes = got.ToArray();
                        if (!response.IsSuccessStatusCode) r.error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (OperationCanceledException)
            {
                r.error = token.IsCancellationRequested ? "aborted" : "Request timed out";
            }
            catch (Exception e)
            {
                r.error = e.Message;
            }
            result = r;
        }

        static HttpClient Client(Uri uri)
        {
            string proxy = ProxyFor(uri);
            lock (clientsGate)
            {
                HttpClient client;
                if (!clients.TryGetValue(proxy ?? "", out client))
                {
                    SocketsHttpHandler handler = new SocketsHttpHandler { UseProxy = proxy != null, Proxy = proxy == null ? null : new WebProxy(proxy) };
                    client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(60) };
                    clients[proxy ?? ""] = client;
                }
                return client;
            }
        }

        static string ProxyFor(Uri uri)
        {
            string p = Env(uri.Scheme == Uri.UriSchemeHttps ? "https_proxy" : "http_proxy");
            if (string.IsNullOrEmpty(p)) p = Env("all_proxy");
            if (string.IsNullOrEmpty(p) || Bypassed(uri.Host)) return null;
            return p.Contains("://") ? p : "http://" + p;
        }

        static bool Bypassed(string host)
        {
            string list = Env("no_proxy");
            if (string.IsNullOrEmpty(list)) return false;
            foreach (string raw in list.Split(','))
            {
                string entry = raw.Trim();
                if (entry == "*") return true;
                entry = entry.TrimStart('*').TrimStart('.');
                if (entry.Length == 0) continue;
                if (host.Equals(entry, StringComparison.OrdinalIgnoreCase) || host.EndsWith("." + entry, StringComparison.OrdinalIgnoreCase)) return true;
            }
            return false;
        }

        static string Env(string name)
        {
            string v = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(v) ? Environment.GetEnvironmentVariable(name.ToUpperInvariant()) : v;
        }
    }
}
