// Stand-in for the Lcoo feed server: a queue of messages polled over HTTP. DIR holds the file "account"
// (one line: USER PASSWORD FEED) and the queue: every *.xml file, in name order. GET /fetch and GET
// /clear take ?user=USER&password=PASSWORD&feed=FEED; /fetch answers the first queued file and deletes
// it (an empty queue: an empty body), /clear deletes all queued files. Wrong credentials get 403.
using System;
using System.IO;
using System.Linq;
using System.Net;

namespace FeedServer
{
    public sealed class LcooService
    {
        private readonly string m_dir;

        public LcooService(string dir)
        {
            m_dir = dir;
        }

        public void Handle(HttpListenerContext ctx)
        {
            Console.WriteLine("<- " + ctx.Request.HttpMethod + " " + ctx.Request.Url.PathAndQuery);
            Console.Out.Flush();
            string path = ctx.Request.Url.AbsolutePath;
            if (ctx.Request.HttpMethod != "GET" || (path != "/fetch" && path != "/clear"))
            {
                HttpService.Reply(ctx, 404, "text/plain", "not found");
                return;
            }
            var account = File.ReadAllText(Path.Combine(m_dir, "account")).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            var query = ctx.Request.QueryString;
            if (query["user"] != account[0] || query["password"] != account[1] || query["feed"] != account[2])
            {
                HttpService.Reply(ctx, 403, "text/plain", "wrong user, password or feed");
                return;
            }
            var queue = Directory.GetFiles(m_dir, "*.xml").OrderBy(f => Path.GetFileName(f), StringComparer.Ordinal).ToList();
            if (path == "/clear")
            {
                queue.ForEach(File.Delete);
                HttpService.Reply(ctx, 200, "text/plain", "");
                return;
            }
            string body = "";
            if (queue.Count > 0)
            {
                body = File.ReadAllText(queue[0]);
                File.Delete(queue[0]);
            }
            HttpService.Reply(ctx, 200, "text/xml; charset=utf-8", body);
        }
    }
}
