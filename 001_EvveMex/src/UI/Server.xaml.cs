/*
 * Edits the connection settings of a recorder server. The XML constructor keeps the parsed
 * incoming config as a baseline and binds a second object built from it to the form. Validate,
 * GetDeviceConfig and the test button each rebuild a temporary config from the current field
 * values. GetDeviceConfig also compares that config with the baseline to tell the host whether a
 * refresh is needed.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using System.Xml.Linq;

using PluginSupport;

using EvveMex.Video;

namespace EvveMex.UI
{
	using Enums = PluginSupport.Enums;

	/// <summary>
	/// Interaction logic for Server.xaml
	/// </summary>
	public partial class Server : UserControl
	{
		private BrabeNiaServerConfig _initialServerObj;

		#region Constructors

		public Server()
		{
			this.InitializeComponent();

			BrabeNiaServerConfig newObj = new BrabeNiaServerConfig();
			this.DataContext = newObj;

			// The password box is filled by hand because PasswordBox.Password is not a dependency
			// property and cannot be bound.
			_txtPassword.Password = newObj.Password;
		}

		public Server(XDocument server)
			: this()
		{
			string errMessage;
			// A config is kept as the baseline only if it passes validation and then parses.
			// Otherwise _initialServerObj stays null and the form keeps the blank config set by
			// the default constructor.
			if (server != null && BrabeNiaServerConfig.ValidateConfigXml(server.Root, out errMessage))
			{
				BrabeNiaServerConfig newObj = new BrabeNiaServerConfig();
				if (newObj.ParseFromXml(server.Root))
				{
					_initialServerObj = newObj;
				}
			}
			if (_initialServerObj != null)
			{
				// The form is bound to a new object built from the baseline rather than to the
				// baseline itself, so GetDeviceConfig can compare the edited values against it.
				BrabeNiaServerConfig newObj = new BrabeNiaServerConfig(_initialServerObj);
				this.DataContext = newObj;
				_txtPassword.Password = newObj.Password;
			}
		}

		#endregion

		#region Public Methods

		public void Dispose()
		{
			return;
		}

		public bool Validate(out string errormessage)
		{
			bool valid = true;
			errormessage = String.Empty;

			try
			{
				// Get the values from the UI elements into a temp object
				BrabeNiaServerConfig.BrabeNiaServerType serverType = (BrabeNiaServerConfig.BrabeNiaServerType)Enum.Parse(typeof(BrabeNiaServerConfig.BrabeNiaServerType), comboBoxType.Text, true);
				// Enum.Parse ignores case here. An unknown type name throws, and so does a port
				// that is empty, non-numeric or above 65535, since UInt16.Parse overflows there.
				BrabeNiaServerConfig tmpObj = new BrabeNiaServerConfig(serverType, _txtHost.Text, UInt16.Parse(_txtPort.Text), _txtUsername.Text, _txtPassword.Password);

				// Validate the temp object
				valid = tmpObj.ValidateUserEntries(out errormessage);
			}
			catch (Exception ex)
			{
				// Parse failures become a false result that carries the exception message, rather
				// than escaping to the caller.
				errormessage = ex.Message;
				valid = false;
			}
			return valid;
		}

		/// <summary>
		/// Returns null when the fields fail validation. refreshNeed becomes true only when a
		/// baseline exists and CompareConfig reports a difference from the form's values; with no
		/// baseline it stays false.
		/// </summary>
		public XDocument GetDeviceConfig(out bool refreshNeed)
		{
			XDocument xmlDoc = null;
			refreshNeed = false;

			string errorMessage = String.Empty;
			if (this.Validate(out errorMessage))
			{
				// Get the values from the UI elements into a temp object
				BrabeNiaServerConfig.BrabeNiaServerType serverType = (BrabeNiaServerConfig.BrabeNiaServerType)Enum.Parse(typeof(BrabeNiaServerConfig.BrabeNiaServerType), comboBoxType.Text, true);
                // These parses cannot throw here, because Validate has just parsed the same field
                // text successfully.
                BrabeNiaServerConfig tmpObj = new BrabeNiaServerConfig(serverType, _txtHost.Text, UInt16.Parse(_txtPort.Text), _txtUsername.Text, _txtPassword.Password);

				// Create an xml representation to pass to the host application
				xmlDoc = tmpObj.SaveToXmlDocument();

				// If they are different then we need a refresh
				if (_initialServerObj == null)
				{
					refreshNeed = false;
				}
				else
				{
					if (_initialServerObj.CompareConfig(tmpObj))
					{
						refreshNeed = false;
					}
					else
					{
						refreshNeed = true;
					}
				}
			}
			return xmlDoc;
		}

		#endregion

		#region Event Handlers
		private void btnTestConnection_Click(object sender, RoutedEventArgs e)
		{
			string errorMessage = String.Empty;
			lTestResult.Content = String.Empty;
			Enums.DeviceStates deviceState = default(Enums.DeviceStates);

			// Validate the values
			lTestResult.Content = "Testing ...";
			// The wait cursor covers TestConnection, which runs synchronously on the UI thread and
			// blocks it until it returns.
			this.Cursor = System.Windows.Input.Cursors.Wait;

			if (this.Validate(out errorMessage))
			{
				// Get the values from the UI elements into a temp object
				BrabeNiaServerConfig.BrabeNiaServerType serverType = (BrabeNiaServerConfig.BrabeNiaServerType)Enum.Parse(typeof(BrabeNiaServerConfig.BrabeNiaServerType), comboBoxType.Text, true);
				BrabeNiaServerConfig tmpObj = new BrabeNiaServerConfig(serverType, _txtHost.Text, UInt16.Parse(_txtPort.Text), _txtUsername.Text, _txtPassword.Password);

				// The test runs against a temporary server built from the form's current values,
				// not against any saved configuration.
				BrabeNiaServer tmpServer = new BrabeNiaServer(new RecorderClassWrapper(tmpObj));
				// Test the connection
				deviceState = tmpServer.TestConnection(out errorMessage);
			}

			// Display the results
			this.Cursor = System.Windows.Input.Cursors.Arrow;
			if (deviceState == Enums.DeviceStates.Normal)
			{
				lTestResult.Content = "Connected Successfully";
			}
			else
			{
				lTestResult.Content = "Failed To Connect";
			}
			// Validation errors and connection errors both end up in errorMessage, so a single
			// warning box reports either one.
			if (!String.IsNullOrEmpty(errorMessage))
			{
				MessageBox.Show(
					errorMessage,
					"Warning",
					MessageBoxButton.OK,
					MessageBoxImage.Warning
				);
			}
		}
		#endregion

	}
}
