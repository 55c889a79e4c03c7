namespace EvveMex.Enums {
    using System;
    
    
    /// <summary>
    /// VideoAction
    /// </summary>
    public enum VideoAction : short {
        
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = -1,
        
        /// <summary>
        /// DisplayLiveVideo
        /// </summary>
        DisplayLiveVideo = 1,
        
        /// <summary>
        /// DisplayVideoClip
        /// </summary>
        DisplayVideoClip = 2,
        
        /// <summary>
        /// CreateVideoClip
        /// </summary>
        CreateVideoClip = 3,
        
        /// <summary>
        /// GotoPreset
        /// </summary>
        GotoPreset = 4,

        /// <summary>
        /// This is a separate value, not a bitwise combination of DisplayLiveVideo and
        /// CreateVideoClip.
        /// </summary>
        DisplayLiveVideoAndCreateVideoClip = 5
    }
}

namespace EvveMex.Licensing {
    using System;
    
    
    /// <summary>
    /// VideoTriggerCodes
    /// </summary>
    public enum VideoTriggerCodes : int {
        
        /// <summary>
        /// ActivateFromDemo
        /// </summary>
        ActivateFromDemo = 1,
        
        /// <summary>
        /// IncreaseNumberOfLicenses
        /// </summary>
        IncreaseNumberOfLicenses = 2,
        
        /// <summary>
        /// DecreaseNumberOfLicenses
        /// </summary>
        DecreaseNumberOfLicenses = 3,
        
        /// <summary>
        /// SetNumberOfLicenses
        /// </summary>
        SetNumberOfLicenses = 4,
        
        /// <summary>
        /// ExtendTrialPeriod
        /// </summary>
        ExtendTrialPeriod = 5,
    }
}

namespace EvveMex.Video {
    using System;
    
    
    /// <summary>
    /// IClipRetrieveNotifications
    /// </summary>
    public interface IClipRetrieveNotifications {
        
        /// <summary>
        /// ClipRetrieveErrorEvent_Connect
        /// </summary>
        void ClipRetrieveErrorEvent_Connect(global::CalraNia.Sdk.ClipRetrieveEvents_ClipRetrieveErrorEventEventHandler handler);
        
        /// <summary>
        /// ClipRetrieveErrorEvent_Disconnect
        /// </summary>
        void ClipRetrieveErrorEvent_Disconnect(global::CalraNia.Sdk.ClipRetrieveEvents_ClipRetrieveErrorEventEventHandler handler);
        
        /// <summary>
        /// ClipRetrieveProgressEvent_Connect
        /// </summary>
        void ClipRetrieveProgressEvent_Connect(global::CalraNia.Sdk.ClipRetrieveEvents_ClipRetrieveProgressEventEventHandler handler);
        
        /// <summary>
        /// ClipRetrieveProgressEvent_Disconnect
        /// </summary>
        void ClipRetrieveProgressEvent_Disconnect(global::CalraNia.Sdk.ClipRetrieveEvents_ClipRetrieveProgressEventEventHandler handler);
        
        /// <summary>
        /// ClipRetrieveCompleteEvent_Connect
        /// </summary>
        void ClipRetrieveCompleteEvent_Connect(global::CalraNia.Sdk.ClipRetrieveEvents_ClipRetrieveCompleteEventEventHandler handler);
        
        /// <summary>
        /// ClipRetrieveCompleteEvent_Disconnect
        /// </summary>
        void ClipRetrieveCompleteEvent_Disconnect(global::CalraNia.Sdk.ClipRetrieveEvents_ClipRetrieveCompleteEventEventHandler handler);
    }
    
    /// <summary>
    /// IRecorderCameraStatus
    /// </summary>
    public interface IRecorderCameraStatus {
        
        /// <summary>
        /// GetCameraStatus
        /// </summary>
        global::CalraNia.Sdk.ResultCode GetCameraStatus(int cameraIndex, out global::CalraNia.Sdk.CameraStatus cameraStatus);
    }
    
    /// <summary>
    /// IRecorderClass
    /// </summary>
    public interface IRecorderClass {

        /// <summary>
        /// The settings the recorder was created from. BrabeNiaServer.Config reads them from here.
        /// </summary>
        BrabeNiaServerConfig Config { get; }

        /// <summary>
        /// GetRecorderName
        /// </summary>
        global::CalraNia.Sdk.ResultCode GetRecorderName(out string recorderName);
        
        /// <summary>
        /// GetCameraList
        /// </summary>
        global::CalraNia.Sdk.ResultCode GetCameraList(out System.Array cameraList);
        
        /// <summary>
        /// GetCameraName
        /// </summary>
        global::CalraNia.Sdk.ResultCode GetCameraName(int cameraIndex, out string Name);

        /// <summary>
        /// GetRecorderStatus
        /// </summary>
        global::CalraNia.Sdk.ResultCode GetRecorderStatus(out global::CalraNia.Sdk.RecorderState recorderStatus);
    }
    
    /// <summary>
    /// IRecorderGenerateAlarm
    /// </summary>
    public interface IRecorderGenerateAlarm {
        
        /// <summary>
        /// GenerateAlarm
        /// </summary>
        global::CalraNia.Sdk.ResultCode GenerateAlarm(int cameraIndex);
    }
    
    /// <summary>
    /// IRecorderNotifications
    /// </summary>
    public interface IRecorderNotifications {
        
        /// <summary>
        /// ConnectNotificationStream
        /// </summary>
        void ConnectNotificationStream();
        
        /// <summary>
        /// CameraNotificationEvent_Connect
        /// </summary>
        void CameraNotificationEvent_Connect(global::CalraNia.Sdk.NotificationEvents_CameraNotificationEventEventHandler handler);
        
        /// <summary>
        /// CameraNotificationEvent_Disconnect
        /// </summary>
        void CameraNotificationEvent_Disconnect(global::CalraNia.Sdk.NotificationEvents_CameraNotificationEventEventHandler handler);
    }
    
    /// <summary>
    /// IRecorderPresets
    /// </summary>
    public interface IRecorderPresets {
        
        /// <summary>
        /// StartSession
        /// </summary>
        global::CalraNia.Sdk.ResultCode StartSession(int cameraIndex);
        
        /// <summary>
        /// StopSession
        /// </summary>
        global::CalraNia.Sdk.ResultCode StopSession(int cameraIndex);
        
        /// <summary>
        /// GetPresetList
        /// </summary>
        global::CalraNia.Sdk.ResultCode GetPresetList(int cameraIndex, out System.Array presetIndexList);
        
        /// <summary>
        /// RunPreset
        /// </summary>
        global::CalraNia.Sdk.ResultCode RunPreset(int cameraIndex, int presetIndex);
        
        /// <summary>
        /// GetCameraStatus
        /// </summary>
        global::CalraNia.Sdk.ResultCode GetCameraStatus(int cameraIndex, out global::CalraNia.Sdk.CameraStatus cameraStatus);
    }
}
