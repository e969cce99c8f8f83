/*
 * Runs the FeedServer test server as a child dotnet process and turns its standard output into a
 * queue of lines. A background thread reads stdout into a BlockingCollection, and WaitForLine
 * takes lines from it until one matches. The constructor blocks until the server prints "ready".
 * Dispose closes stdin and kills the process if it has not exited within 5 s.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Renlavan.SDK.Tests
{
    /// <summary>
    /// Starts the stand-in server (stubs/FeedServer) with the given options and ends it on Dispose.
    /// </summary>
    public sealed class StubServer : IDisposable
    {
        private readonly Process m_process;
        /// <summary>
        /// Lines are removed as WaitForLine reads them, so a line skipped while waiting for another
        /// match cannot be found by a later call.
        /// </summary>
        private readonly BlockingCollection<string> m_lines = new BlockingCollection<string>();

        public StubServer(string args)
        {
            // Goes five levels up from the test binaries' folder, then into the server's Debug
            // build output, so the server must be built before the tests run.
            var dll = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..",
                "stubs", "FeedServer", "bin", "Debug", "net10.0", "FeedServer.dll"));
            m_process = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" " + args)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            });
            var output = m_process.StandardOutput;
            new System.Threading.Thread(() =>
            {
                string printed;
                while ((printed = output.ReadLine()) != null)
                    m_lines.Add(printed);
            }) { IsBackground = true }.Start();
            if (WaitForLine(l => l == "ready") == null)
                throw new InvalidOperationException("stand-in server did not start: " + args);
        }

        /// <summary>Waits for a line the server printed (such as "&lt;- " and a received message) that matches.</summary>
        public string WaitForLine(Func<string, bool> match, int timeout_ms = 10000)
        {
            var deadline = DateTime.UtcNow.AddMilliseconds(timeout_ms);
            string line;
            // Math.Max keeps the timeout at 0 once the deadline has passed, since TryTake treats
            // -1 as infinite and rejects other negatives.
            while (m_lines.TryTake(out line, Math.Max(0, (int)(deadline - DateTime.UtcNow).TotalMilliseconds)))
            {
                if (match(line))
                    return line;
            }
            return null;
        }

        /// <summary>A free TCP port on 127.0.0.1.</summary>
        public static int FreePort()
        {
            // Port 0 lets the system choose a free port, which is read back and then released for
            // the server to bind.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>Writes data to a new temporary file and returns its path.</summary>
        public static string TempFile(string content)
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, content);
            return path;
        }

        public void Dispose()
        {
            try
            {
                m_process.StandardInput.Close();
                if (!m_process.WaitForExit(5000))
                    m_process.Kill();
            }
            catch (Exception)
            {
            }
        }
    }
}
