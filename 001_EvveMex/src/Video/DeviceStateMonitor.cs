/*
 * Keeps a single process-wide set of state monitors, one for each server and one for each camera,
 * keyed by each config's id string. Register parses a server config, gets the shared
 * BrabeNiaServer from BrabeNiaServerCache and adds monitors for the server and its cameras. It
 * then starts a one-second polling timer and hooks the recorder's camera alarm notifications.
 * TimerTick refreshes the states that need it, alarm notifications set camera states directly, and
 * each monitor's change is passed on through DeviceStateChanged. Every change to the dictionary
 * happens under _syncdictionary.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Xml.Linq;
using CalraNia.Sdk;
using CalraNia.Sdk.Recorders;
using PluginSupport;
using PluginViews;

namespace EvveMex.Video
{
   using Enums = PluginSupport.Enums;

   internal class DeviceStateMonitor
   {
      public static DeviceStateMonitor Instance
      {
         get
         {
            // Double-checked locking: once the instance exists, the unlocked test skips the lock;
            // the second test, made under the lock, stops two threads that both saw null from each
            // creating an instance; volatile makes the new object visible to other threads.
            if (_instance == null)
            {
               lock (_syncRoot)
               {
                  if (_instance == null)
                  {
                     _instance = new DeviceStateMonitor();
                  }
               }
            }
            return _instance;
         }
      }

      private const int BRABENIA_VIDEO_CAMERA_NAMESPACE_ID = 1147;
      /// <summary>
      /// How often, in milliseconds, TimerTick looks for states to refresh.
      /// </summary>
      private const int TIMER_PERIOD = 1000;
      private static volatile DeviceStateMonitor _instance;
      private static object _syncRoot = new Object();
      /// <summary>
      /// Server entries use the "host|port" string from BrabeNiaServerConfig.GetIdString, and
      /// camera entries use BrabeNiaCameraConfig.GetIdString.
      /// </summary>
      private Dictionary<string, StateableBase> _statemonitors = new Dictionary<string, StateableBase>();
      private System.Threading.Timer _timer;

      private DeviceStateMonitor()
      {
      }

      /// <summary>
      /// Guards _statemonitors in Register, UnRegister, TimerTick and the alarm notifications.
      /// </summary>
      private static object _syncdictionary = new Object();

      /// <summary>
      /// Called through the lambda that Register attaches, with that call's server config captured;
      /// the camera config is built only to compute the lookup key, using the index text as its
      /// name.
      /// </summary>
      private void recorder_CameraNotificationEvent(Recorder recorder, ICameraNotificationEventArgs eventArgs, BrabeNiaServerConfig serverConfig) {
          string timeString = DateTime.Now.ToString("hh:mm:ss", CultureInfo.CurrentCulture);
          string eventTimeString = eventArgs.Time.ToString("yyyy-MM-dd hh:mm:ss", CultureInfo.CurrentCulture);
          string cameraIndexString = eventArgs.cameraIndex.ToString(CultureInfo.CurrentCulture);
          string cameraNotificationEventReceivedMsg =
              "[" + timeString + "] - Time:" + eventTimeString + " - Alarm Type:" + eventArgs.AlarmType +
              " - CameraIndex :" + cameraIndexString + " - IsBegin:" + eventArgs.IsBegin;

          BrabeNiaCameraConfig cameraConfig = new BrabeNiaCameraConfig(eventArgs.cameraIndex, eventArgs.cameraIndex.ToString(), serverConfig);
          StateableBase monitorObject = null;
          lock (_syncdictionary) {
              if (_statemonitors.TryGetValue(cameraConfig.GetIdString(), out monitorObject)) {
                  // A begin event sets the alarm state and an end event resets it to DS_Ok:
                  // perimeter and user alarms give DS_Error, filter alerts give DS_Warning, and
                  // motion or any other alert type leaves the state as it was.
                  switch (eventArgs.AlarmType) {
                      case CameraAlertStatus.CameraAlertStatus_Motion:
                          // Ignore motion detected, video trigger does not handle motion.
                          break;
                      case CameraAlertStatus.CameraAlertStatus_PerimeterProtection:
                      case CameraAlertStatus.CameraAlertStatus_UserAlarm:
                          monitorObject.State = eventArgs.IsBegin ?
                              Enums.DeviceStates.DS_Error : Enums.DeviceStates.DS_Ok;
                          break;
                      case CameraAlertStatus.CameraAlertStatus_Filter:
                          monitorObject.State = eventArgs.IsBegin ?
                              Enums.DeviceStates.DS_Warning : Enums.DeviceStates.DS_Ok;
                          break;
                  }
              }
              else {
                  // An alarm for a camera that was never registered, or was already removed by
                  // UnRegister, is only logged.
                  Trace.TraceWarning("could not locate camera : " + cameraConfig.GetIdString());
              }
          }
      }

      /// <summary>
      /// Monitors the server and each of its cameras, and listens for the server's camera alarms.
      /// </summary>
      public void Register(XDocument deviceConfig) {
          Trace.TraceInformation("public void Register(XDocument deviceConfig)");
          BrabeNiaServerConfig config = new BrabeNiaServerConfig();

          // A config that fails to parse is ignored, with no monitors added and no notification
          // hook.
          if (config.ParseFromXml(deviceConfig)) {
              BrabeNiaServer server = BrabeNiaServerCache.GetServerObject(config);
              lock (_syncdictionary) {
                  StateableBase serverMonitor = new BrabeNiaServerMonitor(config, server.irecorder);
                  serverMonitor.StateChanged += Device_StateChanged;
                  // Assigning through the indexer replaces any monitor already stored under the
                  // same key, so registering the same server twice keeps one entry per device, the
                  // newer one.
                  _statemonitors[config.GetIdString()] = serverMonitor;

                  // A recorder that can't be reached gives no camera list, so only the server is
                  // monitored.
                  foreach (int index in server.GetCameraIndexes() ?? new List<int>()) {
                      BrabeNiaCameraConfig cameraConfig = new BrabeNiaCameraConfig(index, server.GetCameraName(index), config);
                      StateableBase cameraMonitor = new BrabeNiaCameraMonitor(cameraConfig, server.irecordercamerastatus);
                      cameraMonitor.StateChanged += Device_StateChanged;
                      _statemonitors[cameraConfig.GetIdString()] = cameraMonitor;
                  }

                  if (_timer == null) {
                      // Only the first successful Register starts the timer; a due time of 0 fires
                      // the first tick at once, then one every TIMER_PERIOD milliseconds.
                      _timer = new System.Threading.Timer(TimerTick, null, 0, TIMER_PERIOD);
                  }
              }

              // The handler is connected and the stream opened outside the dictionary lock; the
              // lambda captures this call's config so that alarms are matched against this
              // server's cameras.
              server.irecordernotify.CameraNotificationEvent_Connect(
                  (recorder, eventArgs) => recorder_CameraNotificationEvent(recorder, eventArgs, config));
              server.irecordernotify.ConnectNotificationStream();
          }
      }

      public void UnRegister(XDocument deviceConfig) {
          Trace.TraceInformation("public void UnRegister(XDocument deviceConfig)");
          BrabeNiaServerConfig config = new BrabeNiaServerConfig();

          if (config.ParseFromXml(deviceConfig)) {
              string serverid = config.GetIdString();
              lock (_syncdictionary) {
                  // The keys are copied into a list first, because removing from a Dictionary
                  // while enumerating its keys throws.
                  foreach (string cameraid in new List<string>(_statemonitors.Keys)) {
                      // Only the first serverid.Length characters are compared, so every key
                      // starting with the server's id string is removed; for a server id
                      // "hostA|80", the key "hostA|80" itself matches.
                      if (string.Compare(cameraid, 0, serverid, 0, serverid.Length) == 0) {
                          _statemonitors.Remove(cameraid);
                      }
                  }
              }
          }
      }

      public void TimerTick(Object state)
      {
         // look for state that needs updating
         lock (_syncdictionary)
         {
            foreach (var item in _statemonitors.Values)
            {
               // Only monitors whose NeedsStateRefresh returns true are polled, each through its
               // own GetState, and the lock is held so the dictionary can't change during the
               // loop.
               if (item.NeedsStateRefresh())
               {
                  item.State = item.GetState();
               }
            }
         }
      }

      public Enums.DeviceStates GetCachedDeviceState(BrabeNiaCameraConfig cameraConfig)
      {
         return GetCachedDeviceState(cameraConfig.GetIdString());
      }

      public Enums.DeviceStates GetCachedDeviceState(BrabeNiaServerConfig serverConfig)
      {
         return GetCachedDeviceState(serverConfig.GetIdString());
      }

      /// <summary>
      /// An id with no monitor, such as a device never registered or already unregistered, gives
      /// DS_Unknwon.
      /// </summary>
      private Enums.DeviceStates GetCachedDeviceState(string deviceIdString)
      {
         StateableBase item = null;

         if (_statemonitors.TryGetValue(deviceIdString, out item))
         {
            return item.State;
         }
         return Enums.DeviceStates.DS_Unknwon;
      }

      #region Event For State Changes
      public event EventHandler<StateChangedEventArgs> DeviceStateChanged;

      private void Device_StateChanged(object sender, StateChangedEventArgs e)
      {
         // With no subscribers the change is dropped; otherwise its values are copied into a
         // DeviceStateChangedEventArgs and raised with this monitor as the sender.
         if (DeviceStateChanged != null)
         {
            DeviceStateChanged(this,
                               new DeviceStateChangedEventArgs(e.OldState, e.NewState, e.NamespaceId, e.DeviceConfig));
         }
      }
      #endregion
   }
}
