using System;
using System.IO;
using System.Reflection;
using System.Xml;
using Renlavan.SDK.Services.SdkConfiguration;
using Xunit;

// The tests run one after another: parallel runs now and then crash the Mono test host while it compiles a
// test method, and starve the SDK's timers of thread-pool threads.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Renlavan.SDK.Tests
{
    /// <summary>
    /// Builds the SDK configuration section from the XML of an &lt;Sdk&gt; element, as the configuration system does from a file
    /// </summary>
    public static class TestConfig
    {
        public static SdkConfigurationSection FromXml(string xml)
        {
            var section = (SdkConfigurationSection)Activator.CreateInstance(typeof(SdkConfigurationSection), true);
            using (var reader = XmlReader.Create(new StringReader(xml)))
            {
                reader.MoveToContent();
                typeof(SdkConfigurationSection).GetMethod("DeserializeSection", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(section, new object[] { reader });
            }
            return section;
        }
    }

    /// <summary>
    /// Tests that change the whole process (its time zone, application domains) run alone, after the others:
    /// Mono loads types wrongly when a domain is created while other threads load them.
    /// </summary>
    [CollectionDefinition(NAME, DisableParallelization = true)]
    public class SerialCollection
    {
        public const string NAME = "serial";
    }
}
