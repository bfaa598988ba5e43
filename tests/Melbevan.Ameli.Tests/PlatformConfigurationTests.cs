/*
 * Checks that a platform XML with one service and one institution round-trips through
 * PlatformProperties. It is loaded, written back out with XMLOutputter, and loaded again, and both
 * loads must give the same XML text and an equal service. Dir makes a unique temp folder with the
 * sample specification copied into it, and Text serializes a loaded configuration through
 * toElement so the two loads compare as strings. The specification path must resolve against the
 * platform file's folder both times.
 */
using System.IO;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using org.jdom.output;
using Xunit;

namespace Melbevan.Ameli.Tests
{
    public class PlatformConfigurationTests
    {
        /// <summary>
        /// One DummyAgentServer service with two arguments, and one federation holding one
        /// institution whose specification is named relatively.
        /// </summary>
        const string PlatformXml =
            "<platform name=\"UrukPlatform\">" +
            "<service class=\"es.quatavan.welvinia.melbevan.ameli.dummy.DummyAgentServer\"><arg>-autoActions</arg><arg>4343</arg></service>" +
            "<federation name=\"UrukFederation\"><eInstitution name=\"Uruk\"><specification>Uruk.xml</specification></eInstitution></federation>" +
            "</platform>";

        static string Dir()
        {
            var dir = Path.Combine(Path.GetTempPath(), "plat11-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "resources", "samples", "Uruk.xml"), Path.Combine(dir, "Uruk.xml"));
            return dir;
        }

        /// <summary>
        /// Gives a string, so comparing two results compares the whole XML content rather than
        /// object identity.
        /// </summary>
        static string Text(PlatformProperties platform) => new XMLOutputter().outputString(platform.toElement());

        [Fact]
        public void PlatformXmlLoadsSavesAndLoadsBackEqual()
        {
            var dir = Dir();
            var path = Path.Combine(dir, "platform.xml");
            File.WriteAllText(path, PlatformXml);

            var first = new PlatformProperties();
            Assert.True(first.load(path));
            // Index 0 is the only service in the XML.
            var service = first.getServices()[0];
            Assert.Equal("es.quatavan.welvinia.melbevan.ameli.dummy.DummyAgentServer", service.getServiceClassName());
            // Arguments keep their written order and stay strings, the port included.
            Assert.Equal(new[] { "-autoActions", "4343" }, service.getArgs());
            var eInstitution = first.getFederation("UrukFederation").getEInstitution("Uruk");
            Assert.Equal("UrukFederation.Uruk", eInstitution.getFullName());
            // The specification is found beside the platform file, not in the working directory.
            Assert.Equal(Path.Combine(dir, "Uruk.xml"), eInstitution.getSpecificationFile().getAbsolutePath());

            var saved = Path.Combine(dir, "saved.xml");
            // saved.xml sits in the same folder, so its relative specification still resolves to
            // the copied Uruk.xml.
            File.WriteAllText(saved, Text(first));
            var second = new PlatformProperties();
            Assert.True(second.load(saved));

            // Equal text shows saving and reloading lost or added nothing that toElement writes.
            Assert.Equal(Text(first), Text(second));
            // equals compares the service from the first load with the one reloaded, not two
            // references to the same object.
            Assert.True(service.equals(second.getServices()[0]));
            Assert.Equal(Path.Combine(dir, "Uruk.xml"), second.getFederation("UrukFederation").getEInstitution("Uruk").getSpecificationFile().getAbsolutePath());
        }
    }
}
