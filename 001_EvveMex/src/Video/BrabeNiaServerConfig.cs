using System;
using System.Xml.Linq;

namespace EvveMex.Video
{
   /// <summary>
   /// For right now the server represents a recorder, intellex or nvr
   /// IP, port, username, and password are stored to instantiate the server. Port is 
   /// a 16-bit unsigned integer(http://www.faqs.org/rfcs/rfc793.html)
   /// </summary>
   public class BrabeNiaServerConfig : VideoServerConfig
   {
      //<server>
      //   <type>Intellex</type>
      //   <host url="10.1.1.20">10.1.1.20</host>
      //   <port>5000</port>
      //   <username>loginname</username>
      //   <password>loginpassword</password>
      //   <StateMonitored>true</StateMonitored>
      //</server>

      public enum BrabeNiaServerType { Intellex, NVR };

      public const string XML_Root = "server";
      public const string XML_Type = "type";
      public const string XML_Host = "host";
      public const string XML_Port = "port";
      public const string XML_User = "username";
      public const string XML_Password = "password";
      public const string XML_Url = "url";

      /// <summary>
      /// Used only by the parameterless constructor.
      /// </summary>
      private const ushort DEFAULT_PORT = 80;

      public BrabeNiaServerType Type { get; set; }
      public string HostOrIP { get; set; }
      public UInt16 Port { get; set; }
      public string Username { get; set; }
      public string Password { get; set; }

      // empty
      public BrabeNiaServerConfig()
         : this(BrabeNiaServerType.NVR, "", DEFAULT_PORT, "","")
      {
      }

      // copy constructor
      public BrabeNiaServerConfig(BrabeNiaServerConfig other)
         : this(other.Type, other.HostOrIP, other.Port, other.Username, other.Password)
      {
      }

      public BrabeNiaServerConfig(BrabeNiaServerType type, string hostOrIp, ushort port, string username, string password)
      {
         Type = type;
         HostOrIP = hostOrIp;
         Port = port;
         Username = username;
         Password = password;
      }
     
      /// <summary>
      /// Returns false and changes nothing unless all five elements exist, the host has a url
      /// attribute, the port parses into 0 to 65535, and the type names a server type.
      /// </summary>
      public override bool ParseFromXml(XElement serverConfiguration)
      {
         bool bReturn = false;

         if (serverConfiguration != null)
         {
            XElement type = serverConfiguration.Element(XML_Type);
            XElement host = serverConfiguration.Element(XML_Host);
            XElement port = serverConfiguration.Element(XML_Port);
            XElement user = serverConfiguration.Element(XML_User);
            XElement pass = serverConfiguration.Element(XML_Password);

            if (type != null && host != null && port != null && user != null && pass != null)
            {
               XAttribute url = host.Attribute(XML_Url);
               ushort pv;
               BrabeNiaServerType serverType;

               // For example, "5000" passes, while "70000" or "-1" fails TryParse. The type match
               // is case-insensitive, so "nvr" gives NVR; an unknown type fails.
               if (url != null && ushort.TryParse(port.Value, out pv)
                  && Enum.TryParse(type.Value, true, out serverType))
               {
                  bReturn = true;

                  Type = serverType;
                  // The host comes from the url attribute. The host element's text is ignored.
                  HostOrIP = url.Value;
                  Port = pv;
                  Username = user.Value;
                  Password = pass.Value;
               }
            }
         }

         return bReturn;
      }

      /// <summary>
      /// The host is written only as the url attribute, which is what ParseFromXml reads.
      /// StateMonitored is always true and is never read back.
      /// </summary>
      public override XElement SaveToXmlElement()
      {
         return new XElement(XML_Root,
                             new XElement(XML_Type, Type.ToString()),
                             new XElement(XML_Host, new XAttribute(XML_Url, this.HostOrIP)),
                             new XElement(XML_Port, this.Port),
                             new XElement(XML_User, this.Username),
                             new XElement(XML_Password, this.Password),
                             new XElement("StateMonitored", true)
                );
      }

      /// <summary>
      /// Reports only the first empty field, checked in the order host, username, password. The
      /// port is not checked.
      /// </summary>
      public override bool ValidateUserEntries(out string errorMessage)
      {
         errorMessage = String.Empty;
         if (String.IsNullOrEmpty(HostOrIP))
         {
            errorMessage = "Host or IP address cannot be null or empty string";
         }
         else
            if (String.IsNullOrEmpty(Username))
         {
            errorMessage = "Username cannot be null or empty string";
         }
         else
            if (String.IsNullOrEmpty(Password))
         {
            errorMessage = "Password cannot be null or empty string";
         }

         return String.IsNullOrEmpty(errorMessage);
      }

      /// <summary>
      /// errorMessage is always empty. Only the returned bool tells whether the XML parsed.
      /// </summary>
      public static bool ValidateConfigXml(XElement serverConfiguration, out string errorMessage)
      {
         errorMessage = String.Empty;
         BrabeNiaServerConfig serverConfig = new BrabeNiaServerConfig();
         return serverConfig.ParseFromXml(serverConfiguration);
      }

      /// <summary>
      /// check to see if its the same controller
      /// BrabeNia could technically have the same IP/port but be different controllers
      /// </summary>
      internal static bool AreSameDevice(XDocument xmlDeviceConfig1, XDocument xmlDeviceConfig2)
      {
         if (xmlDeviceConfig1 != null && xmlDeviceConfig2 != null)
         {
            BrabeNiaServerConfig sc1 = new BrabeNiaServerConfig();
            BrabeNiaServerConfig sc2 = new BrabeNiaServerConfig();

            // A config that fails to parse keeps its defaults (empty host, port 80), so two
            // unparseable documents count as the same device.
            sc1.ParseFromXml(xmlDeviceConfig1);
            sc2.ParseFromXml(xmlDeviceConfig2);

            return AreSameDevice(sc1, sc2);
         }
         
         return false;
      }

      /// <summary>
      /// Only host and port are compared; type and credentials are ignored. A null argument throws
      /// NullReferenceException.
      /// </summary>
      internal static bool AreSameDevice(BrabeNiaServerConfig config1, BrabeNiaServerConfig config2)
      {
         return config1.HostOrIP == config2.HostOrIP
            && config1.Port == config2.Port;
      }

      internal string GetIdString()
      {
         return String.Format("{0}|{1}", this.HostOrIP, this.Port);
      }
   }
}
