// Stand-in for the recorder SDK's WPF video controls, which render a recorder's video. Each
// shows, as text, the stream address or clip file it would play, and raises the pane state
// changes (ConnectionDone, Playing, Stopped) that the plugin's views react to.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using CalraNia.Sdk.ControlsLib.Common;

namespace CalraNia.Sdk.ControlsLib.UserControls
{
    /// <summary>
    /// One video pane; the layout the plugin sets has only pane 0.
    /// </summary>
    public abstract class MediaPane : UserControl
    {
        private readonly TextBlock _text = new TextBlock
        {
            Foreground = Brushes.White,
            TextWrapping = TextWrapping.Wrap,
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center
        };

        protected MediaPane()
        {
            Background = Brushes.Black;
            Content = _text;
        }

#pragma warning disable 67 // nothing is connected or decoded here, so nothing fails
        public event EventHandler<MediaManagerEventArgs> MediaConnectError;
        public event EventHandler<MediaManagerEventArgs> MediaPipelineErrorEvent;
#pragma warning restore 67
        public event EventHandler<MediaStateChangeEventArgs> MediaStateChangeEvent;

        public void SetPaneLayout(string layout)
        {
        }

        public MediaResultCode MediaStreamStop(int paneId)
        {
            _text.Text = string.Empty;
            MediaStateChangeEvent?.Invoke(this, new MediaStateChangeEventArgs(paneId, MediaPaneState.Stopped));
            return MediaResultCode.MediaSuccess;
        }

        public void Dispose()
        {
            _text.Text = string.Empty;
        }

        protected MediaResultCode Show(int paneId, string text)
        {
            _text.Text = text;
            MediaStateChangeEvent?.Invoke(this, new MediaStateChangeEventArgs(paneId, MediaPaneState.ConnectionDone));
            MediaStateChangeEvent?.Invoke(this, new MediaStateChangeEventArgs(paneId, MediaPaneState.Playing));
            return MediaResultCode.MediaSuccess;
        }
    }

    /// <summary>
    /// Live video from a stream address.
    /// </summary>
    public class MediaRenderer : MediaPane
    {
        public MediaResultCode MediaStreamRender(int paneId, string streamUri)
        {
            return Show(paneId, streamUri);
        }

        public void StreamingStop()
        {
            MediaStreamStop(0);
        }
    }

    /// <summary>
    /// Playback of a downloaded clip file.
    /// </summary>
    public class MediaPlayback : MediaPane
    {
        public void SetOverlayProperties(OverlayOptions options)
        {
        }

        public void PlaybackStop()
        {
            MediaStreamStop(0);
        }

        public MediaResultCode MediaStreamPlayback(int paneId, int streamId, string fileName)
        {
            return Show(paneId, fileName + " (camera " + streamId + ")");
        }
    }
}
