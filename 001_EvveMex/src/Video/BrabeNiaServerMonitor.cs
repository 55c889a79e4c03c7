/*
 * Reports the health of one recorder for DeviceStateMonitor's polling by mapping the recorder
 * status call onto plugin device states. It also exposes the server's configuration XML and
 * namespace ID, so that state change events can identify the device.
 */
using System;
using PluginSupport;

namespace EvveMex.Video
{
   using Enums = PluginSupport.Enums;

   internal class BrabeNiaServerMonitor : StateableBase
   {
      private const Int32 BRABENIA_VIDEO_SERVER_NAMESPACE_ID = 1146;
      private BrabeNiaServerConfig _config;
      private IRecorderClass _recorder;

      public override Int16 NamespaceId
      {
         get { return (Int16)BRABENIA_VIDEO_SERVER_NAMESPACE_ID; }
      }

      public override string DeviceConfig
      {
         get { return _config.SaveToXmlElement().ToString(); }
      }

      public BrabeNiaServerMonitor(BrabeNiaServerConfig config, IRecorderClass irecorder)
      {
         _config = config;
         _recorder = irecorder;
      }

      internal override Enums.DeviceStates GetState()
      {
         CalraNia.Sdk.RecorderState recordingState = CalraNia.Sdk.RecorderState.unknown;
         CalraNia.Sdk.ResultCode resultCode = _recorder.GetRecorderStatus(out recordingState);

         // A communication failure gives DS_Unknwon, so an unreachable recorder reads as unknown;
         // any other failed call, or a recorder that answers but is not recording, gives DS_Error.
         if (resultCode == CalraNia.Sdk.ResultCode.CommunicationFailure)
         {
            return Enums.DeviceStates.DS_Unknwon;
         }
         if (resultCode != CalraNia.Sdk.ResultCode.NoError || recordingState != CalraNia.Sdk.RecorderState.recording)
         {
            return Enums.DeviceStates.DS_Error;
         }
         return Enums.DeviceStates.DS_Ok;
      }
   }
}
