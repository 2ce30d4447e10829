// Stand-in for the two web services the game calls (plain, 127.0.0.1 only): the translate service, whose answer is the source text,
// a segment a sentence, each marked with the target language (e.g. "[de] Bonjour", NOT a real translation), and the cross-promo files served from a folder.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace WebServices
{
    public class WebStandIn
    {
        private HttpListener listener;
        private string folder;

        public int Port;

        // The value for UNITY_WEB_HOST.
        public string Host { get { return "127.0.0.1:" + Port; } }

        // Port 0 picks a free port.
        public void Start(int port, string promoFolder)
        {
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Port = port;
            folder = promoFolder;
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Task.Run(Serve);
        }

        public void Stop()
        {
            if (listener == null) return;
            listener.Close();
            listener = null;
        }

        private async Task Serve()
        {
            HttpListener l = listener;
            while (l != null && l.IsListening)
            {
                HttpListenerContext c;
                try { c = await l.GetContextAsync(); }
                catch (Exception) { return; }
                try { Answer(c); }
                catch (Exception) { }
                finally { c.Response.Close(); }
            }
        }

        private void Answer(HttpListenerContext c)
        {
            string path = c.Request.Url.AbsolutePath;
            if (path == "/translate_a/single")
            {
                string q = c.Request.QueryString["q"] ?? "";
                string tl = c.Request.QueryString["tl"] ?? "";
                string sl = c.Request.QueryString["sl"] ?? "auto";
                // As the service does, one segment a sentence.
                JsonArray segments = new JsonArray();
                foreach (string sentence in Regex.Split(q, @"(?<=[.!?] )"))
                    segments.Add(new JsonArray("[" + tl + "] " + sentence, sentence, null, null, 1));
                Send(c, 200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(new JsonArray(segments, null, sl).ToJsonString()));
                return;
            }
            string id = c.Request.QueryString["id"];
            string file = path == "/uc" ? Find(id) : null;
            if (file == null) { Send(c, 404, "text/plain", Encoding.UTF8.GetBytes("not found")); return; }
            Send(c, 200, "application/octet-stream", File.ReadAllBytes(file));
        }

        // The file named by id, or by id with any extension (e.g. YOUR_IMAGE_FILE_ID.png).
        private string Find(string id)
        {
            if (string.IsNullOrEmpty(id) || folder == null || Path.GetFileName(id) != id || id.IndexOfAny(new[] { '*', '?' }) >= 0 || !Directory.Exists(folder)) return null;
            string exact = Path.Combine(folder, id);
            if (File.Exists(exact)) return exact;
            string[] any = Directory.GetFiles(folder, id + ".*");
            return any.Length > 0 ? any[0] : null;
        }

        private static void Send(HttpListenerContext c, int status, string type, byte[] body)
        {
            c.Response.StatusCode = status;
            c.Response.ContentType = type;
            c.Response.ContentLength64 = body.Length;
            c.Response.OutputStream.Write(body, 0, body.Length);
        }
    }
}
