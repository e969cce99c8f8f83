using System.Reflection;
using Renlavan.SDK.Services.SdkConfiguration;

namespace Renlavan.SDK.Services.SdkConfigurationManipulation
{
    /// <summary>
    /// A configuration property the dynamic settings may change
    /// </summary>
    public class DynamicItem
    {
        /// <summary>
        /// Gets or sets the setting's key ("Renlavan.SDK.&lt;Element&gt;.&lt;Property&gt;")
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the property
        /// </summary>
        public PropertyInfo PropertyInfo { get; set; }

        /// <summary>
        /// Gets or sets the property's dynamic setting attribute
        /// </summary>
        public DynamicConfigItemAttribute Attribute { get; set; }

        /// <summary>
        /// Gets or sets the property's default value
        /// </summary>
        public object DefaultValue { get; set; }
    }

    /// <summary>
    /// One setting as the dynamic settings server sends it
    /// </summary>
    public class ConfigItem
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
