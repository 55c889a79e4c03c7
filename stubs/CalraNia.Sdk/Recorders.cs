// Stand-in for the recorder SDK's COM server, which talks to the recorders (devices that can't be
// had here). It simulates them from a recorders file: the path in CALRANIA_RECORDERS, else
// recorders.xml beside this assembly, read on each call. An unknown recorder or wrong credentials
// answer CommunicationFailure to every call.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using CalraNia.Sdk.Recorders;

namespace CalraNia.Sdk
{
    public enum ResultCode
    {
        NoError = 0,
        CommunicationFailure = 1,
        Error_NotFound = 2
    }

    public enum RecorderState
    {
        unknown = 0,
        recording = 1,
        stopped = 2
    }

    public interface RecorderFactory
    {
        Recorder CreateVideoEdgeNvr(string host, string username, string password, int port);
        Recorder CreateIntellex(string host, int portMin, int portMax, int monitorPort, string username, string password, string domain);
    }

    public class RecorderFactoryClass : RecorderFactory
    {
        public Recorder CreateVideoEdgeNvr(string host, string username, string password, int port)
        {
            return new RecorderClass("NVR", host, port, username, password);
        }

        /// <summary>
        /// An Intellex is found by its host alone; the ports and domain are not simulated.
        /// </summary>
        public Recorder CreateIntellex(string host, int portMin, int portMax, int monitorPort, string username, string password, string domain)
        {
            return new RecorderClass("Intellex", host, null, username, password);
        }
    }

    public class RetrieveClipArgsClass
    {
        public Array CameraIndices { get; set; }
        public bool GetAudio { get; set; }
        public DateTime UtcStartTime { get; set; }
        public DateTime UtcEndTime { get; set; }
        public string Format { get; set; }
    }

    internal class CameraNotificationEventArgs : ICameraNotificationEventArgs
    {
        public DateTime Time { get; set; }
        public int cameraIndex { get; set; }
        public CameraAlertStatus AlarmType { get; set; }
        public bool IsBegin { get; set; }
    }

    internal class ClipRetrieveEventArgs : IClipRetrieveProgressEventArgs, IClipRetrieveErrorEventArgs, IClipRetrieveCompleteEventArgs
    {
        public int PercentageComplete { get; set; }
        public string FileName { get; set; }
        public Array AvailableCameraChannel { get; set; }
    }
}

namespace CalraNia.Sdk.Recorders
{
    public interface Recorder
    {
    }

    public class RecorderClass : Recorder
    {
        /// <summary>
        /// Every RecorderClass that connected its notification stream, to be told of alarms.
        /// </summary>
        private static readonly List<RecorderClass> _notified = new List<RecorderClass>();

        private readonly string _type;
        private readonly string _host;
        private readonly int? _port;
        private readonly string _username;
        private readonly string _password;

        internal RecorderClass(string type, string host, int? port, string username, string password)
        {
            _type = type;
            _host = host;
            _port = port;
            _username = username;
            _password = password;
        }

        public event NotificationEvents_CameraNotificationEventEventHandler CameraNotificationEvent;
        public event ClipRetrieveEvents_ClipRetrieveProgressEventEventHandler ClipRetrieveProgressEvent;
        public event ClipRetrieveEvents_ClipRetrieveErrorEventEventHandler ClipRetrieveErrorEvent;
        public event ClipRetrieveEvents_ClipRetrieveCompleteEventEventHandler ClipRetrieveCompleteEvent;

        public ResultCode GetRecorderName(out string recorderName)
        {
            XElement recorder = FindRecorder();
            recorderName = recorder == null ? null : (string)recorder.Attribute("name");
            return recorder == null ? ResultCode.CommunicationFailure : ResultCode.NoError;
        }

        public ResultCode GetRecorderStatus(out RecorderState recorderStatus)
        {
            XElement recorder = FindRecorder();
            recorderStatus = recorder == null ? RecorderState.unknown
                : (RecorderState)Enum.Parse(typeof(RecorderState), (string)recorder.Attribute("status"));
            return recorder == null ? ResultCode.CommunicationFailure : ResultCode.NoError;
        }

        public ResultCode GetCameraList(out Array cameraList)
        {
            XElement recorder = FindRecorder();
            cameraList = recorder == null ? null : recorder.Elements("camera").Select(c => (int)c.Attribute("index")).ToArray();
            return recorder == null ? ResultCode.CommunicationFailure : ResultCode.NoError;
        }

        public ResultCode GetCameraName(int cameraIndex, out string Name)
        {
            XElement camera;
            ResultCode result = FindCamera(cameraIndex, out camera);
            Name = camera == null ? null : (string)camera.Attribute("name");
            return result;
        }

        public ResultCode GetCameraStatus(int cameraIndex, out CameraStatus cameraStatus)
        {
            XElement camera;
            ResultCode result = FindCamera(cameraIndex, out camera);
            cameraStatus = camera == null ? CameraStatus.CAMERASTATUS_UNKNOWN
                : (CameraStatus)Enum.Parse(typeof(CameraStatus), (string)camera.Attribute("status"));
            return result;
        }

        public ResultCode GetPresetList(int cameraIndex, out Array presetIndexList)
        {
            XElement camera;
            ResultCode result = FindCamera(cameraIndex, out camera);
            presetIndexList = camera == null ? null : Presets(camera);
            return result;
        }

        public ResultCode StartSession(int cameraIndex)
        {
            XElement camera;
            return FindCamera(cameraIndex, out camera);
        }

        public ResultCode StopSession(int cameraIndex)
        {
            XElement camera;
            return FindCamera(cameraIndex, out camera);
        }

        public ResultCode RunPreset(int cameraIndex, int presetIndex)
        {
            XElement camera;
            ResultCode result = FindCamera(cameraIndex, out camera);
            if (result == ResultCode.NoError && !Presets(camera).Contains(presetIndex))
            {
                result = ResultCode.Error_NotFound;
            }
            return result;
        }

        /// <summary>
        /// Starts the alarm notifications of this recorder to this object; a recorder that can't
        /// be reached sends none.
        /// </summary>
        public void ConnectNotificationStream()
        {
            lock (_notified)
            {
                if (FindRecorder() != null && !_notified.Contains(this))
                {
                    _notified.Add(this);
                }
            }
        }

        /// <summary>
        /// Raises a user alarm on the camera, which every connected object of the same recorder
        /// is notified of.
        /// </summary>
        public ResultCode GenerateAlarm(int cameraIndex)
        {
            XElement camera;
            ResultCode result = FindCamera(cameraIndex, out camera);
            if (result == ResultCode.NoError)
            {
                List<RecorderClass> notified;
                lock (_notified)
                {
                    notified = _notified.Where(r => r.IsSameRecorder(this)).ToList();
                }
                foreach (RecorderClass recorder in notified)
                {
                    var handler = recorder.CameraNotificationEvent;
                    if (handler != null)
                    {
                        handler(recorder, new CameraNotificationEventArgs
                        {
                            Time = DateTime.Now,
                            cameraIndex = cameraIndex,
                            AlarmType = CameraAlertStatus.CameraAlertStatus_UserAlarm,
                            IsBegin = true
                        });
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Exports the clip in the background and returns its search id. The export is a zip in
        /// the temp folder holding one text entry that names the cameras and the UTC range; an
        /// unknown camera or recorder raises the error event instead.
        /// </summary>
        public string RetrieveClips(RetrieveClipArgsClass args)
        {
            string searchId = Guid.NewGuid().ToString("N");
            ThreadPool.QueueUserWorkItem(o => ExportClip(args, searchId));
            return searchId;
        }

        private void ExportClip(RetrieveClipArgsClass args, string searchId)
        {
            int[] cameras = args.CameraIndices.Cast<int>().ToArray();
            if (cameras.Any(index => FindCamera(index, out _) != ResultCode.NoError))
            {
                ClipRetrieveErrorEvent?.Invoke(this, new ClipRetrieveEventArgs());
                return;
            }

            string fileName = Path.Combine(Path.GetTempPath(), searchId + "." + args.Format);
            using (ZipArchive zip = new ZipArchive(File.Create(fileName), ZipArchiveMode.Create))
            using (StreamWriter entry = new StreamWriter(zip.CreateEntry("clip.txt").Open()))
            {
                entry.WriteLine("Cameras: " + string.Join(", ", cameras));
                entry.WriteLine("UTC: {0:u} to {1:u}", args.UtcStartTime, args.UtcEndTime);
            }

            ClipRetrieveProgressEvent?.Invoke(this, new ClipRetrieveEventArgs { PercentageComplete = 100 });
            ClipRetrieveCompleteEvent?.Invoke(this, new ClipRetrieveEventArgs { FileName = fileName, AvailableCameraChannel = cameras });
        }

        private bool IsSameRecorder(RecorderClass other)
        {
            return _type == other._type && _port == other._port
                && string.Equals(_host, other._host, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The recorder entry with this type, host (and, for an NVR, port) and these credentials,
        /// or null.
        /// </summary>
        private XElement FindRecorder()
        {
            string path = Environment.GetEnvironmentVariable("CALRANIA_RECORDERS");
            if (string.IsNullOrEmpty(path))
            {
                // CodeBase, not Location, so a shadow-copied assembly still finds its sample.
                path = Path.Combine(Path.GetDirectoryName(new Uri(typeof(RecorderClass).Assembly.CodeBase).LocalPath), "recorders.xml");
            }

            return XDocument.Load(path).Root.Elements("recorder").FirstOrDefault(r =>
                (string)r.Attribute("type") == _type
                && string.Equals((string)r.Attribute("host"), _host, StringComparison.OrdinalIgnoreCase)
                && (_port == null || (int?)r.Attribute("port") == _port)
                && (string)r.Attribute("username") == _username
                && (string)r.Attribute("password") == _password);
        }

        private ResultCode FindCamera(int cameraIndex, out XElement camera)
        {
            XElement recorder = FindRecorder();
            camera = recorder == null ? null
                : recorder.Elements("camera").FirstOrDefault(c => (int)c.Attribute("index") == cameraIndex);
            if (recorder == null)
            {
                return ResultCode.CommunicationFailure;
            }
            return camera == null ? ResultCode.Error_NotFound : ResultCode.NoError;
        }

        private static int[] Presets(XElement camera)
        {
            return ((string)camera.Attribute("presets") ?? "")
                .Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
        }
    }
}
