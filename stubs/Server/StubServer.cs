// Stands in for the maker's chat server and its web API, which can't be had here: the web API
// (ASP.NET Core minimal APIs, {ErrorCode, ErrorMessage, Results} envelope) and the chat socket,
// both on 127.0.0.1, over one in-memory Store.
using System;
using System.IO;
using System.Linq;
using AccessPoint.API.Models;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Bellanex.Stubs.Server
{
    public class StubServer : IDisposable
    {
        internal readonly WebApplication Web;
        readonly ChatSocket _chat;

        internal Store Store { get; } = new Store();

        /// <summary>Where the SMS codes and captcha texts are printed (the console by default)</summary>
        public TextWriter Output { get => Store.Output; set => Store.Output = value; }

        /// <summary>The ports bound (a port 0 given to Start picks a free one)</summary>
        public int ApiPort => new Uri(Web.Urls.First()).Port;
        public int ChatPort => _chat.Port;

        /// <param name="appVersion">the latest app version the update manifest (chat.updates.example/AppDownload/Android.json) names; none if null</param>
        public static StubServer Start(int apiPort, int chatPort, string appVersion = null, string appUrl = null, string appNotes = null)
        {
            global::Chat.Common.MsgPackInit.Init();
            return new StubServer(apiPort, chatPort, appVersion, appUrl, appNotes);
        }

        StubServer(int apiPort, int chatPort, string appVersion, string appUrl, string appNotes)
        {
            var builder = WebApplication.CreateBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls($"http://127.0.0.1:{apiPort}");
            Web = builder.Build();
            var api = new Api(Web, Store);
            AccountApi.Map(api);
            GroupApi.Map(api);
            SchoolApi.Map(api);
            Web.MapGet("AppDownload/Android.json", () => appVersion == null ? Results.NotFound()
                : Results.Content(JsonConvert.SerializeObject(new { latestVersion = appVersion, url = appUrl, releaseNotes = appNotes == null ? new string[0] : new[] { appNotes } }), "application/json"));
            Web.StartAsync().GetAwaiter().GetResult();
            _chat = new ChatSocket(Store, chatPort);
        }

        public void Dispose()
        {
            _chat.Dispose();
            Web.StopAsync().GetAwaiter().GetResult();
            ((IDisposable)Web).Dispose();
        }
    }

    /// <summary>A refusal the caller is told of (ErrorCode 1 and this message)</summary>
    class ApiException : Exception
    {
        public ApiException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// One web API call: the caller, the JSON body (or the multipart form) and the store
    /// </summary>
    class Call
    {
        public Store S;
        public Account Me;
        public JToken Body;
        public byte[] File;
        public string FileName;
        public HttpContext Http;

        public long Uid => Me.Uid;

        public JToken this[string name] => (Body as JObject)?.GetValue(name, StringComparison.OrdinalIgnoreCase);
        public long L(string name) => this[name]?.Type is JTokenType.Integer or JTokenType.String or JTokenType.Float ? this[name].Value<long>() : 0;
        public string Str(string name) => this[name]?.Type == JTokenType.Null ? null : this[name]?.Value<string>();
        public bool B(string name) => this[name]?.Type == JTokenType.Boolean ? this[name].Value<bool>() : L(name) != 0;
        /// <summary>The body when it is a bare number or a number as a JSON string</summary>
        public long Num => Body.Value<long>();
        public string Text => Body.Type == JTokenType.Null ? null : (string)Body;
        public long RouteL(string name) => long.Parse((string)Http.Request.RouteValues[name]);
    }

    /// <summary>
    /// Maps the web API paths: reads the body, checks the dyhid/dyhsesskey session, runs the handler
    /// under the store's lock and writes the envelope
    /// </summary>
    class Api
    {
        readonly WebApplication _app;
        public Store Store { get; }

        public Api(WebApplication app, Store store)
        {
            _app = app;
            Store = store;
        }

        public void Post(string path, Func<Call, object> handler, bool auth = true)
        {
            _app.MapPost(path, async (HttpContext ctx) =>
            {
                var call = new Call { S = Store, Http = ctx };
                if (ctx.Request.HasFormContentType)
                {
                    var form = await ctx.Request.ReadFormAsync();
                    var file = form.Files["uplTheFile"];
                    if (file != null)
                    {
                        using var ms = new MemoryStream();
                        await file.CopyToAsync(ms);
                        call.File = ms.ToArray();
                        call.FileName = file.FileName;
                    }
                    var info = form.Files["info"];
                    string infoText = info != null ? await new StreamReader(info.OpenReadStream()).ReadToEndAsync() : form["info"].FirstOrDefault();
                    call.Body = string.IsNullOrEmpty(infoText) ? JValue.CreateNull() : JToken.Parse(infoText);
                }
                else
                {
                    var text = await new StreamReader(ctx.Request.Body).ReadToEndAsync();
                    call.Body = string.IsNullOrWhiteSpace(text) ? JValue.CreateNull() : JToken.Parse(text);
                }

                string reply;
                lock (Store)
                {
                    if (auth && (call.Me = Store.Authenticate(ctx.Request.Headers["dyhid"], ctx.Request.Headers["dyhsesskey"])) == null)
                        reply = null;
                    else
                    {
                        try
                        {
                            reply = Envelope(0, null, JsonConvert.SerializeObject(handler(call)));
                        }
                        catch (ApiException ex)
                        {
                            reply = Envelope(1, ex.Message, null);
                        }
                        catch (Exception ex)
                        {
                            reply = Envelope(1, "请求无法处理: " + ex.Message, null);
                        }
                    }
                }
                if (reply == null)
                    return Results.StatusCode(StatusCodes.Status401Unauthorized);
                return Results.Content(reply, "application/json");
            });
        }

        public void Get(string path, Delegate handler) => _app.MapGet(path, handler);

        static string Envelope(long code, string message, string results) =>
            JsonConvert.SerializeObject(new APICommonResponse { ErrorCode = code, ErrorMessage = message, Results = results });
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            int apiPort = 5080, chatPort = 5081;
            string appVersion = null, appUrl = null, appNotes = null;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--api-port")
                    apiPort = int.Parse(args[i + 1]);
                else if (args[i] == "--chat-port")
                    chatPort = int.Parse(args[i + 1]);
                else if (args[i] == "--app-version")
                    appVersion = args[i + 1];
                else if (args[i] == "--app-url")
                    appUrl = args[i + 1];
                else if (args[i] == "--app-notes")
                    appNotes = args[i + 1];
            }
            // the file links it hands out (avatars) name this server, where it serves the files
            Bellanex.ChatClient.Helpers.UserFileStorage = $"http://127.0.0.1:{apiPort}/api/file/";
            using (var server = StubServer.Start(apiPort, chatPort, appVersion, appUrl, appNotes))
            {
                Console.WriteLine($"Server stand-in: web API on http://127.0.0.1:{server.ApiPort}, chat socket on 127.0.0.1:{server.ChatPort}. Ctrl+C stops it.");
                server.Web.Lifetime.ApplicationStopping.WaitHandle.WaitOne();
            }
        }
    }
}
