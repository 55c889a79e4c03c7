/*
 * Carries a device state change as concrete values: each overridden property returns the matching
 * public field set by the constructor, which DeviceStateMonitor fills by copying an incoming
 * StateChangedEventArgs.
 */
using System;
using PluginSupport;

namespace EvveMex.Video
{
   public class DeviceStateChangedEventArgs : PluginViews.StateChangedEventArgs
   {
      public Int16 _OldState;
      public override Int16 OldState { get {return _OldState;} }

      public Int16 _NewState;
      public override Int16 NewState { get { return _NewState; } }

      public Int16 _NamespaceId;
      public override Int16 NamespaceId { get{return _NamespaceId;} }

      public string _DeviceConfig;
      public override string DeviceConfig { get { return _DeviceConfig; } }

      public DeviceStateChangedEventArgs(short oldState, short newState, short namespaceId, string deviceConfig)
      {
         _OldState = oldState;
         _NewState = newState;
         _NamespaceId = namespaceId;
         _DeviceConfig = deviceConfig;
      }
   }
}
