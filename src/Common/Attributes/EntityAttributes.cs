using System;

// Markers on the Lcoo entities' properties naming the part of the message each one comes from
// (an attribute and its type, the id, the text value, the language, the texts).
namespace Renlavan.SDK.Common.Attributes
{
    /// <summary>
    /// The type of a value read from a message attribute
    /// </summary>
    public enum DataType
    {
        Bool,
        Long,
        String,
        DateTime,
        IdNameTuple,
        Coordinates
    }

    /// <summary>
    /// Marks a property read from a message attribute
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class AttribAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AttribAttribute"/> class
        /// </summary>
        /// <param name="name">The attribute's name</param>
        /// <param name="data_type">The type of its value</param>
        /// <param name="optional">Whether the attribute may be missing</param>
        public AttribAttribute(string name, DataType data_type, bool optional = false)
        {
            Name = name;
            DataType = data_type;
            Optional = optional;
        }

        /// <summary>
        /// Gets the attribute's name
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the type of its value
        /// </summary>
        public DataType DataType { get; private set; }

        /// <summary>
        /// Gets whether the attribute may be missing
        /// </summary>
        public bool Optional { get; private set; }
    }

    /// <summary>
    /// Marks the property holding an element's id
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class IdAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IdAttribute"/> class
        /// </summary>
        /// <param name="name">The id attribute's name</param>
        public IdAttribute(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Gets the id attribute's name
        /// </summary>
        public string Name { get; private set; }
    }

    /// <summary>
    /// Marks the property holding an element's text
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ValueAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks the property holding a text's language
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class LanguageAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks the property holding the texts nested in a text
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ChildTextsAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks the property holding an element's localized texts
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class TextsAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks the property holding an element's name
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class NameAttribute : Attribute
    {
    }
}
