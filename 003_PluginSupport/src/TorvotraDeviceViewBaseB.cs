using System;
using System.Diagnostics;
using System.Drawing;
using System.Xml.Linq;

namespace PluginSupport
{
    /// <summary>
    /// Base Torvotra device class.
    /// Contains nullable defaults
    /// </summary>
    public abstract class TorvotraDeviceViewBaseB : PluginViews.TorvotraDeviceViewBase
    {
        /// <summary>
        /// Cached after the first read, since the process name does not change while running.
        /// </summary>
        private bool? _isHostedByService;
        public bool IsHostedByService
        {
            get
            {
                if (!_isHostedByService.HasValue)
                {
                    var procName = Process.GetCurrentProcess().ProcessName;
                    // Case-insensitive prefix match, so any process whose name begins with the
                    // service name counts as the service.
                    if (procName.StartsWith(Constants.SERVICE_NAME, StringComparison.OrdinalIgnoreCase))
                        _isHostedByService = true;
                    else
                        _isHostedByService = false;
                }

                return _isHostedByService.Value;
            }
        }

        #region implemented abstract members of TorvotraDeviceViewBase

        /// <summary>
        /// overriding of abstract method RetrieveMultipleDeviceIcon
        /// </summary>
        /// <param name="deviceNamespaceId"></param>
        /// <returns></returns>
        public override Bitmap RetrieveMultipleDeviceIcon(short deviceNamespaceId)
        {
            // Null means no icon for multiple devices.
            return null;
        }

        public override XDocument ReadDeviceConfiguration(short deviceNamespaceId, out bool refreshNeed)
        {
            // Never asks for a refresh; delegates to the single-argument overload.
            refreshNeed = false;
            return ReadDeviceConfiguration(deviceNamespaceId);
        }

        /// <summary>
        /// overriding of abstract method GetAcknowledgeAlarmActionsIds
        /// </summary>
        /// <param name="namespaceId"></param>
        /// <returns></returns>
        public override short[] GetAcknowledgeAlarmActionsIds(short namespaceId, out string errorMessage)
        {
            errorMessage = string.Empty;
            // Null with an empty message means no acknowledge actions and no error.
            return null;
        }

        public override short GetDeviceCurrentStateId(short deviceNamespaceId, XDocument deviceConfig)
        {
            // 0 equals DeviceStates.None.
            return 0;
        }

        /// <summary>
        /// Determine whether configurations of two devices are equal
        /// </summary>
        /// <param name="xmlDeviceConfig1"></param>
        /// <param name="xmlDeviceConfig2"></param>
        /// <returns></returns>
        public override bool IsDevicesEqual(XDocument xmlDeviceConfig1, XDocument xmlDeviceConfig2)
        {
            //default comparison: the same content, not only the same object
            if ((xmlDeviceConfig1 != null) && (xmlDeviceConfig2 != null) && XNode.DeepEquals(xmlDeviceConfig1, xmlDeviceConfig2))
                return true;

            return false;
        }

        /// <summary>
        /// overriding of abstract property IsAutoDiscover
        /// </summary>
        public override bool IsAutoDiscover
        {
            get
            {
                // Auto-discovery is off unless a derived class overrides this.
                return false;
            }
        }

        /// <summary>
        /// overriding of abstract method RegisterStateMonitoring
        /// </summary>
        /// <param name="deviceNamespaceId"></param>
        public override void RegisterStateMonitoring(short deviceNamespaceId, XDocument deviceConfig)
        {
        }

        /// <summary>
        /// overriding of abstract method UnRegisterStateMonitoring
        /// </summary>
        /// <param name="deviceNamespaceId"></param>
        public override void UnRegisterStateMonitoring(short deviceNamespaceId, XDocument deviceConfig)
        {
        }

        #endregion
    }
}
