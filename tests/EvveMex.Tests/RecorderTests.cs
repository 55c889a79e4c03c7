/*
 * Drives the video classes against the sample recorder through RecorderClassWrapper: discovery of
 * its cameras, a connection test, preset listing and running, and an asynchronous clip download. A
 * wrong password shows the failure paths. A pass-through wrapper records the recorder's answers to
 * preset runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using CalraNia.Sdk;
using EvveMex.Video;
using Xunit;
using DeviceStates = PluginSupport.Enums.DeviceStates;

namespace EvveMex.Tests
{
    public class RecorderTests
    {
        [Fact]
        public void DiscoveryListsEachCameraOfTheRecorderUnderTheCollection()
        {
            XDocument found = new BrabeNiaServer(new RecorderClassWrapper(SampleRecorder.Nvr())).DiscoverDescendents();

            // Discovery nests one collection node under the root. Its parent namespace id, 1146,
            // is the one the monitor tests report for the server, and each camera node carries
            // 1147.
            XElement collection = found.Root.Element("node");
            Assert.Equal("Camera(s)", collection.Element("name").Value);
            Assert.Equal("1146", collection.Element("parentnamespaceid").Value);
            List<XElement> cameras = collection.Element("children").Elements("node").ToList();
            Assert.Equal(new[] { "Entrance", "Car Park", "Loading Bay" }, cameras.Select(c => c.Element("name").Value));
            Assert.All(cameras, c => Assert.Equal("1147", c.Element("namespaceid").Value));

            BrabeNiaCameraConfig config = new BrabeNiaCameraConfig();
            // Each camera node embeds a full camera configuration, server included, so it can be
            // parsed back and matched to the recorder.
            Assert.True(config.ParseFromXml(cameras[2].Element("configuration").Element("camera")));
            Assert.Equal(3, config.Index);
            Assert.True(BrabeNiaServerConfig.AreSameDevice(SampleRecorder.Nvr(), config.Server));

            XDocument refused = new BrabeNiaServer(new RecorderClassWrapper(SampleRecorder.Nvr("wrong"))).DiscoverDescendents();
            // With a refused login the collection node is still produced, only without a children
            // element.
            Assert.Null(refused.Root.Element("node").Element("children"));
        }

        [Fact]
        public void TestConnectionSucceedsOnlyWithTheRightPassword()
        {
            string message;
            DeviceStates state = new BrabeNiaServer(new RecorderClassWrapper(SampleRecorder.Nvr())).TestConnection(out message);
            Assert.Equal(DeviceStates.Normal, state);

            state = new BrabeNiaServer(new RecorderClassWrapper(SampleRecorder.Nvr("wrong"))).TestConnection(out message);
            Assert.Equal(DeviceStates.DS_Error, state);
        }

        /// <summary>
        /// Passes calls on to the recorder and keeps what RunPreset answered.
        /// </summary>
        private class PresetsSeen : IRecorderPresets
        {
            private readonly IRecorderPresets _recorder;
            /// <summary>
            /// Each entry reads camera:preset:result, in call order, with the ResultCode name as
            /// the result.
            /// </summary>
            public readonly List<string> Runs = new List<string>();

            public PresetsSeen(IRecorderPresets recorder) { _recorder = recorder; }
            public ResultCode StartSession(int cameraIndex) { return _recorder.StartSession(cameraIndex); }
            public ResultCode StopSession(int cameraIndex) { return _recorder.StopSession(cameraIndex); }
            public ResultCode GetPresetList(int cameraIndex, out Array list) { return _recorder.GetPresetList(cameraIndex, out list); }
            public ResultCode GetCameraStatus(int cameraIndex, out CameraStatus status) { return _recorder.GetCameraStatus(cameraIndex, out status); }

            public ResultCode RunPreset(int cameraIndex, int presetIndex)
            {
                ResultCode result = _recorder.RunPreset(cameraIndex, presetIndex);
                Runs.Add(cameraIndex + ":" + presetIndex + ":" + result);
                return result;
            }
        }

        [Fact]
        public void CameraListsItsPresetsAndGoesToOne()
        {
            BrabeNiaServerConfig server = SampleRecorder.Nvr();
            PresetsSeen recorder = new PresetsSeen(new RecorderClassWrapper(server));
            BrabeNiaCamera camera = new BrabeNiaCamera(new BrabeNiaCameraConfig(1, "Entrance", server), recorder);

            Assert.Equal(new List<int> { 1, 2, 3 }, camera.Presets);
            camera.GotoPreset(2);
            // Preset 7 is not among the listed presets, yet it is still passed to the recorder,
            // which answers Error_NotFound.
            camera.GotoPreset(7);

            Assert.Equal(new[] { "1:2:NoError", "1:7:Error_NotFound" }, recorder.Runs);
        }

        [Fact]
        public void ClipDownloadCompletesWithTheFileOfTheCamera()
        {
            RecorderClassWrapper recorder = new RecorderClassWrapper(SampleRecorder.Nvr());
            IClipRetrieveCompleteEventArgs complete = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // The handler is connected before GetVideoClip so the completion cannot be missed; it
            // keeps the arguments and signals the wait below.
            recorder.ClipRetrieveCompleteEvent_Connect((sender, args) => { complete = args; done.Set(); });
            DateTime start = new DateTime(2026, 12, 1, 9, 59, 50, DateTimeKind.Utc);

            recorder.GetVideoClip(new RetrieveClipArgsClass
            {
                CameraIndices = new[] { 2 }, UtcStartTime = start, UtcEndTime = start.AddSeconds(30), Format = "zip"
            });

            // Waits at most 10000 ms for completion, so the test fails rather than hangs if the
            // event never comes.
            Assert.True(done.WaitOne(10000));
            Assert.Equal(2, (int)complete.AvailableCameraChannel.GetValue(0));
            Assert.True(File.Exists(complete.FileName));
            // The download leaves the clip file on disk, so the test removes it.
            File.Delete(complete.FileName);
        }
    }
}
