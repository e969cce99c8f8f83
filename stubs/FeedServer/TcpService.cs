// A TCP server on 127.0.0.1:PORT for the stand-in feed servers: plain, or TLS with a self-signed certificate
// made at start (the SDK reaches it with Insecure="true"). Each connection is served on its own thread.
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;

namespace FeedServer
{
    public sealed class TcpService : IDisposable
    {
        private readonly TcpListener m_listener;
        private readonly X509Certificate2 m_certificate;
        private readonly Action<Stream> m_serve;

        public TcpService(int port, bool tls, Action<Stream> serve)
        {
            m_serve = serve;
            m_certificate = tls ? MakeCertificate() : null;
            m_listener = new TcpListener(IPAddress.Loopback, port);
            m_listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        private static X509Certificate2 MakeCertificate()
        {
            using (var rsa = RSA.Create(2048))
            {
                var request = new CertificateRequest("CN=127.0.0.1", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                using (var cert = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddDays(30)))
                {
                    return X509CertificateLoader.LoadPkcs12(cert.Export(X509ContentType.Pfx), null);
                }
            }
        }

        private void Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = m_listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            try
            {
                using (client)
                {
                    // the stream owns the socket, so closing it (a dropped connection) closes the connection
                    Stream stream = new NetworkStream(client.Client, true);
                    if (m_certificate != null)
                    {
                        var ssl = new SslStream(stream);
                        ssl.AuthenticateAsServer(m_certificate);
                        stream = ssl;
                    }
                    m_serve(stream);
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("connection: " + ex.Message);
            }
        }

        public void Dispose()
        {
            m_listener.Stop();
        }
    }
}
