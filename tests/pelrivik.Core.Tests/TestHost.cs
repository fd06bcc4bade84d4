using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Practices.Unity;
using pelrivik.XamUtils.Reposiory;
using pelrivik.XamUtils.Services;
using SQLite.Net.Async;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace pelrivik.Core.Tests
{
    /// <summary>
    /// A fresh app data folder (settings, database, caches) and container for each test, as the
    /// platform would provide them.
    /// </summary>
    public abstract class AppTest : IDisposable
    {
        /// <summary>
        /// The temp folder and everything in it are removed in Dispose.
        /// </summary>
        protected readonly string Folder = Directory.CreateTempSubdirectory("pelrivik-test-").FullName;

        protected AppTest()
        {
            // On Unix, .NET takes LocalApplicationData from XDG_DATA_HOME, so app data lands in
            // the test's folder. The variable is process-wide, so tests must not run in parallel.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Folder);
            // A new container for each test keeps registrations from an earlier test out of this
            // one.
            ModuleLoader.Container = new UnityContainer();
            ModuleLoader.Container.RegisterInstance<ISQLite>(new FolderSQLite(Folder));
        }

        public void Dispose() => Directory.Delete(Folder, true);

        private class FolderSQLite : ISQLite
        {
            private readonly string _folder;
            public FolderSQLite(string folder) => _folder = folder;
            /// <summary>
            /// Each call opens a new connection to a database file inside the test's folder.
            /// </summary>
            public SQLiteAsyncConnection GetAsyncConnection(string dbName) => new SQLiteAsyncConnection(Path.Combine(_folder, dbName));
        }
    }

    public record Recorded(string Method, string Url, WebHeaderCollection Headers, string Body);

    /// <summary>
    /// A loopback HTTP listener that records each request and answers with Reply.
    /// </summary>
    public sealed class Listener : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        public readonly List<Recorded> Requests = new List<Recorded>();
        /// <summary>
        /// By default every request is answered with the JSON literal null.
        /// </summary>
        public Func<Recorded, (int Status, string Body)> Reply = _ => (200, "null");
        public bool Gzip;
        public string Url { get; }

        public Listener()
        {
            Url = $"http://localhost:{FreePort()}";
            _listener.Prefixes.Add(Url + "/");
            _listener.Start();
            // The serving loop runs in the background until Dispose closes the listener.
            _ = Task.Run(Serve);
        }

        public static int FreePort()
        {
            // Port 0 lets the operating system choose a free port. The probe is stopped so that
            // the port can be used by someone else.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                // GetContextAsync throws once the listener is closed, and returning ends the loop.
                try { context = await _listener.GetContextAsync(); } catch { return; }
                var body = new StreamReader(context.Request.InputStream).ReadToEnd();
                var recorded = new Recorded(context.Request.HttpMethod, context.Request.Url.PathAndQuery, (WebHeaderCollection)context.Request.Headers, body);
                // Requests grows on the serving task while the test thread reads it.
                lock (Requests) Requests.Add(recorded);
                var (status, text) = Reply(recorded);
                var bytes = Encoding.UTF8.GetBytes(text);
                if (Gzip)
                {
                    var packed = new MemoryStream();
                    // The GZipStream must be disposed before ToArray, or its last block and footer
                    // are not yet in the buffer.
                    using (var zip = new GZipStream(packed, CompressionLevel.Fastest)) zip.Write(bytes);
                    bytes = packed.ToArray();
                    // Headers have to be set before the body is written.
                    context.Response.AddHeader("Content-Encoding", "gzip");
                }
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                await context.Response.OutputStream.WriteAsync(bytes);
                // Closing the response is what tells the client the body has ended.
                context.Response.Close();
            }
        }

        public void Dispose() => _listener.Close();
    }
}
