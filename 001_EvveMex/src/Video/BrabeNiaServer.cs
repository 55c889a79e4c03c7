/*
 * Wraps one recorder behind the plugin's VideoServer base: it tests whether the recorder answers,
 * lists camera indexes, resolves camera names and builds an "addnodes" XML document describing the
 * server's cameras. Every call goes through the IRecorderClass given to the constructor, which
 * BrabeNiaServerCache supplies as a RecorderClassWrapper. DeviceStateMonitor also uses that same
 * recorder through the irecorder, irecordercamerastatus and irecordernotify views. The discovery
 * document nests one camera node per index under a collection node, and each camera node carries
 * that camera's configuration as XML.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using CalraNia.Sdk;
using CalraNia.Sdk.Recorders;
using PluginSupport;

namespace EvveMex.Video
{
   using Enums = PluginSupport.Enums;

   internal class BrabeNiaServer : VideoServer
   {
      /// <summary>
      /// Nothing in this class reads these element names.
      /// </summary>
      public const string XML_Root = "server";
      public const string XML_Host = "host";
      public const string XML_Port = "port";
      public const string XML_User = "username";
      public const string XML_Password = "password";
      public const string XML_Url = "url";

      private IRecorderClass _recorder;
      public BrabeNiaServerConfig Config { get { return _recorder.Config; } }
      internal IRecorderClass irecorder { get { return _recorder; } }
      /// <summary>
      /// The recorder passed to the constructor must also implement IRecorderCameraStatus, or this
      /// cast throws InvalidCastException on each access; RecorderClassWrapper implements both this
      /// and IRecorderNotifications.
      /// </summary>
      internal IRecorderCameraStatus irecordercamerastatus { get { return (IRecorderCameraStatus)_recorder; } }
      internal IRecorderNotifications irecordernotify { get { return (IRecorderNotifications)_recorder; } }

      public BrabeNiaServer(IRecorderClass irecorder)
      {
         this._recorder = irecorder;
      }

      /// <summary>
      /// Checks based on an API call whether the device could be contacted
      /// </summary>
      /// <param name="errorMessage">Gets an error message that might be useful</param>
      public override Enums.DeviceStates TestConnection(out string errorMessage)
      {
         Enums.DeviceStates ret = Enums.DeviceStates.DS_Unknwon;
         
         string recorderName;
         ResultCode resultCode = _recorder.GetRecorderName(out recorderName);
         // Only NoError counts as reachable; any other result, including a communication failure,
         // maps to DS_Error, so DS_Unknwon above is only a starting value.
         if (resultCode == ResultCode.NoError)
         {
            ret = Enums.DeviceStates.DS_Ok;
         }
         else
         {
            ret = Enums.DeviceStates.DS_Error;
         }
         // The message is empty whatever the result code.
         errorMessage = string.Empty;
         return ret;
      }

      public IList<int> GetCameraIndexes()
      {
         // Null is returned when the camera list call fails, while a successful call with no
         // cameras gives an empty list; DeviceStateMonitor.Register replaces null with an empty
         // list.
         List<int> cameras = null;
         System.Array cameraList;
         ResultCode resultCode = _recorder.GetCameraList(out cameraList);

         if (resultCode == ResultCode.NoError)
         {
            cameras = new List<int>();
            if (cameraList.Length > 0)
            {
               for (int i = 0; i < cameraList.Length; i ++ )
               {
                  // Each element is unboxed straight to int, so the recorder's array must hold
                  // boxed int values; any other element type throws InvalidCastException.
                  int cameraIndex = (int)cameraList.GetValue(i);
                  cameras.Add(cameraIndex);
               }
            }

         }
         return cameras;
      }

      /// <summary>
      /// The recorder's name for the camera, or, when it can't give one, a name made from the
      /// result code.
      /// </summary>
      internal string GetCameraName(int cameraIndex)
      {
         string cameraName;
         ResultCode resultCode = _recorder.GetCameraName(cameraIndex, out cameraName);
         string name;
         if (resultCode == ResultCode.NoError)
         {
            name = cameraName;
         }
         else
         {
            // Splitting the code's name on underscores and taking element 1 yields the text
            // between the first and second underscore; for a name like "A_B_C" the camera is named
            // "B".
            name = resultCode.ToString().Split(new char[]{'_'})[1];
         }
         return name;
      }

      /// <summary>
      /// The root node uses namespace 1145 under parent 1146, the same value as
      /// BrabeNiaServerMonitor's namespace ID, and each camera node uses 1147 under 1145, the value
      /// DeviceStateMonitor uses for cameras.
      /// </summary>
      public XDocument DiscoverDescendents()
      {
         // build our root element
         XElement root = new XElement("node",
            // name
            new XElement("name", "Camera(s)"),
            // description
            new XElement("description", ""),
            // namespaceId
            new XElement("namespaceid", 1145),
            // parentnamespaceId
            new XElement("parentnamespaceid", 1146),
            // a collection
            new XElement("iscollection", bool.TrueString));

         //////////////////////////////////////////////////////////////////////////
         // get the cameras
         //////////////////////////////////////////////////////////////////////////
         System.Array cameraList;
         ResultCode resultCode = _recorder.GetCameraList(out cameraList);

         // When the list call fails or returns no cameras, no children element is added and the
         // document holds only the root collection node.
         if (resultCode == ResultCode.NoError
             && cameraList.Length > 0)
         {
            XElement children = new XElement("children");

            for (int i = 0; i < cameraList.Length; i ++ )
            {
               int cameraIndex = (int)cameraList.GetValue(i);

               // The name is looked up per camera, so one failed lookup gives a name built from
               // its result code while the other cameras keep their own names.
               string name = GetCameraName(cameraIndex);
               
               // The camera config is built from the index, the resolved name and the recorder's
               // server config.
               BrabeNiaCameraConfig cameraConfig = new BrabeNiaCameraConfig(cameraIndex, name, _recorder.Config);
               children.Add(new XElement("node",
                                         // name
                                         new XElement("name", name),
                                         // description
                                         new XElement("description", name),
                                         // namespaceId
                                         new XElement("namespaceid", 1147),
                                         // parentnamespaceId
                                         new XElement("parentnamespaceid", 1145),
                                         // NOT a collection
                                         new XElement("iscollection", bool.FalseString),
                  // the camera's configuration
                                         new XElement("configuration",
                                                      cameraConfig.SaveToXmlElement())));
            }
            // add the children for the newnode
            root.Add(children);
         }

         // an addnodeeventargs element 
         XElement addnodeElement = new XElement("addnodes", root);
         // The result is an addnodes element wrapping the root node, under a UTF-8 declaration
         // with standalone set to yes.
         XDocument newDoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"), addnodeElement);

         return newDoc;
      }
   }
}
