/*
 * Shows live video from one camera in a single-pane media control and lets the camera's settings
 * be edited through data binding. The constructor that takes a server document parses it into the
 * bound config. It then queues PlayVideo, which builds a stream URI from the bound server type,
 * host and camera index and renders it in pane 0. Unloaded stops streaming and arms a one-shot
 * Loaded handler that plays again, and Dispose detaches both before disposing the control. Media
 * failures and state changes reach label1 through UpdateMessageText, and GetDeviceConfig turns the
 * bound config back into XML.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

using Microsoft.Win32;
using CalraNia.Sdk;
using CalraNia.Sdk.ControlsLib.Common;

using EvveMex.Video;

namespace EvveMex.UI
{
  public partial class Camera : UserControl
  {
    /// <summary>
    /// One row, one column, one master pane: every stream in this view goes to pane 0.
    /// </summary>
    private const string SINGLE_PANE_LAYOUT = "<?xml version=\"1.0\" encoding=\"utf-8\" ?><Layout xmlns=\"urn:VideoLayoutSchema\" Name=\"1x1\" Rows=\"1\" Columns=\"1\" AspectRatio=\"4:3\"><Pane Id=\"0\" RowSpan=\"1\" ColumnSpan=\"1\" RowNumber=\"0\" ColumnNumber=\"0\" IsMasterPane=\"true\" /></Layout>";

    /// <summary>
    /// The object the form binds to; GetDeviceConfig and PlayVideo read server and index from it,
    /// so edits in the form change what the next PlayVideo streams.
    /// </summary>
    private BrabeNiaCameraConfig dataBound;
    /// <summary>
    /// Set only when the incoming XML both validates and parses; otherwise stays null and the
    /// default config from the other constructor is kept.
    /// </summary>
    private BrabeNiaCameraConfig _initialServerObj;

    public Camera(bool IsInTrialMode)
    {
      InitializeComponent();
      // Clears the status label so only messages from UpdateMessageText appear in it.
      label1.Content = "";

      if (IsInTrialMode)
      {
        labelDemoTop.Visibility = Visibility.Visible;
        labelDemoBottom.Visibility = Visibility.Visible;
      }

      // Gives the form an empty config to bind to, so a view built without server XML still has a
      // non-null DataContext.
      dataBound = new BrabeNiaCameraConfig();
      this.DataContext = dataBound;
    }
    
    /// <summary>
    /// Only this constructor starts video and hooks Unloaded; a view built with the single-argument
    /// constructor never streams.
    /// </summary>
    public Camera(XDocument server, bool IsInTrialMode) : this(IsInTrialMode)
    {
      // Initialize form with client config
      if (server != null)
      {
        string mess;
        if (BrabeNiaCameraConfig.ValidateConfigXml(server.Root, out mess))
        {
          BrabeNiaCameraConfig aCamera = new BrabeNiaCameraConfig();
          if (aCamera.ParseFromXml(server.Root))
          {
            _initialServerObj = aCamera;
          }
        }
      }
      // A failed validation or parse leaves the default config bound rather than throwing.
      if (_initialServerObj != null)
      {
        // We are initializing a widget
        dataBound = new BrabeNiaCameraConfig(_initialServerObj);
        this.DataContext = dataBound;
      }

      // Queued rather than called, so it runs after construction finishes and after the final
      // DataContext is set.
      this.Dispatcher.BeginInvoke(new Action(PlayVideo));

      // Stops streaming when the view leaves the visual tree and starts it again when the view
      // returns; Dispose disposes the renderer.
      this.Unloaded += CleanupMediaControl;
    }
    
    /// <summary>
    /// Each unload stops the stream and subscribes RestartMediaControl, so the view streams again
    /// if it is put back into the visual tree.
    /// </summary>
    private void CleanupMediaControl(object sender, EventArgs e)
    {
      Trace.TraceInformation("BrabeNia: CleanupMediaControl() on " + this);
      if (null != MediaControl)
      {
        MediaControl.StreamingStop();
        this.Loaded += RestartMediaControl;
      }
    }

    private void RestartMediaControl(object sender, RoutedEventArgs e)
    {
      // Unsubscribes itself, so each unload leads to at most one restart and repeated unload/load
      // cycles don't stack handlers.
      this.Loaded -= RestartMediaControl;
      PlayVideo();
    }

    /// <summary>
    /// Unhooks Unloaded and Loaded first, so the renderer is neither stopped nor started again
    /// after the dispose below.
    /// </summary>
    public void Dispose()
    {
      Trace.TraceInformation("BrabeNia: Dispose() on " + this);
      this.Unloaded -= CleanupMediaControl;
      this.Loaded -= RestartMediaControl;
      if (null != MediaControl)
      {
        MediaControl.StreamingStop();
        MediaControl.Dispose();
      }
    }
    
    // If the front end does not validate itself you cannot close the config dialog
    //   box until you assure yourself that the front end is good.
    public bool Validate(out string errormessage)
    {
      // Reports valid with an empty message in every case.
      bool valid = true;
      errormessage = string.Empty;
      return valid;
    }

    public XDocument GetDeviceConfig(out bool refreshNeed)
    {
      XDocument clientConfig = null;
      // Always false: nothing here asks the caller to refresh.
      refreshNeed = false;

      clientConfig = dataBound.SaveToXmlDocument();

      return clientConfig;
    }

    private void PlayVideo()
    {
      MediaControl.SetPaneLayout(SINGLE_PANE_LAYOUT);

      string streamUri = null;
      string logUri = null;
      
      if (dataBound.Server.Type == BrabeNiaServerConfig.BrabeNiaServerType.NVR)
      {
        streamUri = string.Format("nvr://{0}:{1}@{2}/media/{3:d}/video/0",
                                  dataBound.Server.Username,
                                  dataBound.Server.Password,
                                  dataBound.Server.HostOrIP,
                                  dataBound.Index);
        // The same URI with the password replaced by asterisks, used for the trace line and error
        // text so the password is not written there.
        logUri = string.Format("nvr://{0}:****@{1}/media/{2:d}/video/0",
                               dataBound.Server.Username,
                               dataBound.Server.HostOrIP,
                               dataBound.Index);
      }
      else
      {
        streamUri = string.Format("ntlx://{0}/video/{1:d}", dataBound.Server.HostOrIP, dataBound.Index);
        logUri = streamUri;
      }

      Trace.TraceInformation("streamUri = " + logUri);

      int paneId = 0;
      var result = MediaResultCode.MediaSuccess;

      // Clears pane 0 before rendering; a failure here is only reported, because the pane may
      // simply be empty, and rendering still goes ahead.
      result = MediaControl.MediaStreamStop(paneId);
      if (result != MediaResultCode.MediaSuccess)
      {
        string message = "Failed to clear specified media pane, it may already be blank";
        this.Dispatcher.BeginInvoke(new Action<string>(UpdateMessageText),
                                    message);
      }

      result = MediaControl.MediaStreamRender(paneId, streamUri);
      if (result != MediaResultCode.MediaSuccess)
      {
        // The pane number is shown one-based (pane 0 reads as pane 1), unlike the event handlers
        // below, which print PaneId as is.
        string message = "Failed to start specified stream - " + logUri +
                         " - in pane " + (paneId + 1).ToString(System.Globalization.CultureInfo.CurrentCulture) +
                         ". The error code was: " + result.ToString();
        this.Dispatcher.BeginInvoke(new Action<string>(UpdateMessageText),
                                    message);
      }
    }

    private void UpdateMessageText(string message)
    {
      // Empty messages clear the label without adding a trace entry.
      if (!string.IsNullOrEmpty(message))
      {
        Trace.TraceInformation(message);
      }
      
      label1.Content = message;
    }

    private void HandleMediaControlMediaConnectError(object sender, MediaManagerEventArgs e)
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
      
      // Playing clears the label; any other state is shown by its name only, while the full text
      // goes to the trace.
      switch (e.PaneState)
      {
        case MediaPaneState.Playing:
          this.Dispatcher.BeginInvoke(new Action<string>(UpdateMessageText), "");
          break;
        default:
          this.Dispatcher.BeginInvoke(new Action<string>(UpdateMessageText), e.PaneState.ToString());
          break;
      }

      Trace.TraceInformation(text);
    }

    private void MenuPlayback_Click(object sender, RoutedEventArgs e)
    {
      // The whole control is rendered, clipped to the media control's current size at 96 DPI, and
      // the PNG is encoded before the dialog opens.
      RenderTargetBitmap image = new RenderTargetBitmap((int)MediaControl.ActualWidth, (int)MediaControl.ActualHeight, 96d, 96d, System.Windows.Media.PixelFormats.Pbgra32);
      image.Render(this);
      PngBitmapEncoder png = new PngBitmapEncoder();
      png.Frames.Add(BitmapFrame.Create(image));

      Microsoft.Win32.SaveFileDialog saveFileDlg = new Microsoft.Win32.SaveFileDialog();
      // The default name carries the current local time as yyyyMMdd_HHmmss.
      saveFileDlg.FileName = string.Format("TorvoTra_Screen_{0:yyyyMMdd_HHmmss}.png", DateTime.Now);  // Default file name

      saveFileDlg.DefaultExt = ".png";                        // Default file extension
      saveFileDlg.Filter = "Image (.png)|*.png";    // Filter files by extension

      // Show save file dialog box
      bool? result = saveFileDlg.ShowDialog();

      // Process save file dialog box results
      if (result == true && result.HasValue)
      {
        // File.Create overwrites an existing file at the chosen path.
        using (Stream stream = File.Create(saveFileDlg.FileName))
        {
          png.Save(stream);
        }
      }
    }

    private void MediaControl_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
    {
      // Keeps both trial-mode labels as wide as the video area.
      labelDemoTop.Width = MediaControl.ActualWidth;
      labelDemoBottom.Width = MediaControl.ActualWidth;
    }

  }
}
