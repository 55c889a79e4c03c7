using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using System.Drawing;
using PluginSupport;
using EvveMex.Video;
using EvveMex.UI;
using EvveMex.Actions;
using EvveMex.Enums;
using EvveMex.Licensing;
using System.Windows.Controls;
using PluginSupport.PluginVariables;
using System.Windows.Input;
using PluginViews;
using System.Windows.Markup;
using System.IO;
using System.Security;

using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;

namespace EvveMex
{
    /// <summary>
    /// Main Video Plugin Class. This serves as the bridge between the Torvotra Running Service
    /// and the other plugin classes.
    /// </summary>
    public class BrabeNiaVideo : TorvotraDeviceViewBaseB
    {
        #region members
        private const string LICENSE_FILE_NAME                                      = "CalraNia.lf";
        private const int BRABENIA_VIDEO_SERVER_NAMESPACE_ID                           = 1146;
        private const int BRABENIA_VIDEO_CAMERA_NAMESPACE_ID                           = 1147;

        private Dictionary<short, FrameworkElement> _deviceUIMap                    = new Dictionary<short, FrameworkElement>();
        private Dictionary<Guid, FrameworkElement> _deviceActionMap                 = new Dictionary<Guid, FrameworkElement>();
        private HostObject _host;
        private VideoLicenseFile _licenseFile;

        private GotoPresetConfig _gotoPresetControl;
        private DisplayVideoClipConfig _displayClipControl;
        private static string _logPath;

        #endregion members


        #region events

        /// <summary>
        /// Occurs when a Device State Changes
        /// </summary>
        public override event EventHandler<StateChangedEventArgs> StateChanged;

        #endregion events

        #region public Methods
        /// <summary>
        /// Called when the plugin object is created to allow for initialization of the plugin.
        /// </summary>
        /// <param name="hostObj">The object that represents the interface between the Torvotra service
        /// and the BrabeNia Video plugin</param>
        public override void Initialize(HostObject hostObj)
        {
            Trace.TraceInformation("BrabeNia: Initialize");
            _host = hostObj;

            // This subscribes to a process-wide singleton and nothing shown unsubscribes. Calling
            // Initialize again adds a second handler, and each state change is then reported
            // twice.
            DeviceStateMonitor.Instance.DeviceStateChanged += new EventHandler<StateChangedEventArgs>(_StateMonitor_DeviceStateChanged);
                
        }

        /// <summary>
        /// This method is triggered when Server state Changes
        ///</summary>
        void _StateMonitor_DeviceStateChanged(object sender, StateChangedEventArgs e)
        {
            // The monitor can raise events before the host subscribes. Until then, changes are
            // dropped and not logged.
            if (StateChanged != null)
            {
                // Newlines in the device configuration are replaced with spaces so each state
                // change stays on one trace line.
                Trace.TraceInformation(string.Format(
                        "StateChanged({0}, {1}, {2}, {3})",
                        e.OldState,
                        e.NewState,
                        e.NamespaceId,
                        e.DeviceConfig.Replace('\n', ' ').Replace('\r', ' ')
                    ));

                // The event is re-raised with this plugin as the sender. The value is wrapped in
                // DeviceStateChangedEventArgs so the host receives its own argument type instead
                // of the monitor's.
                StateChanged(this, new DeviceStateChangedEventArgs(
                    e.OldState,
                    e.NewState,
                    e.NamespaceId,
                    e.DeviceConfig
                    ));
                        
            }
                    
                
        }

        /// <summary>
        /// Provides the device and action specifications from the plugin
        /// </summary>
        public override XDocument PluginSpecification
        {
            get
            {
                Trace.TraceInformation("BrabeNia: PluginSpecification get");

                XDocument specs = XDocument.Parse(Properties.Resources.PluginSpecs);

                // Each of these calls reads either the local license file or asks the host,
                // depending on whether this machine is the service machine.
                bool trialMode = this.IsInTrialMode;
                int allowed = GetTotalLicenseCount();
                int trialPeriod = GetTrialPeriod();

                // FirstOrDefault returns null if the resource has no license element, and the Add
                // calls below would then throw NullReferenceException. The three values are added
                // on every get to a freshly parsed copy, so they never accumulate across calls.
                XElement licenseElement = specs.Descendants("license").FirstOrDefault();

                // Adding plugin licensing information to the Plugin specs
                licenseElement.Add(new XElement("trialmode", trialMode));
                licenseElement.Add(new XElement("allowed", allowed));
                licenseElement.Add(new XElement("trialPeriod", trialPeriod));

                return specs;

            }
        }

        /// <summary>
        /// Not used by this plugin
        /// </summary>
        public override bool ValidateActionConfiguration(short actionId, XDocument xmlActionConfiguration, out string errorMessage)
        {
            Trace.TraceInformation("BrabeNia: ValidateActionConfiguration");

            errorMessage = string.Empty;

            return true;
        }

        /// <summary>
        /// Validates the network settings the user entered for a server
        /// </summary>
        /// <param name="deviceConfiguration">Device Configuration xml Document</param>
        /// <param name="errorMessage">If there was an error, the description of the error</param>
        /// <returns>true if the configuration is valid. false otherwise</returns>
        public override bool ValidateDeviceConfiguration(short deviceNamespaceId, XDocument xmlDeviceConfiguration, out string errorMessage)
        {
            Trace.TraceInformation("BrabeNia: ValidateDeviceConfiguration");

            errorMessage = string.Empty;

            bool result = true;

            // when created from an empty config we pass in null. In this case there
            // is nothing to validate because the user has provided nothing.

            if(xmlDeviceConfiguration != null)
            {
                result = BrabeNiaServerConfig.ValidateConfigXml(xmlDeviceConfiguration.Root, out errorMessage);
            }


            return result;
        }

        /// <summary>
        /// Executes the provided action with its given parameters.
        /// </summary>
        /// <param name="actionId">Specifies the type of action to be performed.</param>
        /// <param name="pluginVariables">A dictionary that provides access to the plugin variables made available by the upstream actions. 
        ///     The dictionary key is the name of the variable and the value is the value of the variable.</param>
        /// <param name="xmlActionConfiguration">The configuration of this particular action instance.</param>
        /// <param name="errorMessage">An error message from the routine.</param>
        /// <returns>The graphical representation of the device action.</returns>
        public override KeyValuePair<Guid, FrameworkElement>? ExecuteAction(short actionId, Dictionary<string, string> pluginVariables, XDocument xmlDeviceSpec, XDocument xmlActionConfiguration, out string errorMessage)
        {
            Trace.TraceInformation("BrabeNia: ExecuteAction " + actionId);
            errorMessage = string.Empty;
            FrameworkElement ui = null;

            // An actionId outside the VideoAction values matches no case. That still produces a
            // Guid paired with a null element.
            switch ((VideoAction)actionId)
            {
                case VideoAction.DisplayLiveVideo :
                    ui = DisplayLiveVideo(xmlDeviceSpec);
                    break;

                case VideoAction.DisplayVideoClip :
                    ui = DisplayVideoClip(xmlDeviceSpec, xmlActionConfiguration, pluginVariables);
                    break;

                case VideoAction.CreateVideoClip :
                    CreateVideoClip(xmlDeviceSpec);
                    break;

                case VideoAction.GotoPreset :
                    GotoPreset(xmlDeviceSpec, xmlActionConfiguration);
                    break;

                case VideoAction.DisplayLiveVideoAndCreateVideoClip:

                    // When this runs inside the service there is no screen to show video on, so
                    // the combined action only starts a recording. On a console it only shows live
                    // video and does not record.
                    if (this.IsHostedByService == true)
                    {
                        CreateVideoClip(xmlDeviceSpec);
                    }
                    else
                    {
                        ui = DisplayLiveVideo(xmlDeviceSpec);
                    }
                    break;
            }

            // Every call, including the CreateVideoClip and GotoPreset actions, returns a new
            // Guid, even when ui is null. Only an element is kept in _deviceActionMap, until
            // DisposeAction is called with that Guid.
            KeyValuePair<Guid, FrameworkElement>? views = new KeyValuePair<Guid, FrameworkElement>(Guid.NewGuid(), ui);

            if (ui != null)
                _deviceActionMap.Add(views.Value.Key, views.Value.Value);

            return views; // unique Id for this action and the associated Device UI Element
        }

        /// <summary>
        /// Provides an icon for the requested action
        /// </summary>
        /// <param name="iconId">Identifies the icon to be returned.</param>
        /// <returns>The actisated bitmap icon.</returns>
        public override Bitmap RetrieveIconImage(short iconId)
		{
            Trace.TraceInformation("BrabeNia: RetrieveIconImage");

			Bitmap image = null;

			switch (iconId)
			{
                case BRABENIA_VIDEO_SERVER_NAMESPACE_ID :
                    image = Properties.Resources.video_track_48;
                    break;

                case BRABENIA_VIDEO_CAMERA_NAMESPACE_ID :
                    image = Properties.Resources.single_cam_48;
                    break;
            }

            return image;
        }

        /// <summary>
		/// Provides the Multiple device icon
		/// </summary>
		/// <param name="deviceNamespaceId">The device namespace whose icon is being requested.</param>
		/// <returns>The requested namespace's multiple device icon</returns>
        public override Bitmap RetrieveMultipleDeviceIcon(short deviceNamespaceId)
        {
            Trace.TraceInformation("BrabeNia: RetrieveMultipleDeviceIcon");
            
            Bitmap icon = null;
            switch (deviceNamespaceId)
            {
                case BRABENIA_VIDEO_CAMERA_NAMESPACE_ID:
                    icon = Properties.Resources.double_cam_48;
                    break;
            }
            return icon;
        }

        /// <summary>
        /// Each namespace keeps only its newest UI control. The earlier control is dropped from the
        /// map without being disposed.
        /// </summary>
        void UpdateDeviceUIMap(short namespaceId, FrameworkElement uiElement)
        {
            if (_deviceUIMap.ContainsKey(namespaceId))
                _deviceUIMap.Remove(namespaceId);

            _deviceUIMap.Add(namespaceId, uiElement);
        }


        /// <summary>
        /// Provides the UI configuration for the device
        /// </summary>
        /// <param name="deviceNamespaceId">The device namepsace whose configuration is being requested.</param>
        /// <param name="xmlDeviceConfiguration">The configuration of the device (can be null)</param>
        /// <param name="mapNamespaceIdToConfiguration">Dictionary of devices and the configuration of the devices. 
        ///                 Provides access to other device configurations for inter-plugin device configurations.</param>
        /// <returns>The user interface for the device instance.</returns>
        public override FrameworkElement GetDeviceConfigurationControl(short deviceNamespaceId, 
                                                                       XDocument xmlDeviceConfiguration, 
                                                                       Dictionary<short, XDocument> mapNamespaceIdToConfiguration)
        {
            Trace.TraceInformation("BrabeNia: GetDeviceConfigurationControl");
            FrameworkElement ui = null;
            
            switch (deviceNamespaceId)
            {
                case BRABENIA_VIDEO_SERVER_NAMESPACE_ID :
                    if (xmlDeviceConfiguration != null)
                    {
                        ui = new Server(xmlDeviceConfiguration);
                    }
                    else
                    {
                        ui = new Server();
                    }
                    
                    break;

                case BRABENIA_VIDEO_CAMERA_NAMESPACE_ID :

                    try
                    {
                        if (xmlDeviceConfiguration != null)
                        {
                            ui = new Camera(xmlDeviceConfiguration, this.IsInTrialMode);
                        }
                        else
                        {
                            ui = new Camera(this.IsInTrialMode);
                        }
                    }
                    catch (XamlParseException exception)
                    {
                        WriteToLog(new string[] { "--- Exception thrown by BrabeNia plugin ---", exception.ToString(), "----------------------------------------" });
                        System.Windows.MessageBox.Show("Error while creating video control. This could possibly be caused by insufficent Direct3D capability.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        ui = null;
                    }


                    break;
            }



            // A null control, such as after a XAML failure or for an unknown namespace, leaves any
            // earlier map entry in place. ReadDeviceConfiguration and the validation methods then
            // act on that older control.
            if (ui != null)
            {
                UpdateDeviceUIMap(deviceNamespaceId, ui);
            }

            return ui;
        }



        /// <summary>
        /// Provides the device configuration as validated by the configuration UI
        /// </summary>
        /// <param name="deviceNamespaceId">The plugin namespace whose UI is to be evaluated.</param>
        /// <returns>Device Configuration document which contains the GUID, Name and Port Number</returns>
        /// <remarks> This method should get the device port configuration document business object from the Camera UserControl.
        /// This will creates the Camera object and gets the MAC Address and serial number from the Camera.
        /// This will set the MAC Address and serial number to the Camera Port configuration document business object.
        /// </remarks>
        public override XDocument ReadDeviceConfiguration(short deviceNamespaceId)
        {
            Trace.TraceInformation("BrabeNia: ReadDeviceConfiguration");

            throw new NotImplementedException("Method obsolete. Please Use insted  ReadDeviceConfiguration(short deviceNamespaceId, out bool refreshNeed)");

        }

        /// <summary>
        /// Provides the device configuration as validated by the configuration UI
        /// </summary>
        /// <param name="deviceNamespaceId">The plugin namespace whose UI is to be evaluated.</param>
        /// <param name="refreshNeed">Indicates whether the configuration must be refreshed</param>
        /// <remarks> This method should get the device port configuration document business object from the Camera UserControl.
        /// This will creates the Camera object and gets the MAC Address and serial number from the Camera.
        /// This will set the MAC Address and serial number to the Camera Port configuration document business object.
        /// </remarks>
        public override XDocument ReadDeviceConfiguration(short deviceNamespaceId, out bool refreshNeed)
        {
            Trace.TraceInformation("BrabeNia: ReadDeviceConfiguration");
            XDocument deviceConfiguration = null;
            refreshNeed = false;
            // This returns null when no configuration control has been created for the namespace
            // yet. refreshNeed stays false in that case.
            if (_deviceUIMap.ContainsKey(deviceNamespaceId) && (_deviceUIMap[deviceNamespaceId] != null))
            {
                switch (deviceNamespaceId)
                {
                    case BRABENIA_VIDEO_SERVER_NAMESPACE_ID :
                        deviceConfiguration = ((Server)_deviceUIMap[deviceNamespaceId]).GetDeviceConfig(out refreshNeed);
                        break;

                    case BRABENIA_VIDEO_CAMERA_NAMESPACE_ID :
                        deviceConfiguration = ((Camera)_deviceUIMap[deviceNamespaceId]).GetDeviceConfig(out refreshNeed);
                        break;

                }
            }
            return deviceConfiguration;

        }

        /// <summary>
        /// Provides the action configuration as entered in the action configuration UI
        /// </summary>
        /// <param name="actionId">The action whose configuration is being requested.</param>
        /// <returns>The action configuration document, or null if none is available</returns>
        public override XDocument ReadActionConfiguration(short actionId)
        {
            Trace.TraceInformation("BrabeNia: ReadActionConfiguration");
            XDocument actionConfiguration = null;

            switch (ParseAction(actionId))
            {
                case VideoAction.DisplayVideoClip:
                    if (_displayClipControl != null)
                    {
                        actionConfiguration = _displayClipControl.ToXml;
                    }
                    break;

                case VideoAction.GotoPreset:
                    if (_gotoPresetControl != null)
                    {
                        actionConfiguration = _gotoPresetControl.SaveToXDocument();
                    }
                    break;
            }

            return actionConfiguration;
        }

        /// <summary>
        /// Indicates whether the plugin license is valid (an expired trial is not)
        /// </summary>
        public override bool ValidLicense
        {
            get
            {
                Trace.TraceInformation("BrabeNia: ValidLicense get");

                // Only a trial can be invalid. A licensed install counts as valid whatever its
                // trial period is, and a trial is valid while its period is greater than zero.
                if (this.IsInTrialMode)
                {
                    int trialPeriod = GetTrialPeriod();

                    // A period of 0 or less means the trial has run out.
                    if (trialPeriod <= 0)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Determines whether the user entered device configuration values are valid
        /// </summary>
        /// <param name="deviceNamespaceId">The device namepsace whose validation is being requested</param>
        /// <param name="errorMessage">An error message caused by the validation process</param>
        /// <returns>Whether the device configuration is valid or not</returns>
        public override bool ValidateDeviceConfigurationControl(short deviceNamespaceId, out string errorMessage)
        {
            Trace.TraceInformation("BrabeNia: ValidateDeviceConfigurationControl");

            errorMessage = string.Empty;

            bool stateIsValid = false;

            // With no control for the namespace the result is invalid, not valid, and errorMessage
            // stays empty.
            if (_deviceUIMap.ContainsKey(deviceNamespaceId) && (_deviceUIMap[deviceNamespaceId] != null))
            {
                switch (deviceNamespaceId)
                {
                    case BRABENIA_VIDEO_SERVER_NAMESPACE_ID :
                        stateIsValid = ((Server)_deviceUIMap[deviceNamespaceId]).Validate(out errorMessage);
                        break;

                    case BRABENIA_VIDEO_CAMERA_NAMESPACE_ID :
                        stateIsValid = ((Camera)_deviceUIMap[deviceNamespaceId]).Validate(out errorMessage);
                        break;
                }
            }

            return stateIsValid;

        }

        /// <summary>
		/// Determines whether the user option values are valid
		/// </summary>
		/// <param name="actionId">The action whose validation is being requested</param>
		/// <param name="errorMessage">An error message caused by the validation process</param>
		/// <returns>Whether the action configuration is valid or not</returns>
        public override bool ValidateActionConfigurationControl(short actionId, out string errorMessage)
        {
            Trace.TraceInformation("BrabeNia: ValidateActionConfigurationControl");

            errorMessage = string.Empty;
            bool stateValid = true;

            return stateValid;
        }


        /// <summary>
        /// Perform a discovery of all DGP descendents for the supplied device configuration
        /// </summary>
        /// <param name="deviceNamespaceId">The <namespace-id> for the DGP device</param>
        /// <param name="deviceConfiguration">The device configuration for auto-discover/param>
        /// <returns>An XDocument containing an array of all descendents' configurations
        /// or null if discovery failed or no new configurations were found</returns>
        public override XDocument DiscoverDescendents(short deviceNamespaceId, XDocument deviceConfiguration)
        {
            Trace.TraceInformation("BrabeNia: DiscoverDescendents");
            XDocument configurations = null;

            if (deviceNamespaceId == BRABENIA_VIDEO_SERVER_NAMESPACE_ID)
            {
                BrabeNiaServerConfig config = new BrabeNiaServerConfig();

                // Discovery runs only when the server configuration parses. Otherwise, and for any
                // namespace other than the server, the result is null.
                if (config.ParseFromXml(deviceConfiguration) == true)
                {
                    BrabeNiaServer server = new BrabeNiaServer(new RecorderClassWrapper(config));
                    configurations = server.DiscoverDescendents();
                }
            }
            return configurations;
        }

        /// <summary>
        /// Provides the available acknowledge actions for a given namespace.
        /// </summary>
        /// <param name="namespaceId">Specifies the DGP plugin for which the available acknowledge actions are to be retrieved.</param>
        /// <returns>An array of acknowledge action IDs.</returns>
        public override short[] GetAcknowledgeAlarmActionsIds(short namespaceId, out string errorMessage)
        {
            Trace.TraceInformation("BrabeNia: GetAcknowledgeAlarmActionsIds");
            errorMessage = string.Empty;

            short[] acknowledgeAlarmIds = null;

            if (namespaceId == BRABENIA_VIDEO_CAMERA_NAMESPACE_ID)
            {
                // Only cameras have acknowledge actions. The two ids are returned in the order 2
                // then 1, and every other namespace gets null.
                acknowledgeAlarmIds = new short[2];
                acknowledgeAlarmIds[0] = 2;
                acknowledgeAlarmIds[1] = 1;
            }
            return acknowledgeAlarmIds;

        }

        /// <summary>
        /// Disposes the Device (This called when remote console user changes the namespace views)
        /// </summary>
        /// <param name="deviceNamespaceId">The plugin namespace whose UI is to be disposed.</param>
        public override void DisposeDevice(short deviceNamespaceId)
        {
            Trace.TraceInformation("BrabeNia: DisposeDevice");

            if (_deviceUIMap.ContainsKey(deviceNamespaceId) && _deviceUIMap[deviceNamespaceId] != null)
            {
                switch (deviceNamespaceId)
                {
                    case BRABENIA_VIDEO_SERVER_NAMESPACE_ID:
                        ((Server)_deviceUIMap[deviceNamespaceId]).Dispose();
                        break;

                    case BRABENIA_VIDEO_CAMERA_NAMESPACE_ID:
                        ((Camera)_deviceUIMap[deviceNamespaceId]).Dispose();
                        break;
                }
                // The entry is removed even when the namespace matched no case, so the map never
                // keeps an element after the host disposes the device.
                _deviceUIMap.Remove(deviceNamespaceId);

            }

        }

        /// <summary>
        /// Disposes the Plugin class
        /// </summary>
        public override void Dispose()
        {
            Trace.TraceInformation("BrabeNia: Dispose");

            // The license file is disposed only on the service machine. Reading the LicenseFile
            // property here creates and initializes it if it was never used, just so it can be
            // disposed.
            if (_host.IsCurrentMachineServiceMachine)
            {
                LicenseFile.Dispose();
            }
        }

        /// <summary>
        /// Provides a way for the plugin to dispose the action control
        /// </summary>
        /// <param name="deviceNamespaceId">The device namepsace associated with the action.</param>
        /// <param name="actionID">The action whose control is to be disposed.</param>
        /// <param name="guid">The instance of the action retrieved from the ExecuteAction method.</param>
        public override void DisposeAction(short deviceNamespaceId, short actionID, Guid guid)
        {
            Trace.TraceInformation("BrabeNia: DisposeAction");

            // Controls are disposed only for the camera's live-video and clip actions. For any
            // other combination the map entry is removed without calling Dispose.
            if (_deviceActionMap.ContainsKey(guid) && _deviceActionMap[guid] != null)
            {
                switch (deviceNamespaceId)
                {
                    case BRABENIA_VIDEO_CAMERA_NAMESPACE_ID:

                        switch (actionID)
                        {
                            case (short)VideoAction.DisplayLiveVideo:
                            case (short)VideoAction.DisplayLiveVideoAndCreateVideoClip:
                                ((LiveVideo)_deviceActionMap[guid]).Dispose();
                                break;

                            case (short)VideoAction.DisplayVideoClip:
                                ((DisplayClip)_deviceActionMap[guid]).Dispose();
                                break;
                        }
                        break;


                }
                _deviceActionMap.Remove(guid);
            }
        }
        #endregion public Methods

        #region abstract methods for action info.

        /// <summary>
        /// Provides a list of plugin variable names used in templatizing the action definition
        /// </summary>
        public override string[] EnumerateVariablesUsedByAction(short actionId, string[] pluginVariables, XDocument xmlActionConfiguration)
        {
            Trace.TraceInformation("BrabeNia: EnumerateVariablesUsedByAction");
            return null;
        }

        /// <summary>
        /// Provides the action configuration interface
        /// </summary>
        /// <param name="actionId">The action whose configuration is being requested.</param>
        /// <param name="pluginVariables">List of other plugin variable values</param>
        /// <param name="xmlActionConfig">The configuration of the device action (can be null)</param>
        /// <returns>The user interface for the device action instance.</returns>
        public override FrameworkElement GetActionConfigurationControl(short actionId, string[] pluginVariables, XDocument xmlActionConfig, XDocument xmlDeviceConfig)
        {
            Trace.TraceInformation("BrabeNia: GetActionConfigurationControl");
            FrameworkElement actionConfigControl = null;

            switch (ParseAction(actionId))
			{
                case VideoAction.DisplayVideoClip:
                    DisplayVideoClipAction action = DisplayVideoClipAction.CreateFromXML(xmlActionConfig);
                    _displayClipControl = new DisplayVideoClipConfig(action);
                    actionConfigControl = _displayClipControl;
                    break;

                case VideoAction.GotoPreset :
                    BrabeNiaCameraConfig config = new BrabeNiaCameraConfig();

                    // If the device configuration does not parse, no control is returned and any
                    // earlier _gotoPresetControl is kept.
                    if (config.ParseFromXml(xmlDeviceConfig) == true)
                    {
                        BrabeNiaCamera camera = new BrabeNiaCamera(config, new RecorderClassWrapper(config.Server));
                        GotoPresetAction gotoPresetAction = GotoPresetAction.CreateFromXML(xmlActionConfig);

                        // camera is never null at this point, because it was just constructed. An
                        // empty preset list shows a label instead, and _gotoPresetControl is
                        // cleared so ReadActionConfiguration returns null.
                        if (camera != null)
                        {
                            if (camera.Presets == null || camera.Presets.Count == 0)
                            {
                                actionConfigControl = new System.Windows.Controls.Label() { Content = "No Presets Exist" };
                                _gotoPresetControl = null;
                            }
                            else
                            {
                                _gotoPresetControl = new GotoPresetConfig(camera.Presets, gotoPresetAction);
                                actionConfigControl = _gotoPresetControl;
                            }
                        }
                    }
                    break;

            }

			return actionConfigControl;
        }

		/// <summary>
		/// Raises the License Upgrade Dialog
		/// </summary>
		/// <returns>The status of the upgrade.</returns>
        public override bool ShowLicenseUpgradeDialog()
		{
            Trace.TraceInformation("BrabeNia: ShowLicenseUpgradeDialog");

			// Licence upgrades are refused on any machine other than the service machine, because
			// that is the only place the license file is read.
			if (_host.IsCurrentMachineServiceMachine == false)
			{
				System.Windows.MessageBox.Show("Please perform the license upgrade on the Licensing Server.");
				return false;
			}

			string licFilePath = GetLicenseFilePath();
			string password = GetLicenseFilePwd();

			LicenseActivationMainForm licForm = new LicenseActivationMainForm();
			licForm.Initialize(licFilePath, password);
			licForm.ShowDialog();

			if(licForm.DialogResult == System.Windows.Forms.DialogResult.OK)
			{
				return true;
			}

			return false;
        }

		/// <summary>
		/// Returns the state of a device
		/// </summary>
		/// <param name="deviceNamespaceId">The namespace id of the device</param>
		/// <param name="deviceConfig">The config of the device</param>
		/// <returns>The device state's ID</returns>
		public override short GetDeviceCurrentStateId(short deviceNamespaceId, XDocument deviceConfig)
		{
            Trace.TraceInformation("BrabeNia: GetDeviceCurrentStateId");

            PluginSupport.Enums.DeviceStates state = PluginSupport.Enums.DeviceStates.Unknown;

			// A missing configuration, an unknown root element, or one that fails to parse reports
			// Unknown. Otherwise the state comes from the monitor's cache, not from querying the
			// device.
			if (deviceConfig != null &&
				deviceConfig.Root != null)
			{
                switch (deviceConfig.Root.Name.ToString())
                {
				    case "server" :
					    BrabeNiaServerConfig config = new BrabeNiaServerConfig();

					    if (config.ParseFromXml(deviceConfig) == true)
					    {
                            state = DeviceStateMonitor.Instance.GetCachedDeviceState(config);
					    }
					    break;

				    case "camera" :
					    BrabeNiaCameraConfig cameraConfig = new BrabeNiaCameraConfig();

					    if (cameraConfig.ParseFromXml(deviceConfig) == true)
					    {
						    state = DeviceStateMonitor.Instance.GetCachedDeviceState(cameraConfig);
					    }

					    break;
                    }
			}

			return (short)state;
		}

        /// <summary>
		/// Determines if the two configuration documents represent the same physical device. 
		/// When this determination is made, it may be safe to assume the child of one document
		/// may be interchanged with the child of the other, aka "repointing".
		/// </summary>
		/// <param name="xmlDeviceConfig1">The left side of the comparison</param>
		/// <param name="xmlDeviceConfig2">The right side of the comparison</param>
		/// <returns>true if the configuration documents represent the same physical device</returns>
		public override bool IsDevicesEqual(XDocument xmlDeviceConfig1, XDocument xmlDeviceConfig2)
		{
            Trace.TraceInformation("BrabeNia: IsDevicesEqual");

            bool devicesEqual = false;

            // Documents with different root elements are never the same device. Neither argument
            // is checked for null, so a null document throws NullReferenceException.
            if (xmlDeviceConfig1.Root != null &&
                xmlDeviceConfig2.Root != null &&
                xmlDeviceConfig1.Root.Name.Equals(xmlDeviceConfig2.Root.Name))
            {
                switch (xmlDeviceConfig1.Root.Name.ToString())
                {
                    case "server" :
                        devicesEqual = BrabeNiaServerConfig.AreSameDevice(xmlDeviceConfig1, xmlDeviceConfig2);
                        break;

                    case "camera" :
                        devicesEqual = BrabeNiaCameraConfig.AreSameDevice(xmlDeviceConfig1, xmlDeviceConfig2);
                        break;
                }
            }

            return devicesEqual;
        }

        /// <summary>
        /// Determine if this device has auto discover enabled
        /// </summary>
        public override bool IsAutoDiscover
        {
            get
            {
                Trace.TraceInformation("BrabeNia: IsAutoDiscover get");
                return true;
            }
        }

        /// <summary>
        /// Registers a device for state monitoring.
        /// </summary>
        /// <param name="deviceNamespaceId">The namespace of device whose config we are retrieving</param>
        /// <param name="deviceConfig">The configuration of the device. Can be null.</param>
        public override void RegisterStateMonitoring(short deviceNamespaceId, XDocument deviceConfig)
        {
            Trace.TraceInformation("BrabeNia: RegisterStateMonitoring");

            if (deviceNamespaceId == BRABENIA_VIDEO_SERVER_NAMESPACE_ID)
            {
                // Registration runs on a thread-pool thread so the host's call returns without
                // waiting for the recorder. Only servers are registered, and cameras get their
                // state through their server.
                ThreadPool.QueueUserWorkItem(o =>
                {
                    DeviceStateMonitor.Instance.Register(deviceConfig);
                });
            }
        }

        /// <summary>
        /// Unregisters a device from state monitoring.
        /// </summary>
        /// <param name="deviceNamespaceId">The namespace of device whose config we are retrieving</param>
        /// <param name="deviceConfig">The configuration of the device</param>
        public override void UnRegisterStateMonitoring(short deviceNamespaceId, XDocument deviceConfig)
        {
            Trace.TraceInformation("BrabeNia: UnRegisterStateMonitoring");

            if (deviceNamespaceId == BRABENIA_VIDEO_SERVER_NAMESPACE_ID)
            {
                // Unregistering is queued too, so it can finish in a different order from a
                // Register call that was queued just before it.
                ThreadPool.QueueUserWorkItem(o =>
                {
                    DeviceStateMonitor.Instance.UnRegister(deviceConfig);
                });
            }

        }



        /// <summary>
        /// Perform plugin specific log rotation tasks, here was the loggingPath comes from
        /// the service for each plugin located in the registry.
        /// </summary>
        /// <param name="loggingPath">Plugin supplied path to its allocated log folder</param>
        /// <returns>Boolean indicating success or failure</returns>
        public override bool InitializeLogging(string loggingPath)
        {
            Trace.TraceInformation("BrabeNia: InitializeLogging - " + loggingPath);

            // set a static reference to the current log name, so other functions can write to it.
            _logPath = string.Format("{0}\\{1}", loggingPath, "CalraNia0.log");

            // if it outgrows max size
            if (File.Exists(_logPath))
            {
                FileInfo fi = new FileInfo(_logPath);

                // if the 50 MB max file size has been reached, hit it...
                if (fi.Length > 52428800)
                {
                    string archive1 = string.Format("{0}\\{1}", loggingPath, "CalraNia1.log");
                    string archive2 = string.Format("{0}\\{1}", loggingPath, "CalraNia2.log");

                    // shuffle the old one out as well and start a new log
                    if (File.Exists(archive1))
                    {
                        // Rotation keeps at most two archives. When CalraNia1.log already
                        // exists, File.Replace moves the live log into it and pushes the old
                        // archive 1 to archive 2, overwriting what was there. No new log file is
                        // created here; WriteToLog creates it on its next append.
                        File.Replace(_logPath, archive1, archive2);
                    }
                    else
                    {
                        File.Move(_logPath, archive1);
                    }
                }
            }

            return true;
        }


        /// <summary>
        /// This wrote to a log just because an early error trace wasnt forwarding
        /// but enabling exceptions to go through everytime.
        /// </summary>
        internal static void WriteToLog(string[] text)
        {
            // Each call opens the file in append mode and closes it again, so nothing stays locked
            // between writes. If WriteLine throws, Close is skipped and the handle stays open
            // until it is finalized.
            StreamWriter file = new StreamWriter(_logPath, true);
            for (int i = 0; i < text.Length; i++) file.WriteLine(text[i]);
            file.Close();
            file = null;
        }



        #endregion abstract methods for action info.

        #region private methods

        private bool IsInTrialMode
        {
            get
            {
                bool result;

                // The license file is read only on the service machine. Other machines ask the
                // host for the value, keyed by the server namespace id, so cameras and servers
                // share one licence state. The two helpers below use the same rule.
                if (_host.IsCurrentMachineServiceMachine)
                {
                    result = this.LicenseFile.IsInTrialMode;
                }
                else
                {
                    result = _host.IsPluginInTrialMode(BRABENIA_VIDEO_SERVER_NAMESPACE_ID);
                }

                return result;
            }
        }

        /// <summary>
        /// Returns the total license count of the plugin
        /// </summary>
        /// <returns></returns>
        private int GetTotalLicenseCount()
        {
            int result;

            if (_host.IsCurrentMachineServiceMachine)
            {
                result = this.LicenseFile.TotalLicenseCount;
            }
            else
            {
                result = _host.GetPluginTotalLicenseCount(BRABENIA_VIDEO_SERVER_NAMESPACE_ID);
            }

            return result;
        }

        /// <summary>
        /// Returns the trial period of the plugin.
        /// </summary>
        /// <returns></returns>
        private int GetTrialPeriod()
        {
            int result;

            if (_host.IsCurrentMachineServiceMachine)
            {
                result = this.LicenseFile.TrialPeriod;
            }
            else
            {
                result = _host.GetPluginTrialPeriod(BRABENIA_VIDEO_SERVER_NAMESPACE_ID);
            }

            return result;

        }


        /// <summary>
        /// Provides access to the License File object for the plugin
        /// </summary>
        private VideoLicenseFile LicenseFile
        {
            get
            {
                // The license file is created and initialized lazily, on first use. This must
                // happen only on the service machine, which is why every caller checks
                // IsCurrentMachineServiceMachine first.
                if (_licenseFile == null)
                {
                    string licFilePath = GetLicenseFilePath();
                    string password = GetLicenseFilePwd();

                    _licenseFile = new VideoLicenseFile();
                    _licenseFile.Initialize(licFilePath, password);
                }

                return _licenseFile;
            }
        }

        /// <summary>
        /// Calculates the probable license file path
        /// </summary>
        private string GetLicenseFilePath()
        {
            var licFolder = _host.LicenseFolderPath;

            string licFilePath = licFolder + "\\" + LICENSE_FILE_NAME;

            return licFilePath;
        }

        /// <summary>
        /// Gets the license file password from the PAJ
        /// </summary>
        private string GetLicenseFilePwd()
        {
            // This value is stored encrypted and is decrypted through the host each time it is
            // needed.
            string licFilePwdEncrypt = "8Ua/N8hxKSQ86QDysFTX9BwMCjt7Bea4Ogbdc5oN1wo=";
            string licFilePwdDecrypt = _host.DecryptString(licFilePwdEncrypt);

            return licFilePwdDecrypt;
        }

        private VideoAction ParseAction(short actionId)
        {
            // The short is boxed before Enum.IsDefined checks it. That works only if VideoAction's
            // underlying type is short; for any other underlying type IsDefined throws
            // ArgumentException.
            if (!Enum.IsDefined(typeof(VideoAction), actionId))
            {
                return VideoAction.Unknown;
            }

            return (VideoAction)actionId;
        }

        /// <summary>
        /// Handles executing the Goto preset command
        /// </summary>
        /// <param name="xmlDeviceSpec">Represents the configuration of the device to call goto preset on.</param>
        /// <param name="xmlActionConfiguration">The action configuration.</param>
        private void GotoPreset(XDocument xmlDeviceSpec, XDocument xmlActionConfiguration)
        {
            BrabeNiaCameraConfig config = new BrabeNiaCameraConfig();
            bool validConfig = config.ParseFromXml(xmlDeviceSpec);
            GotoPresetAction action = GotoPresetAction.CreateFromXML(xmlActionConfiguration);

            // The preset move is skipped when the camera configuration does not parse or the
            // action configuration gives no action.
            if (validConfig && action != null)
            {
                BrabeNiaCamera camera = new BrabeNiaCamera(config, new RecorderClassWrapper(config.Server));
                camera.GotoPreset(action.PresetId);
            }
        }

        /// <summary>
        /// Handles displaying a video clip.
        /// </summary>
        /// <param name="xmlDeviceSpec">Represents the configuration of the device to display the clip for</param>
        /// <param name="xmlActionConfiguration">Represents the action configuration (which tells us what device to record from and when THIS device starts recording.</param>
        /// <param name="pluginVariables">Represents any variables being passed in that we may take advantage of. This is intended for users to queue up a string
        /// and have it appear in the action but for our purposes, we can simply override it with the DeviceName value.</param>
        /// <returns></returns>
        private FrameworkElement DisplayVideoClip(XDocument xmlDeviceSpec, XDocument xmlActionConfiguration, Dictionary<string, string> pluginVariables)
        {
            FrameworkElement video = null;

            BrabeNiaCameraConfig cameraConfig = new BrabeNiaCameraConfig();

            // A device spec that does not parse gives no clip control.
            if (cameraConfig.ParseFromXml(xmlDeviceSpec))
            {
                if(xmlActionConfiguration != null)
                {
                    // Variable tokens written inside element text are found in the text with its
                    // escaped angle brackets turned back into raw ones. Each token is then replaced,
                    // in its escaped form, by its escaped value in the serialized XML, which is
                    // parsed again, so '<', '>' or '&' in the text or in a value stay text.
                    string xml = xmlActionConfiguration.ToString();
                    string message = xml.Replace("&lt;", "<").Replace("&gt;", ">");
                    List<PluginVariable> variables = PluginVariableHelper.Convert(pluginVariables);
                    List<PluginVariable> foundVariables = PluginVariableHelper.ExtractPluginVariablesFromMessage(variables, message);

                    foreach (PluginVariable variable in foundVariables)
                    {
                        xml = xml.Replace(SecurityElement.Escape(variable.ToString()), SecurityElement.Escape(variable.Value));
                    }

                    xmlActionConfiguration = XDocument.Parse(xml);
                    // The cast is a direct cast, so if the configuration holds a different action
                    // type this throws InvalidCastException instead of returning null. The
                    // cameraConfig null test is always true, because cameraConfig is created
                    // above.
                    DisplayVideoClipAction action = (DisplayVideoClipAction)VideoActionBase.CreateFromXML(xmlActionConfiguration);

                    if (action != null && cameraConfig != null)
                    {
                        try
                        {
                            DisplayClip displayVideoClip = new DisplayClip(cameraConfig, action, this.IsInTrialMode);
                            video = displayVideoClip;
                        }
                        catch (XamlParseException exception)
                        {
                            WriteToLog(new string[] { "--- Exception thrown by BrabeNia plugin ---", exception.ToString(), "----------------------------------------" });
                            System.Windows.MessageBox.Show("Error while creating video control. This could be caused by insufficent Direct3D capability.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                    }
                }
               
            }

            return video;
        }

        /// <summary>
        /// Handles creating a video clip.
        /// </summary>
        /// <param name="xmlDeviceSpec">Represents the configuration of the device to create the clip for.</param>
        private void CreateVideoClip(XDocument xmlDeviceSpec)
        {
            BrabeNiaCameraConfig config = new BrabeNiaCameraConfig();
            // A device spec that fails to parse sends no alarm.
            if (config.ParseFromXml(xmlDeviceSpec))
            {
                RecorderClassWrapper wrapper = new RecorderClassWrapper(config.Server);
                // A clip is created by raising an alarm on the recorder for this camera's index. No
                // video control is returned for this action.
                wrapper.GenerateAlarm(config.Index);
            }
        }

        /// <summary>
        /// Handles displaying live video.
        /// </summary>
        /// <param name="xmlDeviceSpec">Represents the configuration of the device to display the clip for</param>
        /// <returns>The Camera UserControl that displays live video</returns>
        private FrameworkElement DisplayLiveVideo(XDocument xmlDeviceSpec)
        {
            FrameworkElement video = null;
            BrabeNiaCameraConfig config = new BrabeNiaCameraConfig();

            if (config.ParseFromXml(xmlDeviceSpec))
            {
                try
                {
                    LiveVideo liveVideo = new LiveVideo(config, this.IsInTrialMode);
                    video = liveVideo;
                }
                catch (XamlParseException exception)
                {
                    WriteToLog(new string[] { "--- Exception thrown by BrabeNia plugin ---", exception.ToString(), "----------------------------------------" });
                    System.Windows.MessageBox.Show("Error while creating video control. This could possibly be caused by insufficent Direct3D capability.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }

            }

            return video;
        }


        #endregion private methods
    }
}
