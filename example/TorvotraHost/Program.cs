// The Torvotra host's part, short: it creates the plugin class the host loads and drives it
// through the jobs the host asks of it, for the server configuration given as argument.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using EvveMex;
using PluginViews;

namespace TorvotraHost
{
    internal static class Program
    {
        private const short SERVER_NAMESPACE_ID = 1146;
        private const short CAMERA_NAMESPACE_ID = 1147;
        private const short CREATE_VIDEO_CLIP_ACTION_ID = 3;

        /// <summary>
        /// The plugin contract hands back WPF elements (FrameworkElement), and WPF needs its UI
        /// objects created on a single-threaded apartment thread.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            // The host reports this machine as the service machine and uses the working directory
            // as the licence folder.
            HostObject host = new HostObject(true, Environment.CurrentDirectory);
            BrabeNiaVideo plugin = new BrabeNiaVideo();
            // The handler is attached before any initialisation or registration, so every state
            // change raised later gets printed.
            plugin.StateChanged += (sender, e) =>
                Console.WriteLine("StateChanged: {0} -> {1} in {2}: {3}", e.OldState, e.NewState, e.NamespaceId, e.DeviceConfig);
            plugin.InitializeLogging(Environment.CurrentDirectory);
            plugin.Initialize(host);

            Console.WriteLine(plugin.PluginSpecification);
            Console.WriteLine("ValidLicense: " + plugin.ValidLicense);

            string errorMessage;
            // The first argument names the server configuration file; with no argument, server.xml
            // is read from the working directory, and XDocument.Load throws if the file is
            // missing.
            XDocument server = XDocument.Load(args.Length > 0 ? args[0] : "server.xml");
            Console.WriteLine("ValidateDeviceConfiguration: " + plugin.ValidateDeviceConfiguration(SERVER_NAMESPACE_ID, server, out errorMessage));
            XDocument descendents = plugin.DiscoverDescendents(SERVER_NAMESPACE_ID, server);
            Console.WriteLine(descendents);

            plugin.RegisterStateMonitoring(SERVER_NAMESPACE_ID, server);
            // Registration runs in the background; give it time to reach the recorder.
            Thread.Sleep(2000);

            // This takes the first child element of any "configuration" element among the
            // descendants. When discovery returned null or found nothing, camera stays null and
            // the action and camera-state calls are skipped.
            XElement camera = descendents == null ? null : descendents.Descendants("configuration").Elements().FirstOrDefault();
            if (camera != null)
            {
                // The element already has a parent, so LINQ to XML copies it into the new document
                // and leaves the discovered tree unchanged.
                XDocument cameraConfig = new XDocument(camera);
                // The action runs with no plugin variables and no action configuration; its return
                // value and error message are not read.
                plugin.ExecuteAction(CREATE_VIDEO_CLIP_ACTION_ID, new Dictionary<string, string>(), cameraConfig, null, out errorMessage);
                Console.WriteLine("Server state: " + plugin.GetDeviceCurrentStateId(SERVER_NAMESPACE_ID, server));
                Console.WriteLine("Camera state: " + plugin.GetDeviceCurrentStateId(CAMERA_NAMESPACE_ID, cameraConfig));
            }

            Console.WriteLine("Press Enter to stop.");
            Console.ReadLine();
            // Monitoring is unregistered for the same server configuration it was registered with,
            // before the plugin is disposed.
            plugin.UnRegisterStateMonitoring(SERVER_NAMESPACE_ID, server);
            plugin.Dispose();
        }
    }
}
