/*
 * Drives TcpConnectionProvider and InsecureTcpConnectionProvider against a TcpListener on a
 * loopback port that the OS picks, while the test thread plays the server side through
 * PeerConnection. Provider events go into a BlockingCollection and are taken in order with a
 * five-second limit, so a missing event fails the test instead of hanging it. RunExchange checks
 * the whole life of one connection: it connects, sends a line, receives framed messages, survives
 * a quiet spell and reconnects after the server side closes. For TLS the server side authenticates
 * with one self-signed certificate that openssl creates on first use and that the tests then
 * share.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Renlavan.SDK.Common;
using Renlavan.SDK.ConnectionProviders;
using Renlavan.SDK.Services.SdkConfiguration;
using Renlavan.SDK.Services.SdkLogger;
using Xunit;

namespace Renlavan.SDK.Tests
{
    public class ConnectionTests
    {
        /// <summary>
        /// Upper bound for each wait on an event, accept or server-side read; it is far longer than
        /// the reconnect waits of at most 200 ms that Data sets.
        /// </summary>
        private static readonly TimeSpan WAIT = TimeSpan.FromSeconds(5);
        /// <summary>
        /// Created once, on first use, by CreateSelfSignedCertificate; Lazy in its default mode
        /// runs the factory only once even when tests ask for it at the same time.
        /// </summary>
        private static readonly Lazy<X509Certificate2> g_certificate = new Lazy<X509Certificate2>(CreateSelfSignedCertificate);

        [Fact]
        public void PlainConnectionFramesMessagesAndReconnectsAfterThePeerCloses()
        {
            RunExchange(false);
        }

        [Fact]
        public void TlsConnectionFramesMessagesAndReconnectsAfterThePeerCloses()
        {
            RunExchange(true);
        }

        [Fact]
        public void ValidatingProviderRefusesAnUntrustedServerCertificate()
        {
            // Port 0 lets the OS choose a free port; Data reads the chosen port back from
            // LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var errors = new BlockingCollection<bool>();
            // The plain provider with UseSSL set has to validate the server certificate, and a
            // self-signed one is expected to be refused.
            var provider = new TcpConnectionProvider(ProtocolProviderType.LIVEODDS, new SafeSdkLogger(), Data(listener, true));
            // Only the is_fatal flag of each error is kept, because the test needs the error to be
            // fatal.
            provider.OnCommunicationError += (ex, is_fatal) => errors.Add(is_fatal);
            // The server side runs on a pool thread because AuthenticateAsServer blocks until the
            // client finishes or drops the handshake.
            Task.Run(() =>
            {
                using (var client = listener.AcceptTcpClient())
                using (var ssl = new SslStream(client.GetStream()))
                {
                    try
                    {
                        ssl.AuthenticateAsServer(g_certificate.Value);
                    }
                    catch (Exception)
                    {
                        // the client gives up the handshake
                    }
                }
            });
            try
            {
                provider.Start();
                bool is_fatal;
                // Fails after five seconds if no error is raised.
                Assert.True(errors.TryTake(out is_fatal, WAIT));
                Assert.True(is_fatal);
                // A refused certificate must leave the provider stopped rather than retrying: it
                // has no connection within 300 ms and IsStarted is false.
                Assert.False(provider.WaitForConnection(TimeSpan.FromMilliseconds(300)));
                Assert.False(provider.IsStarted);
            }
            finally
            {
                // Runs even after a failed assertion, so neither the provider nor the listener
                // outlives the test.
                provider.Stop(null);
                listener.Stop();
            }
        }

        [Fact]
        public void AnUnlimitedServerAliveTimeoutStillConnects()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var data = Data(listener, false);
            // TimeSpan.MaxValue is the largest possible alive timeout; with it the provider still
            // has to start, connect and send, as it does with the five seconds that Data sets.
            data.ServerAliveMsgTimeout = TimeSpan.MaxValue;
            var provider = new TcpConnectionProvider(ProtocolProviderType.LIVEODDS, new SafeSdkLogger(), data);
            var events = new BlockingCollection<string>();
            provider.OnConnected += time => events.Add("connected");
            try
            {
                provider.Start();
                using (var server = Accept(listener, false))
                {
                    Assert.Equal("connected", Next(events));
                    Assert.True(provider.SendMessage("<login/>"));
                    Assert.Equal("<login/>", server.ReadLine());
                }
            }
            finally
            {
                provider.Stop(null);
                listener.Stop();
            }
        }

        private static void RunExchange(bool use_ssl)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var data = Data(listener, use_ssl);
            var logger = new SafeSdkLogger();
            // With TLS the insecure provider is used so that the self-signed certificate is
            // accepted; plain runs use the normal provider.
            var provider = use_ssl
                ? new InsecureTcpConnectionProvider(ProtocolProviderType.LIVEODDS, logger, data)
                : new TcpConnectionProvider(ProtocolProviderType.LIVEODDS, logger, data);
            // All three handlers feed one queue, so Next checks the order of connect, message and
            // disconnect events together.
            var events = new BlockingCollection<string>();
            provider.OnConnected += time => events.Add("connected");
            provider.OnDisconnected += time => events.Add("disconnected");
            provider.OnMessageReceived += (id, message, outcome) => events.Add("message " + message);
            try
            {
                provider.Start();
                using (var server = Accept(listener, use_ssl))
                {
                    Assert.Equal("connected", Next(events));
                    Assert.True(provider.SendMessage("<login/>"));
                    // ReadLine returns the sent text whole, so the provider ends each sent message
                    // with a line break.
                    Assert.Equal("<login/>", server.ReadLine());

                    // Framing example: the leading line break yields no message, the line breaks
                    // inside the first message are dropped, and a blank line ends each message, so
                    // this write yields exactly two messages.
                    server.Write("\n<odds>\n<match id=\"1\"/>\n</odds>\n\n<ct/>\n\n");
                    Assert.Equal("message <odds><match id=\"1\"/></odds>", Next(events));
                    Assert.Equal("message <ct/>", Next(events));

                    // a quiet spell longer than the receive timeout keeps the connection
                    Thread.Sleep(data.ReceiveTimeout + data.ReceiveTimeout + data.ReceiveTimeout);
                    // With ReceiveTimeout at 200 ms the sleep lasts 600 ms, three timeouts in a
                    // row, and this message must still arrive on the same connection.
                    server.Write("<ct/>\n\n");
                    Assert.Equal("message <ct/>", Next(events));
                }

                // Leaving the using block closes the server side; the provider reports the
                // disconnect and then reconnects to the same listener after its 100 to 200 ms
                // wait.
                Assert.Equal("disconnected", Next(events));
                using (var server = Accept(listener, use_ssl))
                {
                    // A second connected event shows the reconnect, and messages flow again on the
                    // new connection.
                    Assert.Equal("connected", Next(events));
                    server.Write("<again/>\n\n");
                    Assert.Equal("message <again/>", Next(events));
                }
            }
            finally
            {
                provider.Stop(null);
                listener.Stop();
            }
        }

        /// <summary>
        /// Points the settings at the listener's port with short waits: a 100 to 200 ms reconnect
        /// wait and a 200 ms receive timeout keep the reconnect and the quiet-spell checks well
        /// inside WAIT.
        /// </summary>
        private static ConnectionData Data(TcpListener listener, bool use_ssl)
        {
            return new ConnectionData
            {
                Hostname = "127.0.0.1",
                Port = ((IPEndPoint)listener.LocalEndpoint).Port,
                UseSSL = use_ssl,
                MinReconnectWait = TimeSpan.FromMilliseconds(100),
                MaxReconnectWait = TimeSpan.FromMilliseconds(200),
                ReceiveTimeout = TimeSpan.FromMilliseconds(200),
                ServerAliveMsgTimeout = TimeSpan.FromSeconds(5),
                CipherSettings = new CipherSettings(),
            };
        }

        /// <summary>
        /// Returns provider events in arrival order and fails the test when none arrives within
        /// WAIT.
        /// </summary>
        private static string Next(BlockingCollection<string> events)
        {
            string item;
            Assert.True(events.TryTake(out item, WAIT), "no event within " + WAIT);
            return item;
        }

        private static PeerConnection Accept(TcpListener listener, bool use_ssl)
        {
            // AcceptTcpClientAsync with a bounded Wait fails the test after five seconds if the
            // provider never connects, where AcceptTcpClient would block forever.
            var accept = listener.AcceptTcpClientAsync();
            Assert.True(accept.Wait(WAIT), "no connection within " + WAIT);
            var client = accept.Result;
            Stream stream = client.GetStream();
            if (use_ssl)
            {
                var ssl = new SslStream(stream);
                // Blocks until the provider's TLS handshake completes; the stream returned to the
                // caller is the decrypted one.
                ssl.AuthenticateAsServer(g_certificate.Value);
                stream = ssl;
            }
            return new PeerConnection(client, stream);
        }

        /// <summary>
        /// Makes a self-signed certificate for 127.0.0.1 with openssl (a PFX that Mono reads).
        /// </summary>
        private static X509Certificate2 CreateSelfSignedCertificate()
        {
            // Each call gets a fresh directory, so concurrent runs cannot overwrite each other's
            // files; the finally block deletes it even when openssl fails.
            var dir = Path.Combine(Path.GetTempPath(), "sdkcert-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                RunOpenssl(dir, "req -x509 -newkey rsa:2048 -nodes -keyout key.pem -out cert.pem -days 2 -subj /CN=127.0.0.1");
                // Bundles the key and the certificate into a password-protected PKCS12 file with
                // SHA1 and 3DES, which X509Certificate2 then loads with the same password.
                RunOpenssl(dir, "pkcs12 -export -in cert.pem -inkey key.pem -out cert.pfx -passout pass:test -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1");
                // The bytes are read into memory before the finally block removes the directory.
                return new X509Certificate2(File.ReadAllBytes(Path.Combine(dir, "cert.pfx")), "test");
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        private static void RunOpenssl(string dir, string args)
        {
            // Needs openssl on the PATH; only standard error is redirected, so its text can go
            // into the assertion message.
            var info = new ProcessStartInfo("openssl", args) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardError = true };
            using (var process = Process.Start(info))
            {
                // Standard error is read to the end before WaitForExit, because waiting first
                // could block forever once the pipe buffer fills.
                var error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                // A nonzero exit code fails the test and reports the command with openssl's error
                // text.
                Assert.True(process.ExitCode == 0, "openssl " + args + ": " + error);
            }
        }

        /// <summary>
        /// The server side of one connection.
        /// </summary>
        private sealed class PeerConnection : IDisposable
        {
            private readonly TcpClient m_client;
            private readonly Stream m_stream;
            private readonly StreamReader m_reader;

            /// <summary>
            /// Owns the client and the plain or TLS stream; every read goes through one
            /// StreamReader, so bytes it has already buffered are not lost between ReadLine calls.
            /// </summary>
            public PeerConnection(TcpClient client, Stream stream)
            {
                m_client = client;
                m_stream = stream;
                // A five-second read timeout makes ReadLine throw instead of hanging when the
                // provider sends nothing.
                m_stream.ReadTimeout = (int)WAIT.TotalMilliseconds;
                m_reader = new StreamReader(stream, Encoding.UTF8);
            }

            public string ReadLine()
            {
                return m_reader.ReadLine();
            }

            public void Write(string text)
            {
                var bytes = Encoding.UTF8.GetBytes(text);
                // Writes raw UTF-8 with no added line break, so callers supply the message framing
                // themselves.
                m_stream.Write(bytes, 0, bytes.Length);
                // Flush sends the bytes at once, so the provider sees them without waiting for
                // more data.
                m_stream.Flush();
            }

            public void Dispose()
            {
                // Disposing the stream and closing the client ends the connection, and the
                // provider sees this as the peer closing.
                m_stream.Dispose();
                m_client.Close();
            }
        }
    }
}
