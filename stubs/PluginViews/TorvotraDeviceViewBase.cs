// Stand-in for the Torvotra host's plugin contract: the host hands this base class in and no
// registry serves it. It holds only the abstract members that the plugin overrides.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Xml.Linq;

namespace PluginViews
{
    public abstract class TorvotraDeviceViewBase
    {
        public abstract event EventHandler<StateChangedEventArgs> StateChanged;

        public abstract void Initialize(HostObject hostObj);
        public abstract bool InitializeLogging(string loggingPath);
        public abstract void Dispose();

        public abstract XDocument PluginSpecification { get; }
        public abstract bool ValidLicense { get; }
        public abstract bool ShowLicenseUpgradeDialog();
        public abstract bool IsAutoDiscover { get; }

        public abstract Bitmap RetrieveIconImage(short iconId);
        public abstract Bitmap RetrieveMultipleDeviceIcon(short deviceNamespaceId);

        public abstract FrameworkElement GetDeviceConfigurationControl(short deviceNamespaceId, XDocument xmlDeviceConfiguration, Dictionary<short, XDocument> mapNamespaceIdToConfiguration);
        public abstract XDocument ReadDeviceConfiguration(short deviceNamespaceId);
        public abstract XDocument ReadDeviceConfiguration(short deviceNamespaceId, out bool refreshNeed);
        public abstract bool ValidateDeviceConfiguration(short deviceNamespaceId, XDocument xmlDeviceConfiguration, out string errorMessage);
        public abstract bool ValidateDeviceConfigurationControl(short deviceNamespaceId, out string errorMessage);
        public abstract void DisposeDevice(short deviceNamespaceId);

        public abstract XDocument DiscoverDescendents(short deviceNamespaceId, XDocument deviceConfiguration);
        public abstract bool IsDevicesEqual(XDocument xmlDeviceConfig1, XDocument xmlDeviceConfig2);
        public abstract void RegisterStateMonitoring(short deviceNamespaceId, XDocument deviceConfig);
        public abstract void UnRegisterStateMonitoring(short deviceNamespaceId, XDocument deviceConfig);
        public abstract short GetDeviceCurrentStateId(short deviceNamespaceId, XDocument deviceConfig);
        public abstract short[] GetAcknowledgeAlarmActionsIds(short namespaceId, out string errorMessage);

        public abstract KeyValuePair<Guid, FrameworkElement>? ExecuteAction(short actionId, Dictionary<string, string> pluginVariables, XDocument xmlDeviceSpec, XDocument xmlActionConfiguration, out string errorMessage);
        public abstract void DisposeAction(short deviceNamespaceId, short actionID, Guid guid);
        public abstract FrameworkElement GetActionConfigurationControl(short actionId, string[] pluginVariables, XDocument xmlActionConfig, XDocument xmlDeviceConfig);
        public abstract XDocument ReadActionConfiguration(short actionId);
        public abstract bool ValidateActionConfiguration(short actionId, XDocument xmlActionConfiguration, out string errorMessage);
        public abstract bool ValidateActionConfigurationControl(short actionId, out string errorMessage);
        public abstract string[] EnumerateVariablesUsedByAction(short actionId, string[] pluginVariables, XDocument xmlActionConfiguration);
    }
}
