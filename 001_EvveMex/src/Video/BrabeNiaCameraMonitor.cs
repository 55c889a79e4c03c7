/*
 * Reports a camera's health as a host device state. GetState asks the recorder for the camera's
 * status by index and maps it onto DeviceStates. StateableBase does the change detection and
 * raises events, using the namespace id and the config XML supplied here.
 */
using System;
using System.Linq;
using PluginSupport;
using PluginViews;

using CalraNia.Sdk;

namespace EvveMex.Video
{
	using Enums = PluginSupport.Enums;

	class BrabeNiaCameraMonitor : StateableBase
	{
		private const Int32 BRABENIA_VIDEO_CAMERA_NAMESPACE_ID = 1147;
		private BrabeNiaCameraConfig _config;
		private IRecorderCameraStatus _recorder;

		public override short NamespaceId
		{
			get { return BRABENIA_VIDEO_CAMERA_NAMESPACE_ID; }
		}
		public override string DeviceConfig
		{
			// The config is serialized fresh on every read, so state events carry the config as it
			// stands at that moment.
			get { return this._config.SaveToXmlElement().ToString(); }
		}

		public BrabeNiaCameraMonitor(BrabeNiaCameraConfig config, IRecorderCameraStatus irecorder)
		{
			_config = config;
			_recorder = irecorder;
		}

		#region Device State
		internal override Enums.DeviceStates GetState()
		{
			Enums.DeviceStates state;
			CameraStatus cameraStatus;

			_recorder.GetCameraStatus(_config.Index, out cameraStatus);

			switch (cameraStatus)
			{
				// The normal and active statuses both map to Normal, so the host does not tell
				// them apart.
				case CameraStatus.CAMERASTATUS_NORMAL:
				case CameraStatus.CAMERASTATUS_ACTIVE:
					state = Enums.DeviceStates.Normal;
					break;
				case CameraStatus.CAMERASTATUS_SELARCHIVE:
					state = Enums.DeviceStates.Recording;
					break;
				case CameraStatus.CAMERASTATUS_VIDEOLOSS:
					state = Enums.DeviceStates.SignalError;
					break;
				default: // For options - none, missing, and Max are Unknown
					state = Enums.DeviceStates.Unknown;
					break;
			}

			return state;
		}

		#endregion
	}
}
