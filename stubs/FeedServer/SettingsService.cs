// Stand-in for the dynamic-settings server: GET /settings?id=..&ns=..&ver=.. answers the JSON list
// [{"Key":"...","Value":"..."}] built from the data file (one "Key=Value" a line, read at each request).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.Json;

namespace FeedServer
{
    public sealed class SettingsService
    {
        private readonly string m_file;

        public SettingsService(string file)
        {
            m_file = file;
        }

        public void Handle(HttpListenerContext ctx)
        {
            if (ctx.Request.HttpMethod != "GET" || ctx.Request.Url.AbsolutePath != "/settings")
            {
                HttpService.Reply(ctx, 404, "text/plain", "not found");
                return;
            }
            if (string.IsNullOrEmpty(ctx.Request.QueryString["id"]))
            {
                HttpService.Reply(ctx, 400, "text/plain", "id missing");
                return;
            }
            var items = File.ReadAllLines(m_file)
                .Where(l => l.Contains('='))
                .Select(l => new { Key = l.Substring(0, l.IndexOf('=')).Trim(), Value = l.Substring(l.IndexOf('=') + 1).Trim() });
            HttpService.Reply(ctx, 200, "application/json", JsonSerializer.Serialize(items));
        }
    }
}
