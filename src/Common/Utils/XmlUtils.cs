using System;
using System.Collections.Concurrent;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Renlavan.SDK.Common.Utils
{
    /// <summary>
    /// Reads, writes and validates the XML of the feed protocols
    /// </summary>
    public static class XmlUtils
    {
        private static readonly ConcurrentDictionary<Type, XmlSerializer> g_serializers = new ConcurrentDictionary<Type, XmlSerializer>();
        private static readonly XmlSerializerNamespaces g_no_namespaces = new XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty });

        /// <summary>
        /// Gets the (cached) serializer of a message class
        /// </summary>
        public static XmlSerializer GetXmlSerializerByType(this Type type)
        {
            return g_serializers.GetOrAdd(type, t => new XmlSerializer(t));
        }

        /// <summary>
        /// Reads a message into its class
        /// </summary>
        public static T Deserialize<T>(string xml)
        {
            using (var reader = new StringReader(xml))
            {
                return (T)GetXmlSerializerByType(typeof(T)).Deserialize(reader);
            }
        }

        /// <summary>
        /// Writes a message as one line of XML, without declaration and namespace declarations
        /// </summary>
        public static string ToXml(this object msg)
        {
            var builder = new StringBuilder();
            using (var writer = XmlWriter.Create(builder, new XmlWriterSettings { OmitXmlDeclaration = true, Indent = false }))
            {
                GetXmlSerializerByType(msg.GetType()).Serialize(writer, msg, g_no_namespaces);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Reads a message again as a class of the same XML layout (e.g. one feed's message as another
        /// feed's); what the other class does not declare is left out
        /// </summary>
        public static T ReadAs<T>(this object msg)
        {
            return Deserialize<T>(ToXml(msg));
        }

        /// <summary>
        /// Validates a message against the schemas
        /// </summary>
        /// <param name="schemas">The schemas</param>
        /// <param name="xml">The message</param>
        /// <param name="abort_on_first_error">Whether reading stops at the first error</param>
        /// <returns>Whether the message is valid</returns>
        public static bool Validate(XmlSchemaSet schemas, string xml, bool abort_on_first_error)
        {
            bool valid = true;
            var settings = new XmlReaderSettings { ValidationType = ValidationType.Schema, Schemas = schemas };
            settings.ValidationEventHandler += (sender, args) =>
            {
                valid = false;
                if (abort_on_first_error)
                {
                    throw args.Exception;
                }
            };
            try
            {
                using (var reader = XmlReader.Create(new StringReader(xml), settings))
                {
                    while (reader.Read())
                    {
                    }
                }
            }
            catch (XmlException)
            {
                return false;
            }
            catch (XmlSchemaException)
            {
                return false;
            }
            return valid;
        }
    }
}
