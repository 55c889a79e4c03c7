/*
 * Checks that the embedded plugin specification parses, holds one license and the three namespace
 * ids in document order, and that the icon resources are 48-pixel images.
 */
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace EvveMex.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void PluginSpecsAndIconsLoadFromTheAssembly()
        {
            XDocument specs = XDocument.Parse(Properties.Resources.PluginSpecs);

            Assert.Single(specs.Descendants("license"));
            Assert.Equal(new[] { "1146", "1145", "1147" }, specs.Descendants("namespace").Select(n => n.Attribute("id").Value));
            Assert.Equal(48, Properties.Resources.video_track_48.Width);
            Assert.Equal(48, Properties.Resources.double_cam_48.Height);
        }
    }
}
