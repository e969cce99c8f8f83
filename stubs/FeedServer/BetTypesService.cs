// Stand-in for the LiveOdds bet-type catalogue server: GET /bettypes?lang=de,fr answers the catalogue of the
// data file (XML: <BetTypes><BetType typeid=".." subtype=".." name=".."><Name lang="..">..</Name>
// <Outcome name=".."><Name lang="..">..</Name></Outcome></BetType></BetTypes>, read at each request) with
// only the translations into the requested languages; any other path gets 404.
using System;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace FeedServer
{
    public sealed class BetTypesService
    {
        private readonly string m_file;

        public BetTypesService(string file)
        {
            m_file = file;
        }

        public void Handle(HttpListenerContext ctx)
        {
            if (ctx.Request.HttpMethod != "GET" || ctx.Request.Url.AbsolutePath != "/bettypes")
            {
                HttpService.Reply(ctx, 404, "text/plain", "not found");
                return;
            }
            var languages = (ctx.Request.QueryString["lang"] ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries);
            var catalogue = XDocument.Load(m_file);
            catalogue.Descendants("Name").Where(name => !languages.Contains((string)name.Attribute("lang"), StringComparer.OrdinalIgnoreCase)).Remove();
            HttpService.Reply(ctx, 200, "application/xml", catalogue.ToString(SaveOptions.DisableFormatting));
        }
    }
}
