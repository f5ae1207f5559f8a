// Stand-in for the promo catalogue server that MoreGames fetches from: a small HTTP server on
// 127.0.0.1 that serves the promo document {"image": "<its own address>/<file>"} at Url and the
// picture it names from its folder promo/ (a blank placeholder).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;

public class PromoServer : IDisposable
{
    readonly HttpListener m_Listener = new HttpListener();
    readonly string m_Folder = Path.Combine(AppContext.BaseDirectory, "promo");
    readonly string m_Image;
    int m_Requests;

    /// <summary>The promo document's address, ending in /promo/.</summary>
    public string Url { get; }

    /// <summary>Requests served so far.</summary>
    public int Requests { get { return m_Requests; } }

    public PromoServer(string image = "more-games.png")
    {
        m_Image = image;
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Url = "http://127.0.0.1:" + port + "/promo/";
        m_Listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        m_Listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    void Serve()
    {
        while (m_Listener.IsListening)
        {
            HttpListenerContext context;
            try { context = m_Listener.GetContext(); }
            catch (Exception) { return; }
            Interlocked.Increment(ref m_Requests);
            string path = context.Request.Url.AbsolutePath;
            string file = Path.Combine(m_Folder, Path.GetFileName(path));
            byte[] body = new byte[0];
            if (path == "/promo/")
            {
                body = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(new { image = Url + m_Image }));
                context.Response.ContentType = "application/json";
            }
            else if (path.StartsWith("/promo/") && File.Exists(file))
            {
                body = File.ReadAllBytes(file);
                context.Response.ContentType = "image/png";
            }
            else
            {
                context.Response.StatusCode = 404;
            }
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    public void Dispose() { m_Listener.Close(); }
}
