using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.Services.SdkLogger;

namespace Renlavan.SDK.ConnectionProviders
{
    /// <summary>
    /// A <see cref="TcpConnectionProvider"/> that accepts the server's certificate without validating it
    /// (chosen by Insecure="true" on the feed's configuration element)
    /// </summary>
    public class InsecureTcpConnectionProvider : TcpConnectionProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InsecureTcpConnectionProvider"/> class
        /// </summary>
        public InsecureTcpConnectionProvider(ProtocolProviderType provider_type, ISdkLogger sdk_logger, IConnectionData data)
            : base(provider_type, sdk_logger, data)
        {
        }

        protected override bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors ssl_policy_errors)
        {
            return true;
        }
    }
}
