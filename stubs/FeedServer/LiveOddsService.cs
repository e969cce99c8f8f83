// Stand-in for the LiveOdds-family feed servers (plain LiveOdds, its variants, Vfc, Vhc and Vdr): a TCP
// server on 127.0.0.1:PORT, plain or TLS (TcpService.cs). It reads the
// client's lines, writes each one to its standard output as "<- LINE", checks the login against its data,
// sends alive messages for its events and pushes its scripted messages in order. Every message it sends is
// one line of XML followed by an empty line, its root closed with </DalvemexLiveOdds>.
// Data file (read at each connection), one entry a line, '#' starts a comment:
//   bookmaker ID KEY          the bookmaker id and key a login must carry (loginok, else loginfailed)
//   alive MS                  the pause between alive messages (default 2000)
//   event XML                 an active event, e.g. <Match matchid="42" active="1" status="running"/>;
//                             listed in every alive message
//   push STATUS XML           a message pushed after the first alive: status STATUS, body XML
// Every event element of a pushed message that has an attribute ending in "id" gets msgnr, the number of
// messages sent for that event so far, rising by one each time; an alive message carries the current one.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace FeedServer
{
    public sealed class LiveOddsService : IDisposable
    {
        public const string NS = "http://www.dalvemex.com/DalvemexLiveOdds";

        private readonly TcpService m_service;
        private readonly string m_file;
        private readonly ConcurrentDictionary<string, int> m_msgnr = new ConcurrentDictionary<string, int>();

        public LiveOddsService(int port, string file, bool tls)
        {
            m_file = file;
            m_service = new TcpService(port, tls, stream => new Session(this, stream, File.ReadAllLines(m_file)).Run());
        }

        /// <summary>Builds a message: the root with its status and timestamp, the body's event elements numbered.</summary>
        public string Message(string status, string body, bool count = true, params (string name, string value)[] attributes)
        {
            var root = new XElement(XName.Get("DalvemexLiveOdds", NS),
                new XAttribute("status", status),
                new XAttribute("timestamp", DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()));
            foreach (var (name, value) in attributes)
            {
                root.SetAttributeValue(name, value);
            }
            foreach (var element in Parse(body))
            {
                var id = element.Attributes().FirstOrDefault(a => a.Name.LocalName.EndsWith("id"));
                if (id != null)
                {
                    var key = element.Name.LocalName + id.Value;
                    element.SetAttributeValue("msgnr", count ? m_msgnr.AddOrUpdate(key, 1, (k, n) => n + 1) : m_msgnr.GetOrAdd(key, 0));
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
        public static IEnumerable<XElement> Parse(string body)
        {
            if (string.IsNullOrWhiteSpace(body))
            {
                return Enumerable.Empty<XElement>();
            }
            var wrapper = XElement.Parse("<w xmlns=\"" + NS + "\">" + body + "</w>");
            return wrapper.Elements().ToList();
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
            private readonly List<string> m_events = new List<string>();
            private readonly List<(string status, string body)> m_pushes = new List<(string, string)>();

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
                            m_events.Add(line.Substring("event".Length).Trim());
                            break;
                        case "push":
                            m_pushes.Add((parts[1], parts.Length > 2 ? parts[2] : string.Empty));
                            break;
                    }
                }
            }

            public void Run()
            {
                var reader = new StreamReader(m_stream, Encoding.UTF8);
                string line;
                Timer alive = null;
                try
                {
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (line.Length == 0)
                        {
                            continue;
                        }
                        Console.WriteLine("<- " + line);
                        var request = XElement.Parse(line);
                        if (request.Name.LocalName != "BookmakerStatus" || (string)request.Attribute("type") != "login")
                        {
                            continue;
                        }
                        if ((string)request.Attribute("bookmakerid") != m_bookmaker_id || (string)request.Attribute("key") != m_key)
                        {
                            Send(m_server.Message("loginfailed", null));
                            return;
                        }
                        Send(m_server.Message("loginok", null));
                        SendAlive();
                        foreach (var (status, body) in m_pushes)
                        {
                            Send(m_server.Message(status, body));
                        }
                        alive = new Timer(_ => SendAlive(), null, m_alive_ms, m_alive_ms);
                    }
                }
                finally
                {
                    alive?.Dispose();
                }
            }

            private void SendAlive()
            {
                try
                {
                    Send(m_server.Message("alive", string.Join("", m_events), false));
                }
                catch (Exception)
                {
                }
            }

            private void Send(string message)
            {
                var bytes = Encoding.UTF8.GetBytes(message + "\n\n");
                lock (m_write_lock)
                {
                    m_stream.Write(bytes, 0, bytes.Length);
                    m_stream.Flush();
                }
            }
        }
    }
}
