using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Diagnostics;
using System.Globalization;

using CalraNia.Sdk.ControlsLib.Common;

using PluginSupport;
using PluginViews;

using EvveMex.Video;
using Microsoft.Win32;
using System.IO;

namespace EvveMex.UI
{
	/// <summary>
	/// Interaction logic for LiveVideo.xaml
	/// </summary>
	public partial class LiveVideo : UserControl
	{
		private BrabeNiaCameraConfig _cameraConfig;

		/// <summary>
		/// The stream is started through the dispatcher so it runs after construction, once the
		/// media control is in the tree.
		/// </summary>
		public LiveVideo(BrabeNiaCameraConfig cameraConfig, bool IsInTrialMode)
		{
			this.InitializeComponent();
			label1.Content = "";
			if (IsInTrialMode)
			{
				this.labelDemoTop.Visibility = Visibility.Visible;
				this.labelDemoBottom.Visibility = Visibility.Visible;
			}

			_cameraConfig = cameraConfig;
			this.Dispatcher.BeginInvoke(new Action(this.PlayVideo));

			// Unloading stops the stream and loading again starts it again; Dispose disposes the
			// renderer.
			this.Unloaded += this.CleanupMediaControl;
		}

		private void CleanupMediaControl(object sender, EventArgs e)
		{
			Trace.TraceInformation("BrabeNia: CleanupMediaControl() on " + this.ToString());
			if (this.MediaControl != null)
			{
				this.MediaControl.StreamingStop();
				this.Loaded += this.RestartMediaControl;
			}
		}

		private void RestartMediaControl(object sender, RoutedEventArgs e)
		{
			this.Loaded -= this.RestartMediaControl;
			this.PlayVideo();
		}

		public void Dispose()
		{
			Trace.TraceInformation("BrabeNia: Dispose() on " + this.ToString());
			// Detaching first keeps a later Unload or Load from stopping or starting the disposed
			// renderer.
			this.Unloaded -= this.CleanupMediaControl;
			this.Loaded -= this.RestartMediaControl;
			if (this.MediaControl != null)
			{
				this.MediaControl.StreamingStop();
				this.MediaControl.Dispose();
			}
		}

		private void PlayVideo()
		{
			//	Set the media pane layout for this control: a single 4:3 pane
			MediaControl.SetPaneLayout("<?xml version=\"1.0\" encoding=\"utf-8\" ?><Layout xmlns=\"urn:VideoLayoutSchema\" Name=\"1x1\" Rows=\"1\" Columns=\"1\" AspectRatio=\"4:3\"><Pane Id=\"0\" RowSpan=\"1\" ColumnSpan=\"1\" RowNumber=\"0\" ColumnNumber=\"0\" IsMasterPane=\"true\" /></Layout>");

			//	Now attempt to start a stream in the media control

			string streamUri = null;

			// NVR URIs carry the username and password, while other server types connect by host
			// and camera index only.
			if (_cameraConfig.Server.Type == BrabeNiaServerConfig.BrabeNiaServerType.NVR)
			{
				//	for an NVR, the connection made is to the NVR.  See the Integration Guide for the API on NVRs for details
				streamUri = string.Format("nvr://{0}:{1}@{2}/media/{3:d}/video/0", _cameraConfig.Server.Username, _cameraConfig.Server.Password, _cameraConfig.Server.HostOrIP, _cameraConfig.Index);
			}
			else
			{
				streamUri = string.Format("ntlx://{0}/video/{1:d}", _cameraConfig.Server.HostOrIP, _cameraConfig.Index);
			}

			//	Keep the password out of logs and messages
			string safeUri = streamUri;
			if (!string.IsNullOrEmpty(_cameraConfig.Server.Password))
			{
				// Only the exact ":password@" span is masked; with an empty password the URI is
				// logged as is.
				safeUri = streamUri.Replace(":" + _cameraConfig.Server.Password + "@", ":****@");
			}
			Trace.TraceInformation("streamUri = " + safeUri);

			//	Play the stream in pane 0
			int paneId = 0;

			// Not sure why I have to clear the pane first, but to get around a bug in layered environment
			//   we need to clear the pane first or switching from NVR to MVR fails.
			MediaResultCode status;
			// A failed stop is only reported, because the render below is still attempted.
			status = MediaControl.MediaStreamStop(paneId);
			if (status != MediaResultCode.MediaSuccess)
			{
				Dispatcher.BeginInvoke(new Action<string>(this.UpdateMessageText), "Failed to clear specified media pane, it may already be blank");
				// Don't error out need to try and start the stream below
			}

			// Start the stream
			status = MediaControl.MediaStreamRender(paneId, streamUri);
			if (status != MediaResultCode.MediaSuccess)
			{
				// Pane numbers are shown one-based here, so pane 0 reads as pane 1.
				string errorMessage = "Failed to start specified stream - " + safeUri + " - in pane " + (paneId + 1).ToString(CultureInfo.CurrentCulture) + ". The error code was: " + status.ToString();
				Dispatcher.BeginInvoke(new Action<string>(UpdateMessageText), errorMessage);
			}
		}

		/// <summary>
		/// This method displays/logs text which is separate to the video display area
		/// </summary>
		/// <param name="message"></param>
		private void UpdateMessageText(string message)
		{
			// An empty message clears the label without writing a trace line.
			if (!string.IsNullOrEmpty(message))
			{
				Trace.TraceInformation(message);
			}
			this.label1.Content = message;
		}
		
		#region Event Handlers

		// handle connection errors
		void HandleMediaControlMediaConnectError(object sender, MediaManagerEventArgs e)
		{
			string message = "";

			message = "Could not connect to the requested recorder address. \nAn connection error was encountered.";
			message += "\n\tThe error code was: " + e.Result.ToString();
			message += "\n\tThe error occurred in the stream in pane: " + e.PaneId.ToString(CultureInfo.CurrentCulture);
			// Retrying by posting PlayVideo repeats on every error, so a recorder that stays
			// unreachable keeps the loop going.
			Dispatcher.BeginInvoke(new Action<string>(this.UpdateMessageText), message);
			// try to restart the pipeline later.
			this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(this.PlayVideo));
		}

		// handle back end pipeline errors
		void HandleMediaControlMediaPipelineError(object sender, MediaManagerEventArgs e)
		{
			string message = "";

			message = "An error was encountered.";
			message += "\n\tThe error code was: " + e.Result.ToString();
			message += "\n\tThe error occurred in the stream in pane: " + e.PaneId.ToString(CultureInfo.CurrentCulture);
			Dispatcher.BeginInvoke(new Action<string>(this.UpdateMessageText), message);
			// try to restart the pipeline later.
			this.Dispatcher.BeginInvoke(new Action(this.PlayVideo));
		}


		// handle state notifications - (video started, stopped, all in a list exporting code, stream redirect)
		void HandleMediaControlPaneStateChange(object sender, MediaStateChangeEventArgs e)
		{
			string message = "Pane ID - " + e.PaneId.ToString(CultureInfo.CurrentCulture) + " - has changed state. New state is - " + e.PaneState.ToString();
			switch (e.PaneState)
			{
				// Reset the error message 
				case MediaPaneState.ConnectionDone:
					// ConnectionDone clears any earlier error text; every other state replaces the
					// label with the state name.
					Dispatcher.BeginInvoke(new Action<string>(this.UpdateMessageText), "");
					break;

				// Display the other states
				default:
					Dispatcher.BeginInvoke(new Action<string>(this.UpdateMessageText), e.PaneState.ToString());
					break;
			}
			Trace.TraceInformation(message);
		}

        #endregion

        /// <summary>
        /// Handler for capturing the click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuPlayback_Click(object sender, RoutedEventArgs e)
        {
            
            // The bitmap is sized to the renderer but renders the whole control, so the DEMO
            // labels appear in the saved image.
            RenderTargetBitmap rtb = new RenderTargetBitmap((Int32)MediaControl.ActualWidth, (Int32)MediaControl.ActualHeight, 96, 96, PixelFormats.Pbgra32);
            rtb.Render(this);

            PngBitmapEncoder enc = new PngBitmapEncoder();
            enc.Frames.Add(BitmapFrame.Create(rtb));

            SaveFileDialog saveImage = new SaveFileDialog();
            // Example default name: TorvoTra_Screen_20240131_154502.png for local time 15:45:02.
            saveImage.FileName = String.Format("TorvoTra_Screen_{0:yyyyMMdd_HHmmss}.png", DateTime.Now);
            saveImage.DefaultExt = ".png";
            saveImage.Filter = "Image (.png)|*.png";

            if (saveImage.ShowDialog() == true)
            {
                using (Stream outStream = File.Create(saveImage.FileName))
                {
                    enc.Save(outStream);
                }
            }
        }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The banners follow the renderer width so their centred text stays over the video.
            this.labelDemoTop.Width = this.MediaControl.ActualWidth;
            this.labelDemoBottom.Width = this.MediaControl.ActualWidth;
        }
    }
}
