// Replacement for the maker's promotion file servers (the more-games feed, the cross promotion feeds,
// the push topic feed and their images): serves one folder over HTTP on 127.0.0.1, on a free port.
// GET of /a/b?query answers the file <folder>/a/b (the query is left out); a missing file answers 404
// with a short error page, as web servers do. The tests start it in-process; `dotnet run --project stubs/FileServer -- <folder>`
// starts it alone and prints its address (for GAME_PROMO_SERVER and GAME_HTTP_REDIRECT).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

public sealed class FileServer : IDisposable
{
    readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    readonly List<string> requests = new List<string>();

    /// <summary>The folder served.</summary>
    public string Root { get; }

    /// <summary>The base address, e.g. http://127.0.0.1:40123 (no trailing slash).</summary>
    public string Address { get; }

    public FileServer(string root)
    {
        Root = Path.GetFullPath(root);
        listener.Start();
        Address = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
        Task.Run(AcceptLoop);
    }

    /// <summary>The paths asked for so far (without the query), in order.</summary>
    public List<string> Requests
    {
        get { lock (requests) return new List<string>(requests); }
    }

    async Task AcceptLoop()
    {
        while (true)
        {
            TcpClient client;
            try { client = await listener.AcceptTcpClientAsync(); }
            catch (Exception) { return; }
            _ = Task.Run(() => Serve(client));
        }
    }

    void Serve(TcpClient client)
    {
        using (client)
        {
            try
            {
                NetworkStream stream = client.GetStream();
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                string[] request = (reader.ReadLine() ?? string.Empty).Split(' ');
                while (!string.IsNullOrEmpty(reader.ReadLine()))
                {
                }
                string path = request.Length > 1 ? Uri.UnescapeDataString(request[1].Split('?')[0]) : "/";
                lock (requests) requests.Add(path);
                string file = Path.GetFullPath(Path.Combine(Root, path.TrimStart('/')));
                bool found = request[0] == "GET" && file.StartsWith(Root + Path.DirectorySeparatorChar, StringComparison.Ordinal) && File.Exists(file);
                byte[] body = found ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("<html><body><h1>404 Not Found</h1></body></html>");
                string head = (found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") + "\r\nContent-Length: " + body.Length
                    + "\r\nContent-Type: application/octet-stream\r\nConnection: close\r\n\r\n";
                stream.Write(Encoding.ASCII.GetBytes(head));
                stream.Write(body);
            }
            catch (IOException)
            {
            }
        }
    }

    public void Dispose()
    {
        listener.Stop();
    }

    public static void Main(string[] args)
    {
        using (FileServer server = new FileServer(args.Length > 0 ? args[0] : "."))
        {
            Console.WriteLine("serving " + server.Root + " at " + server.Address);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
