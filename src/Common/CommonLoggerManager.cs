using System;
using log4net;

[assembly: log4net.Config.Repository(Renlavan.SDK.Common.CommonLoggerManager.REPOSITORY_NAME)]
[assembly: log4net.Config.XmlConfigurator(Watch = true)]

namespace Renlavan.SDK.Common
{
    /// <summary>
    /// Hands out the SDK's log4net loggers, all of the SDK's own repository
    /// </summary>
    public static class CommonLoggerManager
    {
        /// <summary>
        /// The name of the SDK's log4net repository
        /// </summary>
        public const string REPOSITORY_NAME = "SdkLogRepository";

        /// <summary>
        /// Gets the logger for the given type
        /// </summary>
        public static ILog GetLogger(Type type)
        {
            return LogManager.GetLogger(typeof(CommonLoggerManager).Assembly, type);
        }

        /// <summary>
        /// Gets the logger of the given name
        /// </summary>
        public static ILog GetLogger(string name)
        {
            return LogManager.GetLogger(typeof(CommonLoggerManager).Assembly, name);
        }
    }
}
