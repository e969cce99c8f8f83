using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Security;
using log4net.Core;
using Renlavan.SDK.Common;
using Renlavan.SDK.Services.SdkConfiguration;
using Renlavan.SDK.Services.SdkConfiguration.Converters;
using Renlavan.SDK.Services.SdkLogger;

namespace Renlavan.SDK.Services.SdkConfigurationManipulation
{
    /// <summary>
    /// A class supporting dynamic setting of configuration settings
    /// </summary>
    public sealed class DynamicSettings
    {
        #region Constants
        /// <summary>
        /// The prefix used in the public facing configuration keys
        /// </summary>
        public const string PREFIX = "Renlavan.SDK";
        /// <summary>
        /// The word used to create the public facing configuration keys
        /// </summary>
        public const string REMOVE_WORD = "SdkConfiguration";
        /// <summary>
        /// Configuration value taken if something could not be mapped
        /// </summary>
        public const string UNKNOWN = "UNKNOWN";
        #endregion

        #region Members
        /// <summary>
        /// A variable containing changed keys and values
        /// </summary>
        private readonly IDictionary<string, string> m_changed_dict;
        /// <summary>
        /// A variable used to keep reference to the <see cref="ISdkConfiguration"/> instance
        /// </summary>
        private readonly ISdkConfiguration m_config;
        /// <summary>
        /// A variable containing the key-instance of the <see cref="DynamicItem"/> dictionary
        /// </summary>
        private readonly IDictionary<string, DynamicItem> m_item_dict;
        /// <summary>
        /// Used to write logs
        /// </summary>
        private readonly ISdkLogger m_sdk_logger;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicSettings"/> class
        /// </summary>
        /// <param name="sdk_logger">Used to write logs</param>
        /// <param name="config">A <see cref="ISdkConfiguration"/> instance</param>
        /// <param name="settings_override">If true, then the changes in the settings file will be overridden by changes to settings from web request</param>
        /// <exception cref="InvalidOperationException">Class has been configured wrong</exception>
        public DynamicSettings(ISdkLogger sdk_logger, ISdkConfiguration config, bool settings_override = false)
        {
            m_config = config;
            m_sdk_logger = sdk_logger;
            m_item_dict = new Dictionary<string, DynamicItem>();
            m_changed_dict = new Dictionary<string, string>();

            // Subscribing lets ReplayLog re-apply the remembered server values once the file
            // reload has overwritten them. Without it, a reload keeps the file's values.
            if (settings_override)
                m_config.OnConfigurationReloaded += ConfigurationReloadedHandler;

            // The converters are registered process-wide through TypeDescriptor, so
            // InternalSetProperty can turn the raw server strings into SecureString, string[] and
            // TimeSpan values.
            TypeDescriptor.AddAttributes(typeof (SecureString), new TypeConverterAttribute(typeof(SecureStringConverter)));
            TypeDescriptor.AddAttributes(typeof (string[]), new TypeConverterAttribute(typeof(StringArrayConverter)));
            TypeDescriptor.AddAttributes(typeof (TimeSpan), new TypeConverterAttribute(typeof(TimeSpanConverter)));

            // Every class in the assembly that declares the configuration's runtime type is
            // scanned, so a dynamic property only becomes settable if its class lives in that same
            // assembly and has a namespace.
            foreach (var item in from c in config.GetType().Assembly.GetTypes().Where(t => t.IsClass && t.Namespace != null)
                                 from p in c.GetProperties()
                                 let class_custom_atributes = c.GetCustomAttributes(typeof(DynamicConfigIgnoreClassAttribute), false)
                                 let config_property_attributes = p.GetCustomAttributes(typeof(ConfigurationPropertyAttribute), true)
                                 let dynamic_config_property_attributes = p.GetCustomAttributes(typeof(DynamicConfigItemAttribute), true)
                                 let dynamic_config_property_attribute = dynamic_config_property_attributes.FirstOrDefault() as DynamicConfigItemAttribute
                                 let config_attr = config_property_attributes.FirstOrDefault() as ConfigurationPropertyAttribute
                                 where class_custom_atributes.Length == 0 && dynamic_config_property_attributes.Length > 0
                                 select new DynamicItem
                                 {
                                     // ObtainName throws InvalidOperationException when the
                                     // attribute has no name and the property has no
                                     // ConfigurationPropertyAttribute, which aborts the whole
                                     // constructor rather than skipping that one property.
                                     Name = ObtainName(c, dynamic_config_property_attribute, config_attr),
                                     PropertyInfo = p,
                                     Attribute = dynamic_config_property_attribute,
                                     DefaultValue =
                                           config_attr == null
                                            ? dynamic_config_property_attribute.DefaultValue
                                            : config_attr.DefaultValue
                                 })
            {
                // Read-only properties and unnamed items are dropped here, so InternalSetProperty
                // never meets them.
                if (string.IsNullOrEmpty(item.Name) || !item.PropertyInfo.CanWrite)
                    continue;

                // The first property found under a key wins. Later ones with the same key are only
                // logged, and which one comes first depends on reflection order.
                if (m_item_dict.ContainsKey(item.Name))
                {
                    m_sdk_logger.LogConfiguration(Level.Warn, string.Format("Duplicate key {0}, ignoring", item.Name));
                    continue;
                }

                m_item_dict.Add(item.Name, item);
            }
        }
        #endregion

        /// <summary>
        /// Used for writing out defaults
        /// </summary>
        public void DumpAll()
        {
            int i = 0;
            foreach (var item in m_item_dict.Values)
            {
                Console.WriteLine("{0},{1},{2},{3},{4},{4}", ++i, item.Name, item.DefaultValue, 0, DateTime.Now);
            }
        }

        /// <summary>
        /// Sets a dynamic setting property
        /// </summary>
        /// <param name="key">The key of the property to set</param>
        /// <param name="value">The new valueo of the property</param>
        /// <param name="validate">Should a validation to the new value be performed</param>
        /// <returns></returns>
        public bool SetProperty(string key, string value, bool validate = true)
        {
            if (string.IsNullOrEmpty(key))
                return false;

            // Keys under the Dynamic section control the fetcher itself (URL, intervals), so
            // changing them can alter or stop later fetches. The change is still applied.
            if (key.StartsWith(string.Format("{0}.Dynamic", PREFIX)))
                m_sdk_logger.LogConfiguration(Level.Warn, String.Format("Trying to change dynamic setting {0} - further updates might be disabled", key));

            try
            {
                // Any exception, including a conversion failure inside InternalSetProperty, is
                // logged and turned into false here, so a single bad entry never stops the
                // remaining entries.
                return InternalSetProperty(key, value, validate, false);
            }
            catch (Exception ex)
            {
                m_sdk_logger.LogConfiguration(Level.Error, string.Format("Caught exception when trying to change dynaqmic setting {0}", key), ex);
                return false;
            }
        }

        /// <summary>
        /// Replays the change log
        /// </summary>
        internal void ReplayLog()
        {
            lock (m_changed_dict)
            {
                // The snapshot is taken because InternalSetProperty writes back to m_changed_dict
                // while the loop runs. The lock is re-entrant on the same thread, so the nested
                // lock does not deadlock.
                foreach (var kvp in m_changed_dict.ToList())
                {
                    // Replay skips validation and suppresses most logging, because these values
                    // already passed validation when they were first set.
                    InternalSetProperty(kvp.Key, kvp.Value, false, true);
                }
            }
        }

        /// <summary>
        /// Handler for when configuration has been reloaded
        /// </summary>
        private void ConfigurationReloadedHandler()
        {
            ReplayLog();
        }

        /// <summary>
        /// Converts the given name of the section inside the configuration to a platform identifier
        /// </summary>
        /// <param name="name">The name of the section</param>
        /// <returns></returns>
        private string ConvertNameByConvention(string name)
        {
            // Worked example: "Renlavan.SDK.Common.BookmakerId" becomes
            // "Renlavan.SDK.Services.SdkConfiguration.SdkConfigurationCommon.BookmakerId", and
            // trimming after the last dot leaves "...SdkConfigurationCommon".
            string platform = string.Format("{0}.Services.{1}.{1}{2}", PREFIX, REMOVE_WORD, name.Replace(string.Format("{0}.", PREFIX), string.Empty));
            int last_idx = platform.LastIndexOf('.');
            if (last_idx > 0)
                platform = platform.Substring(0, last_idx);
            return platform;
        }

        /// <summary>
        /// Obtains an instance in the given <see cref="ISdkConfiguration"/> that is assignable to the given <see cref="Type"/>
        /// </summary>
        /// <param name="section">Section/superior class to search inside</param>
        /// <param name="key">The key/name of the instances being searched for</param>
        /// <param name="t">The type of the instance to search for</param>
        /// <returns>Instance of an object that is assignable to <see cref="Type"/> or <c>null</c></returns>
        private object GetInstanceOfType(ISdkConfiguration section, string key, Type t)
        {
            // The first lookup matches a property of the configuration whose type has exactly the
            // type (the class the setting was found on)'s full name. The second lookup below falls back to a type-name prefix
            // derived from the key.
            var instance = section.GetType().GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                                  .Select(p => new { p, get = p.GetGetMethod(true) })
                                  .Where(a => a.p.PropertyType.FullName == t.FullName && a.get != null)
                                  .Select(a => a.get.Invoke(section, null))
                                  .FirstOrDefault();
            if (instance == null)
            {
                instance = section.GetType().GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                                  .Select(p => new { p, get = p.GetGetMethod(true) })
                                  .Where(a => a.p.PropertyType.FullName.StartsWith(ConvertNameByConvention(key)) && a.get != null)
                                  .Select(a => a.get.Invoke(section, null))
                                  .FirstOrDefault();
            }
            if (instance == null)
                m_sdk_logger.LogConfiguration(Level.Error, string.Format("GetInstanceOfType failed"));
            return instance;
        }

        /// <summary>
        /// An internal implementation of the <see cref="SetProperty"/> method
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="validate"></param>
        /// <param name="replay"></param>
        /// <returns></returns>
        private bool InternalSetProperty(string key, string value, bool validate, bool replay)
        {
            lock (m_changed_dict)
            {
                if (!replay)
                    m_sdk_logger.LogConfiguration(Level.Info, string.Format("SetProperty({0}, {1})", key, value));

                if (!m_item_dict.ContainsKey(key))
                {
                    if (!replay)
                        m_sdk_logger.LogConfiguration(Level.Warn, String.Format("Property {0} not found", key));
                    return false;
                }

                var item = m_item_dict[key];

                // A value that cannot be converted throws here. The exception is only caught in
                // SetProperty, so during replay it escapes to the reload event.
                object new_value = TypeDescriptor.GetConverter(item.PropertyInfo.PropertyType).ConvertFromString(value);

                if (validate)
                {
                    var atrs = item.PropertyInfo.GetCustomAttributes(typeof(ConfigurationValidatorAttribute), true);
                    if (atrs != null)
                    {
                        foreach (ConfigurationValidatorAttribute validaton_attribute in atrs)
                        {
                            // A validator that cannot handle the type is only logged, and the
                            // value is still applied. A validator that throws ArgumentException
                            // rejects the whole change.
                            if (!validaton_attribute.ValidatorInstance.CanValidate(new_value.GetType()))
                                m_sdk_logger.LogConfiguration(Level.Error, string.Format("Type not appropriate {0} -> {1}", key, value));
                            else
                            {
                                try
                                {
                                    validaton_attribute.ValidatorInstance.Validate(new_value);
                                }
                                catch (ArgumentException ex)
                                {
                                    if (!replay)
                                        m_sdk_logger.LogConfiguration(Level.Error, string.Format("Error with value: {0} -> {1}", key, value), ex);
                                    return false;
                                }
                            }
                        }
                    }
                }

                var setter = item.PropertyInfo.GetSetMethod(true);
                if (setter == null)
                {
                    if (!replay)
                        m_sdk_logger.LogConfiguration(Level.Error, string.Format("No setter found {0} -> {1}", key, value));
                    return false;
                }

                object instance = GetInstanceOfType(m_config, key, item.PropertyInfo.ReflectedType);
                if (instance != null)
                {
                    setter.Invoke(instance, new object[] { new_value });
                    // The raw string is recorded only after the setter succeeds, so only values
                    // that were actually applied are replayed. A later set of the same key
                    // replaces the earlier one.
                    m_changed_dict[key] = value;
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Obtains the name of the given <see cref="DynamicConfigItemAttribute"/> to be used to access it externally
        /// </summary>
        /// <param name="type"></param>
        /// <param name="attr">The <see cref="DynamicConfigItemAttribute"/></param>
        /// <param name="config_attr"></param>
        /// <returns>The name of the attribute to be used externally</returns>
        private string ObtainName(Type type, DynamicConfigItemAttribute attr, ConfigurationPropertyAttribute config_attr)
        {
            // UNKNOWN is never empty, so an item named this way is not filtered out by the
            // constructor.
            if (attr == null) return UNKNOWN;

            string used_attr;
            if (string.IsNullOrEmpty(attr.Name))
            {
                if (config_attr == null)
                    throw new InvalidOperationException();
                used_attr = config_attr.Name;
            }
            else
            {
                used_attr = attr.Name;
            }

            // Example: a class "SdkConfigurationCommon" with an item "BookmakerId" gives the key
            // "Renlavan.SDK.Common.BookmakerId".
            return string.Format("{0}.{1}.{2}", PREFIX, type.Name.Replace(REMOVE_WORD, string.Empty), used_attr);
        }

        private static readonly log4net.ILog g_log = CommonLoggerManager.GetLogger(typeof(DynamicSettings));
    }
}
