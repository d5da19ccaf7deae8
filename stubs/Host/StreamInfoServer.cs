// Stand-in for the stream-info API server: a loopback HTTP server that answers ApiService's form POST
// (command=get_stream_info, channel=slug) with that channel's played tracks from played-tracks.json;
// 400 for another command, 404 for a channel that the file doesn't hold.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Newtonsoft.Json.Linq;

public sealed class StreamInfoServer : IDisposable
{
    readonly HttpListener _listener = new HttpListener();
    readonly JObject _channels = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "played-tracks.json")));

    public StreamInfoServer()
    {
        var port = new TcpListener(IPAddress.Loopback, 0);
        port.Start();
        Url = $"http://127.0.0.1:{((IPEndPoint)port.LocalEndpoint).Port}/api/stream/";
        port.Stop();
        _listener.Prefixes.Add(Url);
        _listener.Start();
        Task.Run(Serve);
    }

    public string Url { get; }

    async Task Serve()
    {
        while (true)
        {
            HttpListenerContext context;
            try
            {
                context = await _listener.GetContextAsync();
            }
            catch (Exception) when (!_listener.IsListening)
            {
                return;
            }
            var form = HttpUtility.ParseQueryString(await new StreamReader(context.Request.InputStream).ReadToEndAsync());
            var tracks = _channels[form["channel"] ?? string.Empty];
            context.Response.StatusCode = form["command"] != "get_stream_info" ? 400 : tracks == null ? 404 : 200;
            if (context.Response.StatusCode == 200)
            {
                var body = Encoding.UTF8.GetBytes(new JObject { ["PlayedTracks"] = tracks }.ToString());
                await context.Response.OutputStream.WriteAsync(body, 0, body.Length);
            }
            context.Response.Close();
        }
    }

    public void Dispose()
    {
        _listener.Close();
    }
}
