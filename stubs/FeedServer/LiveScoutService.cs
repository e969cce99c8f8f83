// Stand-in for the LiveScout feed server: TLS (TcpService.cs) on 127.0.0.1:PORT. It reads the client's
// lines, writes each one to its standard output as "<- LINE", checks the login against its data
// (<login result="valid"><user bookmakerid=".."/></login>, else result="invalid" and the connection is
// closed), answers <servertime/> with its own clock and <ct/> with <ct/>, and sends <ct/> on its own
// well inside the SDK's 8 s server-alive timeout. Every message is followed by an empty line.
// Data file (read at each connection), one entry a line, '#' starts a comment:
//   user NAME PASSWORD BOOKMAKERID   the account a login must carry
//   ct MS                            the pause between the server's <ct/> messages (default 3000)
using System;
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

        public LiveScoutService(int port, string file)
        {
            m_service = new TcpService(port, true, stream => new Session(stream, File.ReadAllLines(file)).Run());
        }

        public void Dispose()
        {
            m_service.Dispose();
        }

        private sealed class Session
        {
            private readonly Stream m_stream;
            private readonly object m_write_lock = new object();
            private readonly string[] m_user = new string[3];
            private readonly int m_ct_ms = 3000;

            public Session(Stream stream, string[] data)
            {
                m_stream = stream;
                foreach (var parts in data.Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")).Select(l => l.Split(' ')))
                {
                    if (parts[0] == "user")
                    {
                        Array.Copy(parts, 1, m_user, 0, 3);
                    }
                    else if (parts[0] == "ct")
                    {
                        m_ct_ms = int.Parse(parts[1]);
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
                                break;
                            case "servertime":
                                Send("<servertime value=\"" + DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + "\"/>");
                                break;
                            case "ct":
                                Send("<ct/>");
                                break;
                            case "logout":
                                return;
                        }
                    }
                }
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
