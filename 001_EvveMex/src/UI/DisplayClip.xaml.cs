/*
 * Downloads a short clip around an event time from the camera's recorder and plays it in a
 * single-pane player, with an option to export the downloaded zip. The constructor queues
 * DisplayClipAction, which sets up the pane and calls RetrieveClip. RetrieveClip creates a
 * recorder, hooks its progress, error and completion events, and starts the download. On
 * completion the file name and stream id are stored and PlayClip is queued, which also reveals the
 * Export button. Unloaded stops playback and arms a one-shot replay, and Dispose unhooks
 * everything before disposing the player.
 */
using System;
using System.IO;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

using Microsoft.Win32;
using CalraNia.Sdk;
using CalraNia.Sdk.Recorders;
using CalraNia.Sdk.ControlsLib.Common;
using EvveMex.Actions;
using EvveMex.Video;
using System.Diagnostics;

namespace EvveMex.UI
{
  /// <summary>
  /// Code Behind class for Playback view
  /// </summary>
  public partial class DisplayClip : UserControl
  {
    private const string SINGLE_PANE_LAYOUT = "<?xml version=\"1.0\" encoding=\"utf-8\" ?><Layout xmlns=\"urn:VideoLayoutSchema\" Name=\"1x1\" Rows=\"1\" Columns=\"1\" AspectRatio=\"4:3\"><Pane Id=\"0\" RowSpan=\"1\" ColumnSpan=\"1\" RowNumber=\"0\" ColumnNumber=\"0\" IsMasterPane=\"true\" /></Layout>";

    /// <summary>
    /// Source of server address, credentials, port and the camera index requested in RetrieveClip.
    /// </summary>
    private BrabeNiaCameraConfig _camera;
    /// <summary>
    /// Supplies the event time and the pre- and post-event seconds that bound the clip.
    /// </summary>
    private DisplayVideoClipAction _action;
    /// <summary>
    /// Created in RetrieveClip; Dispose unhooks its events only when it is non-null.
    /// </summary>
    private RecorderClass _recorder;

    /// <summary>
    /// Non-null only while a download is in progress.
    /// </summary>
    private string _currentSearchID;
    /// <summary>
    /// Path of the downloaded clip; null until the download completes, and RestartMediaControl and
    /// Export check it before acting.
    /// </summary>
    private string _filename;
    /// <summary>
    /// Channel value taken from the completed download and passed to MediaStreamPlayback with the
    /// file.
    /// </summary>
    private int _streamid;

    public DisplayClip(BrabeNiaCameraConfig cameraConfig, DisplayVideoClipAction action, bool IsInTrialMode)
    {
      _camera = cameraConfig;
      _action = action;

      InitializeComponent();
      label1.Content = "";

      if (IsInTrialMode)
      {
        labelDemo.Visibility = Visibility.Visible;
      }

      // Queued so the download starts after construction has finished.
      this.Dispatcher.BeginInvoke(new Action<BrabeNiaCameraConfig, DisplayVideoClipAction>(DisplayClipAction), cameraConfig, action);
      // Stops playback when the view is unloaded and plays a downloaded clip again when it is
      // loaded again; Dispose disposes the player.
      this.Unloaded += CleanupMediaControl;
    }
    
    private void CleanupMediaControl(object sender, EventArgs e)
    {
      Trace.TraceInformation("BrabeNia: CleanupMediaControl() on " + this);
      if (null != MediaControl)
      {
        MediaControl.PlaybackStop();
        this.Loaded += RestartMediaControl;
      }
    }

    private void RestartMediaControl(object sender, RoutedEventArgs e)
    {
      this.Loaded -= RestartMediaControl;
      // Replays only after a download has finished; an unload during the download leaves nothing
      // to restart.
      if (_filename != null)
      {
        PlayClip();
      }
    }

    /// <summary>
    /// Unhooks Unloaded, Loaded and the download's handlers first, so cleanup is not repeated on a
    /// later unload and nothing plays on the disposed player.
    /// </summary>
    public void Dispose()
    {
      Trace.TraceInformation("BrabeNia: Dispose() on " + this);
      this.Unloaded -= CleanupMediaControl;
      this.Loaded -= RestartMediaControl;
      // Without a recorder, RetrieveClip has not run yet and no handlers are attached.
      if (null != _recorder)
      {
        UnhookClipRetrieveEventHandlers();
      }
      if (null != MediaControl)
      {
        MediaControl.PlaybackStop();
        MediaControl.Dispose();
      }
    }

    private void DisplayClipAction(BrabeNiaCameraConfig cameraConfig, DisplayVideoClipAction action)
    {
      // Mouse selection is hidden before the layout is set and the download starts.
      OverlayOptions Opts = OverlayOptions.HideMouseSelect;
      MediaControl.SetOverlayProperties(Opts);
      MediaControl.SetPaneLayout(SINGLE_PANE_LAYOUT);

      RetrieveClip();
    }

    private void RetrieveClip()
    {
      label1.Content = "Retrieving Video Clip";

      // The handlers are hooked before the request starts, so the download's events reach this
      // view.
      CreateRecorderObject();
      HookClipRetrieveEventHandlers();

      // Requests a single camera, the one in the config.
      int[] camIndices = new int[] { _camera.Index };

      // Example: PreEvent 10 and PostEvent -1 give a window from RetrievalTime minus 10 s to
      // RetrievalTime plus 30 s, since a negative value falls back to 30.
      RetrieveClipArgsClass args = new RetrieveClipArgsClass
      {
        CameraIndices = camIndices,
        GetAudio = false,
        UtcStartTime = _action.RetrievalTime.AddSeconds(_action.PreEvent >= 0 ? -_action.PreEvent : -30),
        UtcEndTime = _action.RetrievalTime.AddSeconds(_action.PostEvent >= 0 ? _action.PostEvent : 30),
        Format = "zip"
      };

      // The search id is kept only while the download is running. The complete and error
      // handlers reset it to null.
      _currentSearchID = _recorder.RetrieveClips(args);
    }

    private void PlayClip()
    {
      label1.Content = "";
      // Replaces the progress bar with the Export button, which becomes visible only here.
      _downloadProgress.Visibility = Visibility.Hidden;
      buttonExport.Visibility = Visibility.Visible;
      // Stops any current playback and the stream in pane 0 before starting the file, so a replay
      // after reload begins cleanly.
      MediaControl.PlaybackStop();
      MediaControl.MediaStreamStop(0);  // only stream in pane 0
      MediaControl.MediaStreamPlayback(0, _streamid, _filename);
    }

    private void buttonExport_Click(object sender, RoutedEventArgs e)
    {
      // Export needs a finished download whose file still exists on disk; otherwise the click does
      // nothing.
      if (_filename != null && File.Exists(_filename))
      {
        Microsoft.Win32.SaveFileDialog saveFileDlg = new Microsoft.Win32.SaveFileDialog();
        saveFileDlg.FileName = string.Format("TorvoTra_VideoClip_{0:yyyyMMdd_HHmmss}.zip", DateTime.Now);  // Default file name

        saveFileDlg.DefaultExt = ".zip";                        // Default file extension
        saveFileDlg.Filter = "Video image(.zip)|*.zip";         // Filter files by extension

        // Show save file dialog box
        bool? result = saveFileDlg.ShowDialog();

        // Process save file dialog box results
        if (result == true && result.HasValue)
        {
          // Copies the downloaded zip unchanged, overwriting a file of the same name.
          File.Copy(this._filename, saveFileDlg.FileName, true);
        }
      }
    }

    private void CreateRecorderObject()
    {
      var factory = new RecorderFactoryClass();
      // NVR servers use the configured port; every other type uses fixed ports 5000 to 5001 with
      // monitor port 5003 and an empty domain.
      if (_camera.Server.Type == BrabeNiaServerConfig.BrabeNiaServerType.NVR)
      {
        // The as cast yields null if the factory returns an object that is not a RecorderClass.
        _recorder = factory.CreateVideoEdgeNvr(_camera.Server.HostOrIP, _camera.Server.Username, _camera.Server.Password, _camera.Server.Port) as RecorderClass;
      }
      else
      {
        _recorder = factory.CreateIntellex(_camera.Server.HostOrIP     //String Address 
                                         , 5000                        //int PortMin
                                         , 5001                        //int PortMax
                                         , 5003                        //int MonitorPort
                                         , _camera.Server.Username     //string Username
                                         , _camera.Server.Password     //string Password
                                         , ""                          //string Domain
                                         ) as RecorderClass;
      }
    }

    private void UpdateMessageText(string message)
    {
      if (!string.IsNullOrEmpty(message))
      {
        Trace.TraceInformation(message);
      }

      label1.Content = message;
    }

    private void HandleMediaControlMediaConnectError(object sender, CalraNia.Sdk.ControlsLib.Common.MediaManagerEventArgs e)
    {
      string text = "";

      text = "Could not connect to the requested recorder address. \n" +
                "An connection error was encountered.";
      text += "\n\tThe error code was: " + e.Result.ToString();
      text += "\n\tThe error occurred in the stream in pane: " +
                (e.PaneId).ToString(System.Globalization.CultureInfo.CurrentCulture);

      this.Dispatcher.BeginInvoke(new Action<string>(UpdateMessageText),
                                  text);
    }
    private void HandleMediaControlMediaPipelineError(object sender, MediaManagerEventArgs e)
    {
      string text = "";

      text = "An error was encountered.";
      text += "\n\tThe error code was: " + e.Result.ToString();
      text += "\n\tThe error occurred in the stream in pane: " +
                (e.PaneId).ToString(System.Globalization.CultureInfo.CurrentCulture); ;

      this.Dispatcher.BeginInvoke(new Action<string>(UpdateMessageText),
                                  text);
    }
    private void HandleMediaControlPaneStateChange(object sender, MediaStateChangeEventArgs e)
    {
      string text = "Pane ID - " + (e.PaneId).ToString(System.Globalization.CultureInfo.CurrentCulture) +
                    " - has changed state. New state is - " + e.PaneState.ToString();

      switch (e.PaneState)
      {
        case CalraNia.Sdk.ControlsLib.Common.MediaPaneState.Playing:
          this.Dispatcher.BeginInvoke(new Action<string>(UpdateMessageText), "");
          break;
        default:
          this.Dispatcher.BeginInvoke(new Action<string>(UpdateMessageText), e.PaneState.ToString());
          break;
      }

      Trace.TraceInformation(text);
    }

    private void HandleClipRetrieveCompleteEvent(Recorder recorder, IClipRetrieveCompleteEventArgs args)
    {
      // Resets the progress bar to 0 through the dispatcher.
      SetDownloadProgress(0);

      _filename = args.FileName;
      // The first available channel is taken as the stream to play.
      _streamid = (int)args.AvailableCameraChannel.GetValue(0);

      // Unhooked on completion, so a second completion or error from this recorder is not handled
      // again.
      UnhookClipRetrieveEventHandlers();
      _currentSearchID = null;

      // PlayClip changes controls, so it is queued on the view's dispatcher.
      this.Dispatcher.BeginInvoke(new Action(PlayClip));
    }

    private void HandleClipRetrieveProgressEvent(Recorder recorder, IClipRetrieveProgressEventArgs args)
    {
      // The percentage is converted to double, the type the progress bar's Value property takes.
      SetDownloadProgress(args.PercentageComplete);
    }

    /// <summary>
    /// Only a message is shown here. The handlers are unhooked, and Export stays hidden because
    /// PlayClip never runs.
    /// </summary>
    private void HandleClipRetrieveErrorEvent(Recorder recorder, IClipRetrieveErrorEventArgs args)
    {
      // Same cleanup as the complete handler, but _filename stays unset, so neither restart nor
      // Export will act.
      UnhookClipRetrieveEventHandlers();
      _currentSearchID = null;

      this.Dispatcher.BeginInvoke(new Action<string>(UpdateMessageText),
                                  "The clip download has failed");
    }

    private void HookClipRetrieveEventHandlers()
    {
      _recorder.ClipRetrieveProgressEvent += HandleClipRetrieveProgressEvent;
      _recorder.ClipRetrieveErrorEvent += HandleClipRetrieveErrorEvent;
      _recorder.ClipRetrieveCompleteEvent += HandleClipRetrieveCompleteEvent;
    }

    private void UnhookClipRetrieveEventHandlers()
    {
      _recorder.ClipRetrieveProgressEvent -= HandleClipRetrieveProgressEvent;
      _recorder.ClipRetrieveErrorEvent -= HandleClipRetrieveErrorEvent;
      _recorder.ClipRetrieveCompleteEvent -= HandleClipRetrieveCompleteEvent;
    }

    private void SetDownloadProgress(double progress)
    {
      // The value is set through the dispatcher, so a call from any thread reaches the progress
      // bar on its own thread.
      this.Dispatcher.BeginInvoke(new Action<DependencyProperty, object>(_downloadProgress.SetValue),
                                    System.Windows.Controls.Primitives.RangeBase.ValueProperty, progress);
    }

    private void MenuPlayback_Click(object sender, RoutedEventArgs e)
    {
      // Captures the whole view, clipped to the player's current size at 96 DPI, as a PNG encoded
      // before the dialog opens.
      RenderTargetBitmap image = new RenderTargetBitmap((int)MediaControl.ActualWidth, (int)MediaControl.ActualHeight, 96d, 96d, System.Windows.Media.PixelFormats.Pbgra32);
      image.Render(this);
      PngBitmapEncoder png = new PngBitmapEncoder();
      png.Frames.Add(BitmapFrame.Create(image));

      SaveFileDialog saveFileDlg = new SaveFileDialog();
      saveFileDlg.FileName = string.Format("TorvoTra_Screen_{0:yyyyMMdd_HHmmss}.png", DateTime.Now);  // Default file name

      saveFileDlg.DefaultExt = ".png";                        // Default file extension
      saveFileDlg.Filter = "Image (.png)|*.png";    // Filter files by extension

      // Show save file dialog box
      bool? result = saveFileDlg.ShowDialog();

      // Process save file dialog box results
      if (result == true && result.HasValue)
      {
        using (Stream stream = File.Create(saveFileDlg.FileName))
        {
          png.Save(stream);
        }
      }
    }

  }
}
