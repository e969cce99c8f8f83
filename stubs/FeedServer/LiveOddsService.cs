// Stand-in for the LiveOdds-family feed servers (plain LiveOdds, its variants, Vfc, Vhc and Vdr): a TCP
// server on 127.0.0.1:PORT, plain or TLS (TcpService.cs). It reads the client's lines, writes each one to
// its standard output as "<- LINE", checks the login against its data, sends alive messages for its events,
// plays its script and answers the requests from its data. Every message it sends is one line of XML
// followed by an empty line, its root closed with </DalvemexLiveOdds>.
// Data file (read at each connection), one entry a line, '#' starts a comment:
//   bookmaker ID KEY    the bookmaker id and key a login must carry (loginok, else loginfailed)
//   alive MS            the pause between alive messages (default 2000)
//   event XML           an active event, e.g. <Match matchid="42" active="1" status="live"/>: listed in
//                       every alive message, and its state for a current request until a message is pushed
//   meta XML            an event's meta data, e.g. <Match matchid="42" ...><MatchInfo>...<DateOfMatch>MS
//                       </DateOfMatch></MatchInfo></Match>, or a race's or raceday's, e.g. <Race id="101"
//                       parentid="11" ...><Properties><Property starttime="MS" .../></Properties><Competitors>
//                       <Competitor><Property horseid="1" .../></Competitor></Competitors></Race>: answered to
//                       a meta request whose window holds its time (DateOfMatch, (Vfc) an outright's
//                       <OutrightInfo><EventEndDate>MS</EventEndDate></OutrightInfo>, or a Property's starttime)
//   push STATUS XML     (script) a message with status STATUS and body XML (e.g. push result <Race id="101"
//                       ...><Result><Competitor><Property position="1" .../></Competitor></Result></Race>)
//   wait MS             (script) a pause
//   drop                (script) closes the connection, on the first connection of the server only
// The script is played after the login and the first alive message. An event element of a pushed message
// other than meta (one with an attribute id or ending in "id") gets msgnr, the number of messages pushed for
// that event, unless it carries its own; alive messages carry the current one. Requests (BookmakerStatus type=...):
//   meta                 the meta entries whose time lies in [metafrom, metato] (no window: any time) and,
//                        when the request names events (Match, Race, Raceday ids), those named only
//   current              replystart, the last pushed message of each requested event (else its event
//                        line), replyend; all with replytype="current" and replynr = the requestnr
//   error                replystart, the pushed messages of each requested event with msgfrom <= msgnr
//                        <= msgto, each with its own msgnr, replyend; all with replytype="error" and
//                        replynr = the requestnr
//   scoreandcardsummary  the Score and Card elements of each requested event's pushed messages
//   other types          only printed
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace FeedServer
{
    public sealed class LiveOddsService : IDisposable
    {
        public const string NS = "http://www.dalvemex.com/DalvemexLiveOdds";

        private readonly TcpService m_service;
        private readonly ConcurrentDictionary<string, int> m_msgnr = new ConcurrentDictionary<string, int>();
        private readonly ConcurrentDictionary<string, List<(int msgnr, string status, XElement element)>> m_history =
            new ConcurrentDictionary<string, List<(int, string, XElement)>>();
        private int m_dropped;

        public LiveOddsService(int port, string file, bool tls)
        {
            m_service = new TcpService(port, tls, stream => new Session(this, stream, File.ReadAllLines(file)).Run());
        }

        /// <summary>The key of an event element: its name and its id (attribute id, else the first one ending in "id"), or null when it has no id.</summary>
        private static string Key(XElement element)
        {
            var id = element.Attribute("id") ?? element.Attributes().FirstOrDefault(a => a.Name.LocalName.EndsWith("id"));
            return id == null ? null : element.Name.LocalName + id.Value;
        }

        /// <summary>Builds a message: the root with its status and timestamp, the body's event elements numbered.</summary>
        private string Message(string status, IEnumerable<XElement> body, bool push, params (string name, object value)[] attributes)
        {
            var root = new XElement(XName.Get("DalvemexLiveOdds", NS),
                new XAttribute("status", status),
                new XAttribute("timestamp", DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()));
            foreach (var (name, value) in attributes)
            {
                root.SetAttributeValue(name, value);
            }
            foreach (var source in body ?? Enumerable.Empty<XElement>())
            {
                var element = new XElement(source);
                var key = Key(element);
                if (key != null)
                {
                    int msgnr;
                    if (!push)
                        msgnr = (int?)element.Attribute("msgnr") ?? m_msgnr.GetOrAdd(key, 0);
                    else if (element.Attribute("msgnr") != null)
                        msgnr = m_msgnr[key] = (int)element.Attribute("msgnr");
                    else
                        msgnr = m_msgnr.AddOrUpdate(key, 1, (k, n) => n + 1);
                    element.SetAttributeValue("msgnr", msgnr);
                    if (push)
                    {
                        var history = m_history.GetOrAdd(key, k => new List<(int, string, XElement)>());
                        lock (history)
                            history.Add((msgnr, status, element));
                    }
                }
                root.Add(element);
            }
            if (!root.HasElements)
            {
                // an empty root is still closed with its end tag, as the SDK expects
                root.Value = string.Empty;
            }
            return root.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>Parses XML elements written without namespace into the feed's namespace.</summary>
        private static List<XElement> Parse(string body)
        {
            if (string.IsNullOrWhiteSpace(body))
            {
                return new List<XElement>();
            }
            return XElement.Parse("<w xmlns=\"" + NS + "\">" + body + "</w>").Elements().ToList();
        }

        private List<(int msgnr, string status, XElement element)> History(string key)
        {
            var history = m_history.GetOrAdd(key, k => new List<(int, string, XElement)>());
            lock (history)
                return history.ToList();
        }

        public void Dispose()
        {
            m_service.Dispose();
        }

        private sealed class Session
        {
            private readonly LiveOddsService m_server;
            private readonly Stream m_stream;
            private readonly object m_write_lock = new object();
            private readonly string m_bookmaker_id;
            private readonly string m_key;
            private readonly int m_alive_ms = 2000;
            private readonly List<XElement> m_events = new List<XElement>();
            private readonly List<XElement> m_meta = new List<XElement>();
            private readonly List<string[]> m_script = new List<string[]>();

            public Session(LiveOddsService server, Stream stream, string[] data)
            {
                m_server = server;
                m_stream = stream;
                foreach (var line in data.Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")))
                {
                    var parts = line.Split(' ', 3);
                    switch (parts[0])
                    {
                        case "bookmaker":
                            m_bookmaker_id = parts[1];
                            m_key = parts[2];
                            break;
                        case "alive":
                            m_alive_ms = int.Parse(parts[1]);
                            break;
                        case "event":
                            m_events.AddRange(Parse(line.Substring(parts[0].Length)));
                            break;
                        case "meta":
                            m_meta.AddRange(Parse(line.Substring(parts[0].Length)));
                            break;
                        default:
                            m_script.Add(parts);
                            break;
                    }
                }
            }

            public void Run()
            {
                var reader = new StreamReader(m_stream, Encoding.UTF8);
                Timer alive = null;
                try
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (line.Length == 0)
                        {
                            continue;
                        }
                        Console.WriteLine("<- " + line);
                        var request = XElement.Parse(line);
                        var type = (string)request.Attribute("type");
                        if (type == "login")
                        {
                            if ((string)request.Attribute("bookmakerid") != m_bookmaker_id || (string)request.Attribute("key") != m_key)
                            {
                                Send(m_server.Message("loginfailed", null, false));
                                return;
                            }
                            Send(m_server.Message("loginok", null, false));
                            SendAlive();
                            alive = new Timer(_ => SendAlive(), null, m_alive_ms, m_alive_ms);
                            new Thread(PlayScript) { IsBackground = true }.Start();
                        }
                        else
                        {
                            Answer(type, request);
                        }
                    }
                }
                finally
                {
                    alive?.Dispose();
                }
            }

            private void PlayScript()
            {
                foreach (var parts in m_script)
                {
                    switch (parts[0])
                    {
                        case "push":
                            // a pushed meta message is no message of its events: it carries their current msgnr
                            Send(m_server.Message(parts[1], Parse(parts.Length > 2 ? parts[2] : null), parts[1] != "meta"));
                            break;
                        case "wait":
                            Thread.Sleep(int.Parse(parts[1]));
                            break;
                        case "drop":
                            if (Interlocked.Exchange(ref m_server.m_dropped, 1) == 0)
                            {
                                m_stream.Close();
                                return;
                            }
                            break;
                    }
                }
            }

            private void Answer(string type, XElement request)
            {
                var replynr = ("replynr", (object)(string)request.Attribute("requestnr"));
                var keys = request.Elements().Select(Key).Where(k => k != null).ToList();
                switch (type)
                {
                    case "meta":
                        long from = (long?)request.Attribute("metafrom") ?? long.MinValue;
                        long to = (long?)request.Attribute("metato") ?? long.MaxValue;
                        var in_window = m_meta.Where(m => (keys.Count == 0 || keys.Contains(Key(m))) && Times(m).Any(t => t >= from && t <= to));
                        Send(m_server.Message("meta", in_window, false, ("replytype", "meta"), replynr));
                        break;
                    case "current":
                        Send(m_server.Message("replystart", null, false, ("replytype", "current"), replynr));
                        foreach (var key in keys)
                        {
                            var last = m_server.History(key).LastOrDefault();
                            var state = last.element ?? m_events.FirstOrDefault(e => Key(e) == key);
                            if (state != null)
                                Send(m_server.Message(last.status ?? "change", new[] { state }, false, ("replytype", "current"), replynr));
                        }
                        Send(m_server.Message("replyend", null, false, ("replytype", "current"), replynr));
                        break;
                    case "error":
                        long msg_from = (long?)request.Attribute("msgfrom") ?? 1;
                        long msg_to = (long?)request.Attribute("msgto") ?? long.MaxValue;
                        Send(m_server.Message("replystart", null, false, ("replytype", "error"), replynr));
                        foreach (var (msgnr, status, element) in keys.SelectMany(m_server.History).Where(h => h.msgnr >= msg_from && h.msgnr <= msg_to))
                        {
                            Send(m_server.Message(status, new[] { element }, false, ("replytype", "error"), replynr));
                        }
                        Send(m_server.Message("replyend", null, false, ("replytype", "error"), replynr));
                        break;
                    case "scoreandcardsummary":
                        foreach (var key in keys)
                        {
                            var history = m_server.History(key);
                            if (history.Count == 0)
                                continue;
                            var summary = new XElement(history.Last().element.Name, history.Last().element.Attributes(),
                                history.SelectMany(h => h.element.Elements().Where(e => e.Name.LocalName == "Score" || e.Name.LocalName == "Card")));
                            Send(m_server.Message("score", new[] { summary }, false, ("replytype", "scoreandcardsummary"), replynr));
                        }
                        break;
                }
            }

            /// <summary>The times of a meta entry: a match's DateOfMatch, a race's or raceday's Property starttime.</summary>
            private static IEnumerable<long> Times(XElement meta)
            {
                return meta.Descendants().Where(d => d.Name.LocalName == "DateOfMatch" || d.Name.LocalName == "EventEndDate").Select(d => (long)d)
                    .Concat(meta.Descendants().Where(d => d.Name.LocalName == "Property").Select(d => (long?)d.Attribute("starttime")).OfType<long>());
            }

            private void SendAlive()
            {
                Send(m_server.Message("alive", m_events, false));
            }

            private void Send(string message)
            {
                var bytes = Encoding.UTF8.GetBytes(message + "\n\n");
                try
                {
                    lock (m_write_lock)
                    {
                        m_stream.Write(bytes, 0, bytes.Length);
                        m_stream.Flush();
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
