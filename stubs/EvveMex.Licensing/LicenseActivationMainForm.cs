// Stand-in for the licence library's activation dialog. Activation needs the licensing server,
// which can't be had, so it is refused: the dialog only says so and never closes with OK.
using System.Windows.Forms;

namespace EvveMex.Licensing
{
    public class LicenseActivationMainForm : Form
    {
        private readonly Label _message = new Label { Dock = DockStyle.Fill, Padding = new Padding(8) };

        public LicenseActivationMainForm()
        {
            Text = "License Activation";
            Width = 480;
            Height = 160;
            Button close = new Button { Text = "Close", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(_message);
            Controls.Add(close);
            CancelButton = close;
        }

        public void Initialize(string licenseFilePath, string password)
        {
            _message.Text = "License file: " + licenseFilePath + "\r\n\r\n"
                + "Activation needs the licensing server, which refused the request.";
        }
    }
}
