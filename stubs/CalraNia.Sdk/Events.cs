// Stand-in for the rest of the recorder SDK (a COM server that no registry serves): the event
// interfaces, delegates and event-args interfaces that the interop layer in 002_CalraNiaSdk/src
// and the plugin use. The _Event interfaces declare their add_/remove_ accessors as methods, as the
// interop layer's event providers implement them.
using System;
using CalraNia.Sdk.Recorders;

namespace CalraNia.Sdk
{
    public interface IClipRetrieveProgressEventArgs
    {
        int PercentageComplete { get; }
    }

    public interface IClipRetrieveErrorEventArgs { }

    public interface IClipRetrieveCompleteEventArgs
    {
        string FileName { get; }
        Array AvailableCameraChannel { get; }
    }

    public interface ICameraNotificationEventArgs
    {
        DateTime Time { get; }
        int cameraIndex { get; }
        CameraAlertStatus AlarmType { get; }
        bool IsBegin { get; }
    }

    public interface IConnectionStatusChangedEventArgs { }
    public interface IRecorderStatusNotificationEventArgs { }
    public interface IStorageStatusNotificationEventArgs { }
    public interface IProtectionStatusNotificationEventArgs { }
    public interface IPropertyChangedNotificationEventArgs { }
    public interface IPtzSessionEventArgs { }

    public delegate void ClipRetrieveEvents_ClipRetrieveProgressEventEventHandler(Recorder sender, IClipRetrieveProgressEventArgs args);
    public delegate void ClipRetrieveEvents_ClipRetrieveErrorEventEventHandler(Recorder sender, IClipRetrieveErrorEventArgs args);
    public delegate void ClipRetrieveEvents_ClipRetrieveCompleteEventEventHandler(Recorder sender, IClipRetrieveCompleteEventArgs args);
    public delegate void NotificationEvents_ConnectionStatusChangedEventEventHandler(Recorder sender, IConnectionStatusChangedEventArgs args);
    public delegate void NotificationEvents_RecorderStatusNotificationEventEventHandler(Recorder sender, IRecorderStatusNotificationEventArgs args);
    public delegate void NotificationEvents_StorageStatusNotificationEventEventHandler(Recorder sender, IStorageStatusNotificationEventArgs args);
    public delegate void NotificationEvents_CameraNotificationEventEventHandler(Recorder sender, ICameraNotificationEventArgs args);
    public delegate void NotificationEvents_ProtectionStatusNotificationEventEventHandler(Recorder sender, IProtectionStatusNotificationEventArgs args);
    public delegate void NotificationEvents_PropertyChangedNotificationEventEventHandler(Recorder sender, IPropertyChangedNotificationEventArgs args);
    public delegate void PtzEvents_PtzSessionEventEventHandler(Recorder sender, IPtzSessionEventArgs args);

    public interface ClipRetrieveEvents
    {
        void ClipRetrieveProgressEvent(Recorder SenderInst, IClipRetrieveProgressEventArgs EventArgs);
        void ClipRetrieveErrorEvent(Recorder SenderInst, IClipRetrieveErrorEventArgs EventArgs);
        void ClipRetrieveCompleteEvent(Recorder SenderInst, IClipRetrieveCompleteEventArgs EventArgs);
    }

    public interface NotificationEvents
    {
        void ConnectionStatusChangedEvent(Recorder SenderInst, IConnectionStatusChangedEventArgs EventArgs);
        void RecorderStatusNotificationEvent(Recorder SenderInst, IRecorderStatusNotificationEventArgs EventArgs);
        void StorageStatusNotificationEvent(Recorder SenderInst, IStorageStatusNotificationEventArgs EventArgs);
        void CameraNotificationEvent(Recorder SenderInst, ICameraNotificationEventArgs EventArgs);
        void ProtectionStatusNotificationEvent(Recorder SenderInst, IProtectionStatusNotificationEventArgs EventArgs);
        void PropertyChangedNotificationEvent(Recorder SenderInst, IPropertyChangedNotificationEventArgs EventArgs);
    }

    public interface PtzEvents
    {
        void PtzSessionEvent(Recorder SenderInst, IPtzSessionEventArgs EventArgs);
    }

    public interface ClipRetrieveEvents_Event
    {
        void add_ClipRetrieveProgressEvent(ClipRetrieveEvents_ClipRetrieveProgressEventEventHandler Delegate);
        void remove_ClipRetrieveProgressEvent(ClipRetrieveEvents_ClipRetrieveProgressEventEventHandler Delegate);
        void add_ClipRetrieveErrorEvent(ClipRetrieveEvents_ClipRetrieveErrorEventEventHandler Delegate);
        void remove_ClipRetrieveErrorEvent(ClipRetrieveEvents_ClipRetrieveErrorEventEventHandler Delegate);
        void add_ClipRetrieveCompleteEvent(ClipRetrieveEvents_ClipRetrieveCompleteEventEventHandler Delegate);
        void remove_ClipRetrieveCompleteEvent(ClipRetrieveEvents_ClipRetrieveCompleteEventEventHandler Delegate);
    }

    public interface NotificationEvents_Event
    {
        void add_ConnectionStatusChangedEvent(NotificationEvents_ConnectionStatusChangedEventEventHandler Delegate);
        void remove_ConnectionStatusChangedEvent(NotificationEvents_ConnectionStatusChangedEventEventHandler Delegate);
        void add_RecorderStatusNotificationEvent(NotificationEvents_RecorderStatusNotificationEventEventHandler Delegate);
        void remove_RecorderStatusNotificationEvent(NotificationEvents_RecorderStatusNotificationEventEventHandler Delegate);
        void add_StorageStatusNotificationEvent(NotificationEvents_StorageStatusNotificationEventEventHandler Delegate);
        void remove_StorageStatusNotificationEvent(NotificationEvents_StorageStatusNotificationEventEventHandler Delegate);
        void add_CameraNotificationEvent(NotificationEvents_CameraNotificationEventEventHandler Delegate);
        void remove_CameraNotificationEvent(NotificationEvents_CameraNotificationEventEventHandler Delegate);
        void add_ProtectionStatusNotificationEvent(NotificationEvents_ProtectionStatusNotificationEventEventHandler Delegate);
        void remove_ProtectionStatusNotificationEvent(NotificationEvents_ProtectionStatusNotificationEventEventHandler Delegate);
        void add_PropertyChangedNotificationEvent(NotificationEvents_PropertyChangedNotificationEventEventHandler Delegate);
        void remove_PropertyChangedNotificationEvent(NotificationEvents_PropertyChangedNotificationEventEventHandler Delegate);
    }

    public interface PtzEvents_Event
    {
        void add_PtzSessionEvent(PtzEvents_PtzSessionEventEventHandler Delegate);
        void remove_PtzSessionEvent(PtzEvents_PtzSessionEventEventHandler Delegate);
    }
}
