// Stand-in for UnityEngine.WWW (obsolete engine API): an HTTP GET in the background; UNITY_WEB_HOST points every address at this machine.
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        // No proxy: a request goes straight to the address asked, which is always on this machine.
        private static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(30) };

        private volatile bool done;
        private string err;
        private byte[] data;
        private Texture2D tex;

        // UNITY_WEB_HOST (e.g. "127.0.0.1:8765") replaces scheme, host and port of every address; without it only loopback is reached.
        public WWW(string url)
        {
            string target = Redirect(url, Environment.GetEnvironmentVariable("UNITY_WEB_HOST"), out err);
            if (target == null) { done = true; return; }
            Task.Run(() => Fetch(target));
        }

        private static string Redirect(string url, string host, out string error)
        {
            error = null;
            int s = url == null ? -1 : url.IndexOf("://", StringComparison.Ordinal);
            if (s < 0) { error = "bad URL: " + url; return null; }
            if (!string.IsNullOrEmpty(host))
            {
                int p = url.IndexOf('/', s + 3);
                return (host.Contains("://") ? host.TrimEnd('/') : "http://" + host) + (p < 0 ? "/" : url.Substring(p));
            }
            Uri uri;
            IPAddress ip;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || (uri.Scheme != "http" && uri.Scheme != "https")) { error = "bad URL: " + url; return null; }
            if (uri.IsLoopback || (IPAddress.TryParse(uri.Host.Trim('[', ']'), out ip) && IPAddress.IsLoopback(ip))) return url;
            error = "Cannot resolve destination host: " + uri.Host + " (no network here; set UNITY_WEB_HOST)";
            return null;
        }

        private async Task Fetch(string target)
        {
            try
            {
                using (HttpResponseMessage r = await client.GetAsync(target))
                {
                    data = await r.Content.ReadAsByteArrayAsync();
                    if (!r.IsSuccessStatusCode) err = (int)r.StatusCode + " " + r.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                err = e.Message;
            }
            done = true;
        }

        public bool isDone { get { return done; } }

        public override bool keepWaiting { get { return !done; } }

        // Null on success; the message on failure or a non-2xx answer.
        public string error { get { return done ? err : null; } }

        public byte[] bytes { get { return done && data != null ? data : new byte[0]; } }

        public string text { get { return Encoding.UTF8.GetString(bytes); } }

        public Texture2D texture
        {
            get
            {
                if (!done) return new Texture2D(2, 2);
                if (tex == null) { tex = new Texture2D(2, 2); tex.LoadImage(bytes); }
                return tex;
            }
        }

        public static string EscapeURL(string s)
        {
            return Uri.EscapeDataString(s);
        }
    }
}
