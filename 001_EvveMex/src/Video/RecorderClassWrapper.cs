/*
 * Adapts the vendor recorder object to the plugin's recorder interfaces. The constructor builds an
 * NVR or an Intellex recorder from a BrabeNiaServerConfig, and each other method with a body
 * forwards one call or event subscription to that object unchanged. Result codes and out values
 * come straight from the vendor object. Handlers are added to and removed from its events through
 * the matching _Connect and _Disconnect pairs, so callers own each handler's lifetime.
 */
using System;
using CalraNia.Sdk;
using CalraNia.Sdk.Recorders;

namespace EvveMex.Video
{
   /// <summary>
   /// wraps the vendor's object so that the server object can use it
   /// </summary>
   internal partial class RecorderClassWrapper : IRecorderClass, IRecorderPresets, IRecorderCameraStatus, IRecorderNotifications, IClipRetrieveNotifications
   {
      /// <summary>
      /// Set once in the constructor; every forwarding method dereferences it.
      /// </summary>
      private RecorderClass _recorder;

      /// <summary>
      /// Kept so that BrabeNiaServer.Config returns the settings this recorder was built from.
      /// </summary>
      public BrabeNiaServerConfig Config { get; private set; }

      public RecorderClassWrapper(BrabeNiaServerConfig config)
      {
         this.Config = config;

         try
         {
            // create an appropriate recorder object
            RecorderFactory recordFactory = new RecorderFactoryClass();
            {
               // Only NVR selects the NVR factory method; any other type, which in the current
               // enum means Intellex, builds an Intellex recorder.
               if (config.Type == BrabeNiaServerConfig.BrabeNiaServerType.NVR)
               {
                  // The configured port is passed only on this path; "as" leaves _recorder null
                  // when the factory's object is not a RecorderClass, so the failure surfaces at
                  // the first forwarded call as a NullReferenceException.
                  this._recorder = recordFactory.CreateVideoEdgeNvr(this.Config.HostOrIP, this.Config.Username,
                                                                    this.Config.Password, this.Config.Port) as RecorderClass;
               }
               else
               {
                  // This path uses fixed port numbers and an empty final string, so the config's
                  // Port has no effect for Intellex servers.
                  this._recorder = recordFactory.CreateIntellex(this.Config.HostOrIP, 5000, 5001, 5003,
                                                                this.Config.Username, this.Config.Password, "") as RecorderClass;
               }
            }
         }
         catch (System.Runtime.InteropServices.COMException exception)
         {
            // Only COM errors are traced here; the bare throw keeps the original stack, and
            // because the constructor never completes, BrabeNiaServerCache stores no entry for
            // this config.
            System.Diagnostics.Trace.TraceError("Error Trying to Create Recorder Object");
            System.Diagnostics.Trace.TraceError(exception.ToString());
            throw;
         }
      }

      #region Recorder Functions
      // Recorder Properties and Config
      #region IRecorderClass Members
      public ResultCode GetRecorderName(out string recorderName)
      {
         return _recorder.GetRecorderName(out recorderName);
      }

      public ResultCode GetCameraList(out Array cameraList)
      {
         return _recorder.GetCameraList(out cameraList);
      }

      public ResultCode GetCameraName(int cameraIndex, out string Name)
      {
         return _recorder.GetCameraName(cameraIndex, out Name);
      }

      /// <summary>
      /// This one method serves as GetCameraStatus for both IRecorderCameraStatus and
      /// IRecorderPresets, since their signatures match.
      /// </summary>
      public ResultCode GetCameraStatus(int cameraIndex, out CameraStatus cameraStatus)
      {
         return _recorder.GetCameraStatus(cameraIndex, out cameraStatus);
      }

      public ResultCode GetRecorderStatus(out RecorderState recorderStatus)
      {
         return _recorder.GetRecorderStatus(out recorderStatus);
      }
      #endregion

      // Video Retrieval
      #region VideoRetrieval
      public string GetVideoClip(RetrieveClipArgsClass args)
      {
         // No interface shown here declares this method, so callers need the wrapper type itself
         // to retrieve clips.
         return _recorder.RetrieveClips(args);
      }
      #endregion

      // Camera Presets
      #region IRecorderPresets
      public ResultCode StartSession(int cameraIndex)
      {
         return _recorder.StartSession(cameraIndex);
      }

      public ResultCode StopSession(int cameraIndex)
      {
         return _recorder.StopSession(cameraIndex);
      }

      public ResultCode GetPresetList(int cameraIndex, out Array presetIndexList)
      {
         return _recorder.GetPresetList(cameraIndex, out presetIndexList);
      }

      public ResultCode RunPreset(int cameraIndex, int presetIndex)
      {
         return _recorder.RunPreset(cameraIndex, presetIndex);
      }
      #endregion

      // Camera State
      #region IRecorderCameraStatus Members
      #endregion

      #region IRecorderNotifications Members

      public void ConnectNotificationStream()
      {
         _recorder.ConnectNotificationStream();
      }

      public void CameraNotificationEvent_Connect(NotificationEvents_CameraNotificationEventEventHandler handler)
      {
         // Each call adds the handler to the vendor event, and the Disconnect method must be given
         // the same delegate instance to remove it.
         _recorder.CameraNotificationEvent += handler;
      }

      public void CameraNotificationEvent_Disconnect(NotificationEvents_CameraNotificationEventEventHandler handler)
      {
         _recorder.CameraNotificationEvent -= handler;
      }

      #endregion
      #endregion

      #region IClipRetrieveNotifications Members

      /// <summary>
      /// The three clip retrieve events are forwarded the same way, each with its own handler type.
      /// </summary>
      public void ClipRetrieveErrorEvent_Connect(ClipRetrieveEvents_ClipRetrieveErrorEventEventHandler handler)
      {
         _recorder.ClipRetrieveErrorEvent += handler;
      }

      public void ClipRetrieveErrorEvent_Disconnect(ClipRetrieveEvents_ClipRetrieveErrorEventEventHandler handler)
      {
         _recorder.ClipRetrieveErrorEvent -= handler;
      }

      public void ClipRetrieveProgressEvent_Connect(ClipRetrieveEvents_ClipRetrieveProgressEventEventHandler handler)
      {
         _recorder.ClipRetrieveProgressEvent += handler;
      }

      public void ClipRetrieveProgressEvent_Disconnect(ClipRetrieveEvents_ClipRetrieveProgressEventEventHandler handler)
      {
         _recorder.ClipRetrieveProgressEvent -= handler;
      }

      public void ClipRetrieveCompleteEvent_Connect(ClipRetrieveEvents_ClipRetrieveCompleteEventEventHandler handler)
      {
         _recorder.ClipRetrieveCompleteEvent += handler;
      }

      public void ClipRetrieveCompleteEvent_Disconnect(ClipRetrieveEvents_ClipRetrieveCompleteEventEventHandler handler)
      {
         _recorder.ClipRetrieveCompleteEvent -= handler;
      }

      #endregion

      #region IRecorderGenerateAlarm Members

      public ResultCode GenerateAlarm(int cameraIndex)
      {
         return _recorder.GenerateAlarm(cameraIndex);
      }

      #endregion

      // Player Control Panel
      #region IPlayerControlPanel Members
      // N/A

      #endregion


      // ExportVideoClip
      #region ExportVideoClip
      // N/A
      #endregion

      #region Scratch
      private void Scratch()
      {
      }
      #endregion
   }
}
