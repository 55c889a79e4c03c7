/*
 * Holds a camera's recorder index, display name and server settings, and converts them to and from
 * a camera XML element. Parsing reads back the index, name and server that saving writes; the
 * StateMonitored flag that saving adds is ignored when parsing. Device identity, in AreSameDevice
 * and GetIdString, rests on the index and the server's identity only, never on the name.
 */
using System;
using System.Linq;
using System.Xml.Linq;

using System.Windows;

using EvveMex.Validators;

namespace EvveMex.Video
{
	public class BrabeNiaCameraConfig : VideoCameraConfig
	{
		#region Schema Constants
		public const string XML_Root = "camera";
		public const string XML_UniqueId = "uniqueid";
		public const string XML_PreRecordTime = "prerecordtime";
		public const string XML_PostRecordTime = "postrecordtime";

		#endregion

		#region Properties
		public int Index { get; set; }
		public string Name { get; set; }
		public BrabeNiaServerConfig Server { get; set; }
		#endregion

		#region Constructors
		public BrabeNiaCameraConfig()
			: this(0, "Not Yet", new BrabeNiaServerConfig())
		{
		}

		/// <summary>
		/// Only the Server reference is copied, so both configs share one BrabeNiaServerConfig
		/// object.
		/// </summary>
		public BrabeNiaCameraConfig(BrabeNiaCameraConfig other)
			: this(other.Index, other.Name, other.Server)
		{
		}

		public BrabeNiaCameraConfig(int index, string name, BrabeNiaServerConfig server)
		{
			Index = index;
			Name = name;
			Server = server;
		}
		#endregion

		#region Public Methods
		public override bool ParseFromXml(XElement camera)
		{
			bool ok = false;
			if (camera != null)
			{
				// uniqueid is required: a missing element throws NullReferenceException and a
				// non-integer value throws FormatException. A missing name falls back to an empty
				// string.
				Index = Int32.Parse(camera.Element(XML_UniqueId).Value);
				Name = camera.Element("name") != null ? camera.Element("name").Value : "";
				// A new server object replaces the current one, so parsing never changes a server
				// config shared with another camera config.
				Server = new BrabeNiaServerConfig();
				Server.ParseFromXml(camera.Element("server"));

				ok = true;
			}
			return ok;
		}

		public override XElement SaveToXmlElement()
		{
			// Return a camera that looks like this
			/*
				<camera>
					<server>...</server>
					<name>camera_name</name>	
					<uniqueid>int</uniqueid>
					<StateMonitored>true</StateMonitored>
				</camera>
			 */
			return new XElement(XML_Root,
				this.Server.SaveToXmlElement(),
				new XElement("name", this.Name),
				new XElement(XML_UniqueId, this.Index),
				new XElement("StateMonitored", true)
			);
		}

		/// <summary>
		/// Here "valid" means only that the element is non-null and parses. The error message is
		/// always empty, and malformed content throws instead of returning false.
		/// </summary>
		public static bool ValidateConfigXml(XElement serverConfiguration, out string errorMessage)
		{
			errorMessage = string.Empty;
			BrabeNiaCameraConfig config = new BrabeNiaCameraConfig();
			return config.ParseFromXml(serverConfiguration);
		}
		#endregion

		#region "Static Helpers"

		internal static bool AreSameDevice(XDocument xmlDeviceConfig1, XDocument xmlDeviceConfig2)
		{
			if (xmlDeviceConfig1 != null && xmlDeviceConfig2 != null)
			{
				BrabeNiaCameraConfig config1 = new BrabeNiaCameraConfig();
				BrabeNiaCameraConfig config2 = new BrabeNiaCameraConfig();

				// Each document goes through the XDocument overload, which parses its root
				// element.
				config1.ParseFromXml(xmlDeviceConfig1);
				config2.ParseFromXml(xmlDeviceConfig2);

				return AreSameDevice(config1, config2);
			}
			else
			{
				return false;
			}
		}
		internal static bool AreSameDevice(BrabeNiaCameraConfig config1, BrabeNiaCameraConfig config2)
		{
			return config1.Index == config2.Index &&
				BrabeNiaServerConfig.AreSameDevice(config1.Server, config2.Server);
		}

		#endregion

		#region IDevice State
		/// <summary>
		/// Helper function to create the state id unique for this active camera, server and application namespace instance
		/// </summary>
		/// <returns></returns>
		internal string GetIdString()
		{
			// Example: for index 3 the id is the server's id string followed by "|3".
			return string.Format("{0}|{1}",
				this.Server.GetIdString(),
				this.Index);
		}
		#endregion
	}
}
