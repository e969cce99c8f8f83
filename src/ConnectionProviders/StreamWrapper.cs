using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace Renlavan.SDK.ConnectionProviders
{
    /// <summary>
    /// The client socket of a connection and the stream (plain or TLS) it is read through.
    /// <see cref="Read"/> waits at most <see cref="ReadTimeout"/> and returns 0 when nothing arrived;
    /// a read that timed out stays pending and its data is handed out by a later call, so the stream is
    /// never left in a broken state by a timeout.
    /// </summary>
    public class StreamWrapper
    {
        private IAsyncResult m_pending_read;
        private byte[] m_pending_buffer;
        private byte[] m_leftover;
        private int m_leftover_offset;
        private int m_leftover_count;

        /// <summary>
        /// Gets or sets the client socket
        /// </summary>
        public TcpClient TcpClient { get; set; }

        /// <summary>
        /// Gets or sets the stream the data is read and written through
        /// </summary>
        public Stream Stream { get; set; }

        /// <summary>
        /// Gets or sets the read timeout in ms (0 or less: wait without end)
        /// </summary>
        public int ReadTimeout { get; set; }

        /// <summary>
        /// Gets or sets the write timeout in ms
        /// </summary>
        public int WriteTimeout
        {
            get { return Stream.CanTimeout ? Stream.WriteTimeout : Timeout.Infinite; }
            set
            {
                if (Stream.CanTimeout)
                {
                    Stream.WriteTimeout = value > 0 ? value : Timeout.Infinite;
                }
            }
        }

        /// <summary>
        /// Reads what arrived into the buffer; returns 0 when nothing arrived within <see cref="ReadTimeout"/>
        /// </summary>
        /// <exception cref="IOException">The connection was closed by the peer or failed</exception>
        public int Read(byte[] buffer, int offset, int count)
        {
            if (m_leftover_count > 0)
            {
                return TakeLeftover(buffer, offset, count);
            }
            if (m_pending_read == null)
            {
                // The wait below is the read timeout: the socket itself waits without end, since a
                // timed-out socket read (which a TLS stream makes from its BeginRead) fails the stream
                if (TcpClient != null)
                {
                    TcpClient.ReceiveTimeout = 0;
                }
                m_pending_buffer = new byte[count];
                m_pending_read = Stream.BeginRead(m_pending_buffer, 0, count, null, null);
            }
            if (!m_pending_read.AsyncWaitHandle.WaitOne(ReadTimeout > 0 ? ReadTimeout : Timeout.Infinite))
            {
                return 0;
            }
            var read = m_pending_read;
            m_pending_read = null;
            int bytes = Stream.EndRead(read);
            if (bytes <= 0)
            {
                throw new IOException("Connection closed by the server");
            }
            m_leftover = m_pending_buffer;
            m_leftover_offset = 0;
            m_leftover_count = bytes;
            return TakeLeftover(buffer, offset, count);
        }

        /// <summary>
        /// Writes to the stream
        /// </summary>
        public void Write(byte[] buffer, int offset, int count)
        {
            Stream.Write(buffer, offset, count);
        }

        /// <summary>
        /// Flushes the stream
        /// </summary>
        public void Flush()
        {
            Stream.Flush();
        }

        /// <summary>
        /// Closes the stream and the socket
        /// </summary>
        public void Close()
        {
            if (Stream != null)
            {
                Stream.Close();
            }
            if (TcpClient != null)
            {
                TcpClient.Close();
            }
        }

        private int TakeLeftover(byte[] buffer, int offset, int count)
        {
            int n = Math.Min(count, m_leftover_count);
            Array.Copy(m_leftover, m_leftover_offset, buffer, offset, n);
            m_leftover_offset += n;
            m_leftover_count -= n;
            return n;
        }
    }
}
