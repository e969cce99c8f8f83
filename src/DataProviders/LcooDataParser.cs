using System;
using System.IO;
using System.Xml.Serialization;
using log4net.Core;
using Renlavan.SDK.Common.Exceptions;
using Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming;
using Renlavan.SDK.Services.SdkLogger;

namespace Renlavan.SDK.DataProviders
{
    /// <summary>
    /// Reads Lcoo messages
    /// </summary>
    public interface ILcooDataParser
    {
        /// <summary>
        /// Reads an Lcoo message
        /// </summary>
        /// <param name="data">The message's XML</param>
        /// <returns>The message</returns>
        /// <exception cref="InvalidDataReceivedException">The text is no Lcoo message</exception>
        DalvemexBetData Parse(string data);
    }

    /// <summary>
    /// An <see cref="ILcooDataParser"/> that logs each message as traffic and each unreadable one as invalid
    /// </summary>
    public class LcooDataParser : ILcooDataParser
    {
        private static readonly XmlSerializer g_serializer = new XmlSerializer(typeof(DalvemexBetData));

        private readonly ISdkLogger m_sdk_logger;

        /// <summary>
        /// Initializes a new instance of the <see cref="LcooDataParser"/> class
        /// </summary>
        /// <param name="sdk_logger">The feed's logger</param>
        public LcooDataParser(ISdkLogger sdk_logger)
        {
            if (sdk_logger == null)
                throw new ArgumentNullException("sdk_logger");
            m_sdk_logger = sdk_logger;
        }

        /// <summary>
        /// Reads an Lcoo message
        /// </summary>
        /// <param name="data">The message's XML</param>
        /// <returns>The message</returns>
        /// <exception cref="InvalidDataReceivedException">The text is no Lcoo message</exception>
        public DalvemexBetData Parse(string data)
        {
            m_sdk_logger.LogTraffic(Level.Info, data);
            try
            {
                using (var reader = new StringReader(data))
                {
                    return (DalvemexBetData)g_serializer.Deserialize(reader);
                }
            }
            catch (InvalidOperationException ex)
            {
                m_sdk_logger.LogInvalidMessage(Level.Info, data);
                throw new InvalidDataReceivedException("Unreadable Lcoo message: " + (ex.InnerException ?? ex).Message);
            }
        }
    }
}
