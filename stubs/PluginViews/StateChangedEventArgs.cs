// Stand-in for the Torvotra host's plugin contract: the state change the host receives.
using System;

namespace PluginViews
{
    public abstract class StateChangedEventArgs : EventArgs
    {
        public abstract short OldState { get; }
        public abstract short NewState { get; }
        public abstract short NamespaceId { get; }
        public abstract string DeviceConfig { get; }
    }
}
