using System.Net;
using System.Text;

namespace Renlavan.SDK.ConnectionProviders
{
    /// <summary>
    /// Fetches the messages of a server-side queue, one a call
    /// </summary>
    public interface IQueueFetcher
    {
        /// <summary>
        /// Fetches the next message of the queue
        /// </summary>
        /// <returns>The message, or an empty text when the queue is empty</returns>
        string Fetch();

        /// <summary>
        /// Empties the queue
        /// </summary>
        void ClearQueue();
    }

    /// <summary>
    /// An <see cref="IQueueFetcher"/> over HTTP(S): a GET of the data URL answers the next message, a GET
    /// of the clear-queue URL empties the queue
    /// </summary>
    public class HttpQueueFetcher : IQueueFetcher
    {
        private readonly string m_url;
        private readonly string m_cleanup_url;

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpQueueFetcher"/> class
        /// </summary>
        /// <param name="url">The URL answering the next message</param>
        /// <param name="cleanup_url">The URL emptying the queue</param>
        public HttpQueueFetcher(string url, string cleanup_url)
        {
            m_url = url;
            m_cleanup_url = cleanup_url;
        }

        /// <summary>
        /// Fetches the next message of the queue
        /// </summary>
        /// <returns>The message, or an empty text when the queue is empty</returns>
        /// <exception cref="WebException">The server cannot be reached or answers an error</exception>
        public string Fetch()
        {
            return Get(m_url);
        }

        /// <summary>
        /// Empties the queue
        /// </summary>
        /// <exception cref="WebException">The server cannot be reached or answers an error</exception>
        public void ClearQueue()
        {
            Get(m_cleanup_url);
        }

        private static string Get(string url)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                return client.DownloadString(url);
            }
        }
    }
}
