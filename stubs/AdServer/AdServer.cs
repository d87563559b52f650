// Stand-in for the Rooster ad server (not available here): a loopback HTTP server answering each RouterAds route with its JSON file from a data folder, and 404 where it has no file.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Rooster
{
    public class AdServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly string folder;

        public string Url { get; }

        public AdServer(string dataFolder, int port = 0)
        {
            folder = dataFolder;
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Url = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        // stubs/AdServer/data, found by walking up from the program's folder or the current one.
        public static string DefaultDataFolder
        {
            get
            {
                foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
                {
                    for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                    {
                        string path = Path.Combine(dir.FullName, "stubs", "AdServer", "data");
                        if (Directory.Exists(path))
                        {
                            return path;
                        }
                    }
                }
                return null;
            }
        }

        void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return; // stopped by Dispose
                }
                string raw = context.Request.RawUrl;
                Console.WriteLine("[AdServer] " + context.Request.HttpMethod + " " + raw);
                string file = Path.Combine(folder, Path.GetFileName(raw.Split('?')[0]));
                byte[] body = new byte[0];
                if (File.Exists(file + ".json"))
                {
                    body = Encoding.UTF8.GetBytes(File.ReadAllText(file + ".json").Replace("{host}", Url.TrimEnd('/')));
                }
                else if (File.Exists(file))
                {
                    body = File.ReadAllBytes(file);
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
                try
                {
                    context.Response.Close(body, false);
                }
                catch (Exception)
                {
                    // the server was stopped while answering
                }
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
