using System;

namespace Renlavan.SDK.Services.SdkConfiguration
{
    /// <summary>
    /// Marks a configuration property that the remote dynamic settings may change
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DynamicConfigItemAttribute : Attribute
    {
        /// <summary>
        /// Gets or sets the setting's name (default: the configuration property's name)
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the default of a setting that has no configuration property
        /// </summary>
        public string DefaultValue { get; set; }
    }

    /// <summary>
    /// Marks a configuration class whose own dynamic settings are not offered under its name
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class DynamicConfigIgnoreClassAttribute : Attribute
    {
    }

    /// <summary>
    /// Validators of configuration properties
    /// </summary>
    public static class PropertyValidators
    {
        /// <summary>
        /// Accepts null or an int
        /// </summary>
        public static void ValidateNullableInt(object value)
        {
            if (value != null && !(value is int))
            {
                throw new ArgumentException("Value must be an integer or empty");
            }
        }
    }
}
