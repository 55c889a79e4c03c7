using System.Linq;
using System.Xml.Linq;

namespace EvveMex.Video
{
    /// <summary>
    /// The config save/restore interface for a VideoCamera.
    /// </summary>
    public abstract class VideoCameraConfig
    {
        /// <summary>
        /// Loads the configuration from the provided xml element.
        /// </summary>
        /// <param name="camera"></param>
        /// <returns></returns>
        public abstract bool ParseFromXml(XElement camera);


        /// <summary>
        /// Parses from XML, and XML Document that cotains its Device element
        /// </summary>
        /// <param name="serverConfiguration"></param>
        /// <returns></returns>
        public bool ParseFromXml(XDocument serverConfiguration)
        {
            // A null document yields false instead of an exception.
            if (serverConfiguration != null)
                return ParseFromXml(serverConfiguration.Root);
            else
                return false;
        }

        /// <summary>
        /// Saves the configuration to a new xml element.
        /// </summary>
        /// <returns></returns>
        public abstract XElement SaveToXmlElement();

        /// <summary>
        /// Saves the configuration to a new XmlDocument and returns it
        /// </summary>
        /// <returns></returns>
        public XDocument SaveToXmlDocument()
        {
            // Wraps the element with a UTF-8, standalone declaration.
            XDocument doc = new XDocument
                (
                    new XDeclaration("1.0", "utf-8", "yes"),
                    this.SaveToXmlElement()
                );
            return doc;
        }
    }
}
