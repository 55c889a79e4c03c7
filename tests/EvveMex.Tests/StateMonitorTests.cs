/*
 * Drives the process-wide DeviceStateMonitor with the sample recorder. The tests register a
 * server, poll once by calling TimerTick directly, read the cached states of the server and its
 * cameras, and unregister. Changes are collected from the DeviceStateChanged event. The second
 * test checks that an alarm raised through a separate recorder reaches the monitor.
 */
using System.Collections.Generic;
using System.Linq;
using EvveMex.Video;
using PluginViews;
using Xunit;
using DeviceStates = PluginSupport.Enums.DeviceStates;

namespace EvveMex.Tests
{
    /// <summary>
    /// DeviceStateMonitor is one per process, so its tests share this class and run one by one.
    /// </summary>
    public class StateMonitorTests
    {
        private readonly BrabeNiaServerConfig _server = SampleRecorder.Nvr();
        /// <summary>
        /// The event handler fills this list and the tests read it, always under a lock on the list
        /// itself.
        /// </summary>
        private readonly List<StateChangedEventArgs> _changes = new List<StateChangedEventArgs>();

        private void OnChange(object sender, StateChangedEventArgs e)
        {
            lock (_changes) _changes.Add(e);
        }

        private DeviceStates Camera(int index)
        {
            // The key is built with an empty name and still finds the discovered cameras, so the
            // cache is matched by index and server, not by name.
            return DeviceStateMonitor.Instance.GetCachedDeviceState(new BrabeNiaCameraConfig(index, "", _server));
        }

        [Fact]
        public void RegisteredServerAndCamerasReportTheirStatesUntilUnregistered()
        {
            DeviceStateMonitor.Instance.DeviceStateChanged += OnChange;
            try
            {
                DeviceStateMonitor.Instance.Register(_server.SaveToXmlDocument());
                // Calling the tick directly polls at once, so the states are in the cache before
                // the asserts below.
                DeviceStateMonitor.Instance.TimerTick(null);

                Assert.Equal(DeviceStates.DS_Ok, DeviceStateMonitor.Instance.GetCachedDeviceState(_server));
                Assert.Equal(DeviceStates.Normal, Camera(1));
                Assert.Equal(DeviceStates.Recording, Camera(2));
                Assert.Equal(DeviceStates.SignalError, Camera(3));
                lock (_changes)
                {
                    Assert.Contains(_changes, e => e.NamespaceId == 1146 && e.DeviceConfig == _server.SaveToXmlElement().ToString());
                    Assert.Contains(_changes, e => e.NamespaceId == 1147 && e.NewState == (short)DeviceStates.Recording
                        && e.DeviceConfig.Contains("<uniqueid>2</uniqueid>") && e.DeviceConfig.Contains("Car Park"));
                }

                DeviceStateMonitor.Instance.UnRegister(_server.SaveToXmlDocument());
                // After UnRegister, the server and its cameras read back as DS_Unknwon.
                Assert.Equal(DeviceStates.DS_Unknwon, DeviceStateMonitor.Instance.GetCachedDeviceState(_server));
                Assert.Equal(DeviceStates.DS_Unknwon, Camera(1));
            }
            finally
            {
                DeviceStateMonitor.Instance.DeviceStateChanged -= OnChange;
            }
        }

        [Fact]
        public void CreatedClipAlarmPutsTheCameraInError()
        {
            DeviceStateMonitor.Instance.DeviceStateChanged += OnChange;
            try
            {
                DeviceStateMonitor.Instance.Register(_server.SaveToXmlDocument());
                DeviceStateMonitor.Instance.TimerTick(null);
                // Changes from the first poll are dropped so that only the alarm's change is
                // counted.
                lock (_changes) _changes.Clear();

                // What CreateVideoClip does: an alarm through a recorder of its own.
                new RecorderClassWrapper(SampleRecorder.Nvr()).GenerateAlarm(1);

                Assert.Equal(DeviceStates.DS_Error, Camera(1));
                Assert.Equal(DeviceStates.Recording, Camera(2));
                lock (_changes)
                {
                    // Exactly one change is expected: camera 1 goes from Normal to DS_Error while
                    // camera 2 keeps Recording.
                    StateChangedEventArgs change = Assert.Single(_changes);
                    Assert.Equal((short)DeviceStates.Normal, change.OldState);
                    Assert.Equal((short)DeviceStates.DS_Error, change.NewState);
                }
            }
            finally
            {
                // Unregistering in finally keeps this registration from leaking into the other
                // test on the shared monitor.
                DeviceStateMonitor.Instance.UnRegister(_server.SaveToXmlDocument());
                DeviceStateMonitor.Instance.DeviceStateChanged -= OnChange;
            }
        }
    }
}
