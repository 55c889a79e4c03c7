/*
 * Exercises the recorder and camera configuration classes: which server XML passes validation, how
 * a saved camera configuration parses back, and which empty user entry is reported. It also covers
 * what counts as the same device and how CompareConfig treats changed and null fields. The
 * configurations come from SampleRecorder.Nvr and are compared through their saved XML.
 */
using System.Xml.Linq;
using EvveMex.Video;
using Xunit;

namespace EvveMex.Tests
{
    public class ConfigTests
    {
        /// <summary>
        /// Builds server XML with valid defaults, and each argument breaks one rule; withUrl false
        /// puts the host in element text instead of a url attribute.
        /// </summary>
        private static XElement ServerElement(string port = "8000", bool withUrl = true, string type = "NVR")
        {
            return new XElement("server",
                new XElement("type", type),
                withUrl ? new XElement("host", new XAttribute("url", "localhost")) : new XElement("host", "localhost"),
                new XElement("port", port),
                new XElement("username", "admin"),
                new XElement("password", "admin"));
        }

        [Fact]
        public void ServerXmlIsValidOnlyWithUrlAndPortInRange()
        {
            string message;
            Assert.True(BrabeNiaServerConfig.ValidateConfigXml(ServerElement(), out message));
            Assert.False(BrabeNiaServerConfig.ValidateConfigXml(ServerElement(withUrl: false), out message));
            // 65536 is one past the largest 16-bit port, 65535, so it is out of range.
            Assert.False(BrabeNiaServerConfig.ValidateConfigXml(ServerElement(port: "65536"), out message));
            // Only the type changes here, so the rejection shows that the type is checked as well.
            Assert.False(BrabeNiaServerConfig.ValidateConfigXml(ServerElement(type: "DVR"), out message));
        }

        [Fact]
        public void SavedCameraConfigParsesBackTheSame()
        {
            BrabeNiaCameraConfig saved = new BrabeNiaCameraConfig(3, "Loading Bay", SampleRecorder.Nvr());
            BrabeNiaCameraConfig parsed = new BrabeNiaCameraConfig();

            // ParseFromXml reports success with true, and the server part is checked field by
            // field through CompareConfig.
            Assert.True(parsed.ParseFromXml(saved.SaveToXmlDocument()));
            Assert.Equal(3, parsed.Index);
            Assert.Equal("Loading Bay", parsed.Name);
            Assert.True(parsed.Server.CompareConfig(saved.Server));
        }

        [Fact]
        public void UserEntriesNameTheFirstEmptyField()
        {
            string message;
            BrabeNiaServerConfig config = new BrabeNiaServerConfig(BrabeNiaServerConfig.BrabeNiaServerType.NVR, "localhost", 8000, "", "");

            Assert.False(config.ValidateUserEntries(out message));
            // Username and password are both empty, yet the message names the username, so it is
            // checked first.
            Assert.StartsWith("Username", message);
            Assert.True(SampleRecorder.Nvr().ValidateUserEntries(out message));
        }

        [Fact]
        public void SameDeviceMeansSameHostPortAndIndexWhateverTheNames()
        {
            BrabeNiaServerConfig server = SampleRecorder.Nvr();
            BrabeNiaServerConfig otherCredentials = new BrabeNiaServerConfig(BrabeNiaServerConfig.BrabeNiaServerType.Intellex, "localhost", 8000, "x", "y");
            BrabeNiaServerConfig otherPort = new BrabeNiaServerConfig(BrabeNiaServerConfig.BrabeNiaServerType.NVR, "localhost", 8001, "admin", "admin");

            // Type and credentials differ but host and port match, so the two count as one device;
            // changing only the port from 8000 to 8001 makes them different.
            Assert.True(BrabeNiaServerConfig.AreSameDevice(server.SaveToXmlDocument(), otherCredentials.SaveToXmlDocument()));
            Assert.False(BrabeNiaServerConfig.AreSameDevice(server.SaveToXmlDocument(), otherPort.SaveToXmlDocument()));
            // For cameras, the index and the server's device decide, so a renamed camera on a
            // server with other credentials still matches.
            Assert.True(BrabeNiaCameraConfig.AreSameDevice(
                new BrabeNiaCameraConfig(1, "Entrance", server).SaveToXmlDocument(),
                new BrabeNiaCameraConfig(1, "Renamed", otherCredentials).SaveToXmlDocument()));
            Assert.False(BrabeNiaCameraConfig.AreSameDevice(
                new BrabeNiaCameraConfig(1, "Entrance", server).SaveToXmlDocument(),
                new BrabeNiaCameraConfig(2, "Entrance", server).SaveToXmlDocument()));
        }

        [Fact]
        public void CompareConfigSeesAChangedField()
        {
            BrabeNiaServerConfig changed = SampleRecorder.Nvr();
            changed.Password = "other";

            // Two separately built configurations compare equal, so CompareConfig compares values,
            // not references.
            Assert.True(SampleRecorder.Nvr().CompareConfig(SampleRecorder.Nvr()));
            Assert.False(SampleRecorder.Nvr().CompareConfig(changed));

            // A null value in the argument is skipped; a null here differs from a value there.
            changed.Password = null;
            Assert.True(SampleRecorder.Nvr().CompareConfig(changed));
            Assert.False(changed.CompareConfig(SampleRecorder.Nvr()));
        }
    }
}
