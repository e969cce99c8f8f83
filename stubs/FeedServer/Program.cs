// FeedServer: a stand-in for the feed servers and the dynamic-settings server that the SDK talks to.
// It is no part of the SDK: it binds to 127.0.0.1 only and computes every answer from the data files
// that the caller names and from the request. Each service is started by its own option:
//   --settings PORT FILE      dynamic settings (HTTP GET, JSON list of {"Key","Value"} read from FILE)
//   --oddscreator PORT FILE   OddsCreator SOAP 1.1 server (RPC/literal POST; FILE format in OddsCreatorService.cs)
//   --bettypes PORT FILE      the LiveOdds bet-type catalogue (HTTP GET /bettypes; BetTypesService.cs)
//   --liveodds PORT FILE      a LiveOdds-family feed server over plain TCP (LiveOddsService.cs)
//   --liveodds-tls PORT FILE  the same over TLS with a self-signed certificate
//   --livescout PORT FILE     the LiveScout feed server over TLS (LiveScoutService.cs)
//   --lcoo PORT DIR           the Lcoo feed server: a queue of messages polled over HTTP (LcooService.cs)
// Further options are added by the services below. It runs until its standard input closes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace FeedServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var services = new List<IDisposable>();
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--settings":
                        services.Add(HttpService.Start(int.Parse(args[++i]), new SettingsService(args[++i]).Handle));
                        break;
                    case "--oddscreator":
                        services.Add(HttpService.Start(int.Parse(args[++i]), new OddsCreatorSoapService(args[++i]).Handle));
                        break;
                    case "--bettypes":
                        services.Add(HttpService.Start(int.Parse(args[++i]), new BetTypesService(args[++i]).Handle));
                        break;
                    case "--liveodds":
                        services.Add(new LiveOddsService(int.Parse(args[++i]), args[++i], false));
                        break;
                    case "--liveodds-tls":
                        services.Add(new LiveOddsService(int.Parse(args[++i]), args[++i], true));
                        break;
                    case "--livescout":
                        services.Add(new LiveScoutService(int.Parse(args[++i]), args[++i]));
                        break;
                    case "--lcoo":
                        services.Add(HttpService.Start(int.Parse(args[++i]), new LcooService(args[++i]).Handle));
                        break;
                    default:
                        Console.Error.WriteLine("unknown option " + args[i]);
                        return 2;
                }
            }
            Console.WriteLine("ready");
            Console.Out.Flush();
            // The caller ends the server by closing its standard input (or by killing it).
            while (Console.In.ReadLine() != null)
            {
            }
            services.ForEach(s => s.Dispose());
            return 0;
        }
    }

    /// <summary>An HTTP listener on 127.0.0.1:PORT that hands each request to one handler.</summary>
    public sealed class HttpService : IDisposable
    {
        private readonly HttpListener m_listener = new HttpListener();
        private readonly Action<HttpListenerContext> m_handler;

        private HttpService(int port, Action<HttpListenerContext> handler)
        {
            m_handler = handler;
            m_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            m_listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        public static HttpService Start(int port, Action<HttpListenerContext> handler)
        {
            return new HttpService(port, handler);
        }

        private void Loop()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = m_listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    m_handler(ctx);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                    ctx.Response.StatusCode = 500;
                }
                ctx.Response.Close();
            }
        }

        /// <summary>Writes a text body with the given status and content type.</summary>
        public static void Reply(HttpListenerContext ctx, int status, string content_type, string body)
        {
            var bytes = Encoding.UTF8.GetBytes(body);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = content_type;
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        public void Dispose()
        {
            m_listener.Close();
        }
    }
}
