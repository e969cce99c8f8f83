// Stand-in for the LiveScout feed server: TLS (TcpService.cs) on 127.0.0.1:PORT. It reads the client's
// lines, writes each one to its standard output as "<- LINE", checks the login against its data
// (<login result="valid"><user bookmakerid=".."/></login>, else result="invalid" and the connection is
// closed), answers <servertime/> with its own clock and <ct/> with <ct/>, and sends <ct/> on its own
// well inside the SDK's 8 s server-alive timeout. Every message is followed by an empty line.
// Data file (read at each connection), one entry a line, '#' starts a comment:
//   user NAME PASSWORD BOOKMAKERID   the account a login must carry
//   ct MS                            the pause between the server's <ct/> messages (default 3000)
//   drop MS                          closes the server's first logged-in connection MS after its login (once)
//   match XML                        a match the server knows, e.g. <match matchid="1" start="MS" t1name="A"
//                                    t2name="B"><status id="0" name="not_started" start="MS"/></match>
//                                    (start: milliseconds since 1970-01-01 UTC)
//   push MATCHID XML                 the script of a match, played in order after its full update on each
//                                    subscription: a <match> (a change; gets feedtype="delta") or any other
//                                    message (lineups, infos, matchdata, ...); each gets matchid="MATCHID"
//                                    when it has none
// Requests (one element a line):
//   <matchlist from="MS" to="MS"/>   <matchlist> with the matches whose start lies in [from, to]
//   <bookmatch matchid="ID"/>        <bookmatch matchid="ID" result="valid"/> for a known match, else
//                                    result="invalid" message="unknown match"
//   <subscribe matchid="ID"/>        the match with feedtype="full", then its script; an unknown match gets
//                                    <matchstop matchid="ID" reason="unknown match"/>
//   <unsubscribe matchid="ID"/>      <matchstop matchid="ID" reason="unsubscribed"/>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace FeedServer
{
    public sealed class LiveScoutService : IDisposable
    {
        private readonly TcpService m_service;
        private int m_dropped;

        public LiveScoutService(int port, string file)
        {
            m_service = new TcpService(port, true, stream => new Session(this, stream, File.ReadAllLines(file)).Run());
        }

        public void Dispose()
        {
            m_service.Dispose();
        }

        private sealed class Session
        {
            private readonly LiveScoutService m_server;
            private readonly Stream m_stream;
            private readonly object m_write_lock = new object();
            private readonly string[] m_user = new string[3];
            private readonly int m_ct_ms = 3000;
            private readonly int m_drop_ms = -1;
            private readonly List<XElement> m_matches = new List<XElement>();
            private readonly List<(string matchid, XElement message)> m_script = new List<(string, XElement)>();
            private Timer m_drop_timer;

            public Session(LiveScoutService server, Stream stream, string[] data)
            {
                m_server = server;
                m_stream = stream;
                foreach (var parts in data.Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")).Select(l => l.Split(' ', 2)))
                {
                    switch (parts[0])
                    {
                        case "user":
                            Array.Copy(parts[1].Split(' '), m_user, 3);
                            break;
                        case "ct":
                            m_ct_ms = int.Parse(parts[1]);
                            break;
                        case "drop":
                            m_drop_ms = int.Parse(parts[1]);
                            break;
                        case "match":
                            m_matches.Add(XElement.Parse(parts[1]));
                            break;
                        case "push":
                            var push = parts[1].Split(' ', 2);
                            m_script.Add((push[0], XElement.Parse(push[1])));
                            break;
                    }
                }
            }

            public void Run()
            {
                var reader = new StreamReader(m_stream, Encoding.UTF8);
                using (new Timer(_ => Send("<ct/>"), null, m_ct_ms, m_ct_ms))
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
                        switch (request.Name.LocalName)
                        {
                            case "login":
                                var credential = request.Element("credential");
                                if ((string)credential?.Element("loginname")?.Attribute("value") != m_user[0] || (string)credential?.Element("password")?.Attribute("value") != m_user[1])
                                {
                                    Send("<login result=\"invalid\"/>");
                                    return;
                                }
                                Send("<login result=\"valid\"><user bookmakerid=\"" + m_user[2] + "\"/></login>");
                                if (m_drop_ms >= 0 && Interlocked.Exchange(ref m_server.m_dropped, 1) == 0)
                                {
                                    m_drop_timer = new Timer(_ => { lock (m_write_lock) m_stream.Close(); }, null, m_drop_ms, Timeout.Infinite);
                                }
                                break;
                            case "servertime":
                                Send("<servertime value=\"" + DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + "\"/>");
                                break;
                            case "ct":
                                Send("<ct/>");
                                break;
                            case "matchlist":
                                long from = (long)request.Attribute("from"), to = (long)request.Attribute("to");
                                Send(new XElement("matchlist", m_matches.Where(m => (long?)m.Attribute("start") >= from && (long?)m.Attribute("start") <= to).Select(m => new XElement(m))));
                                break;
                            case "bookmatch":
                                var known = Match(request) != null;
                                var booked = new XElement("bookmatch", new XAttribute("matchid", Id(request)), new XAttribute("result", known ? "valid" : "invalid"));
                                booked.SetAttributeValue("message", known ? null : "unknown match");
                                Send(booked);
                                break;
                            case "subscribe":
                                if (Match(request) == null)
                                {
                                    Send(new XElement("matchstop", new XAttribute("matchid", Id(request)), new XAttribute("reason", "unknown match")));
                                    break;
                                }
                                Send(Feedtype(new XElement(Match(request)), "full"));
                                foreach (var (matchid, message) in m_script.Where(p => p.matchid == Id(request)))
                                {
                                    var push = new XElement(message);
                                    push.SetAttributeValue("matchid", (string)push.Attribute("matchid") ?? matchid);
                                    Send(push.Name == "match" ? Feedtype(push, "delta") : push);
                                }
                                break;
                            case "unsubscribe":
                                Send(new XElement("matchstop", new XAttribute("matchid", Id(request)), new XAttribute("reason", "unsubscribed")));
                                break;
                            case "logout":
                                return;
                        }
                    }
                }
            }

            private static string Id(XElement request)
            {
                return (string)request.Attribute("matchid");
            }

            /// <summary>The known match a request names, or null.</summary>
            private XElement Match(XElement request)
            {
                return m_matches.FirstOrDefault(m => (string)m.Attribute("matchid") == Id(request));
            }

            private static XElement Feedtype(XElement match, string feedtype)
            {
                match.SetAttributeValue("feedtype", (string)match.Attribute("feedtype") ?? feedtype);
                return match;
            }

            private void Send(XElement message)
            {
                Send(message.ToString(SaveOptions.DisableFormatting));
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
