using System;
using System.Reflection;
using System.Xml.Linq;

namespace EvveMex.Video
{
   /// <summary>
   /// Base class for server settings that round-trip through XML.
   /// </summary>
   public abstract class VideoServerConfig
   {
      // must override
      public abstract bool ParseFromXml(XElement serverConfiguration);
      public abstract XElement SaveToXmlElement();
      public abstract bool ValidateUserEntries(out string errorMessage);

      // standard
      public bool ParseFromXml(XDocument serverConfiguration)
      {
         // A null document, or one without a root, returns false.
         return (serverConfiguration != null
            && ParseFromXml(serverConfiguration.Root));
      }

      public XDocument SaveToXmlDocument()
      {
         XDocument serverConfigurationXml = new XDocument(new XDeclaration("1.0","utf-8","yes"),SaveToXmlElement());
         return serverConfigurationXml;

      }

      ///<summary>Checks to see if the configuration is same as the passed in one.
      /// If any properties differ the values of other not null return false. Otherwise
      /// returns true.</summary>
      public bool CompareConfig(VideoServerConfig config)
      {
         if (config == null)
         {
            return false;
         }

         // Properties come from the argument's runtime type and are looked up by name on this
         // object. A missing property throws NullReferenceException. A null value in the argument
         // is skipped, and a null value here differs from any value there.
         PropertyInfo[] properties = config.GetType().GetProperties();
         foreach (PropertyInfo info in properties)
         {
            object value1 = info.GetGetMethod().Invoke(config, null);
            object value2 = GetType().GetProperty(info.Name).GetGetMethod().Invoke(this, null);
            if (value1 == null)
               continue;
            string propertyValue1 = value1.ToString();
            string propertyValue2 = value2 == null ? null : value2.ToString();

            // Values compare as strings, so Port 80 is compared as "80".
            if (propertyValue1.CompareTo(propertyValue2) != 0)
               return false;
         }
         return true;
      }
   }
}
