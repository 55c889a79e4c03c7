// Stand-in for the recorder SDK's WPF video controls: the common types the plugin reads.
using System;

namespace CalraNia.Sdk.ControlsLib.Common
{
    public enum MediaResultCode
    {
        MediaSuccess = 0
    }

    public enum MediaPaneState
    {
        Stopped = 0,
        ConnectionDone = 1,
        Playing = 2
    }

    public enum OverlayOptions
    {
        None = 0,
        HideMouseSelect = 1
    }

    public class MediaManagerEventArgs : EventArgs
    {
        public MediaManagerEventArgs(int paneId, MediaResultCode result)
        {
            PaneId = paneId;
            Result = result;
        }

        public int PaneId { get; private set; }
        public MediaResultCode Result { get; private set; }
    }

    public class MediaStateChangeEventArgs : EventArgs
    {
        public MediaStateChangeEventArgs(int paneId, MediaPaneState paneState)
        {
            PaneId = paneId;
            PaneState = paneState;
        }

        public int PaneId { get; private set; }
        public MediaPaneState PaneState { get; private set; }
    }
}
