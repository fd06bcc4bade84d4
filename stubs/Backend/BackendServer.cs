// Stands in for the app's server: builds the Kestrel host, routes every call by path (case-insensitively,
// whatever host a proxied request names), checks tokens and writes JSON answers.
using System.Net;
using Microsoft.AspNetCore.Http.Features;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Backend
{
    /// <summary>An answer other than a plain 200 JSON body.</summary>
    public record Reply(int Status, object Json = null, string FilePath = null, string ContentType = null)
    {
        public static Reply Error(int status, string message) => new(status, message);
        public static Reply NotFound => new(404, "Not found");
    }

    /// <summary>One incoming call as handlers see it.</summary>
    public class Req
    {
        public HttpContext Http;
        public Store Store;
        public JToken Body;
        public IFormCollection Form;
        public JObject User;

        public string Query(string name) => Http.Request.Query.TryGetValue(name, out var v) ? v.ToString() : null;
        public string Route(string name) => Http.Request.RouteValues.TryGetValue(name, out var v) ? v?.ToString() : null;
        public string Field(string name) => Form != null && Form.TryGetValue(name, out var v) ? v.ToString() : Store.Text(Body?[name]);
        public JObject BodyObject => Body as JObject ?? new JObject();
        public string UserId => Store.Text(User?["Id"]);

        public string Token
        {
            get
            {
                var header = Http.Request.Headers.Authorization.ToString();
                if (header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
                    return header.Substring(7).Trim();
                return Query("access_token");
            }
        }
    }

    public static partial class BackendServer
    {
        /// <summary>Builds the server on a loopback port (0 = any free port; read it from app.Urls after StartAsync).</summary>
        public static WebApplication Build(int port, string dataFolder)
        {
            var builder = WebApplication.CreateSlimBuilder();
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.WebHost.ConfigureKestrel(o =>
            {
                o.AllowHostHeaderOverride = true; // proxied requests: take the host from the absolute URL
                if (port == 0)
                    o.Listen(IPAddress.Loopback, 0);
                else
                    o.ListenLocalhost(port);
            });
            var app = builder.Build();
            var store = new Store(dataFolder);
            var gate = new object();

            void On(string verb, string pattern, bool open, Func<Req, object> handler) =>
                app.MapMethods(pattern, new[] { verb }, (RequestDelegate)(ctx => Run(ctx, store, gate, open, handler)));

            MapAuth(On);
            MapEntities(On);
            MapRest(On);
            return app;
        }

        static async Task Run(HttpContext ctx, Store store, object gate, bool open, Func<Req, object> handler)
        {
            var req = new Req { Http = ctx, Store = store };
            if (ctx.Request.HasFormContentType)
                req.Form = await ctx.Request.ReadFormAsync();
            else
                req.Body = Store.Parse(await new StreamReader(ctx.Request.Body).ReadToEndAsync());
            object result;
            lock (gate)
            {
                req.User = store.UserForToken(req.Token);
                try
                {
                    result = !open && req.User == null ? Reply.Error(401, "Authorization has been denied for this request.") : handler(req);
                }
                catch (FormatException e)
                {
                    result = Reply.Error(400, e.Message);
                }
            }
            await Write(ctx, result);
        }

        static async Task Write(HttpContext ctx, object result)
        {
            var reply = result as Reply ?? new Reply(200, result);
            ctx.Response.StatusCode = reply.Status;
            if (reply.FilePath != null)
            {
                ctx.Response.ContentType = reply.ContentType ?? "application/octet-stream";
                await ctx.Response.SendFileAsync(reply.FilePath);
                return;
            }
            ctx.Response.ContentType = "application/json; charset=utf-8";
            await ctx.Response.WriteAsync(JsonConvert.SerializeObject(reply.Json));
        }

        /// <summary>A user as answered to the app: everything but the password fields.</summary>
        static JObject Public(JObject user)
        {
            if (user == null)
                return null;
            var copy = (JObject)user.DeepClone();
            foreach (var secret in new[] { "Password", "ConfirmPassword", "OldPassword" })
                copy.Remove(secret);
            return copy;
        }
    }
}
