using System.Windows.Controls;

namespace PluginSupport.PluginVariables.UI
{
    /// <summary>
    /// Interaction logic for ucPluginVariable.xaml: one row of the editor, the variable's key and
    /// a text box for its value.
    /// </summary>
    public partial class ucPluginVariable : UserControl
    {
        private PluginVariable _pluginVar;
        public PluginVariable PluginVar
        {
            get { return _pluginVar; }
            set
            {
                _pluginVar = value;
                lblKey.Content = value.Key;
                txtValue.Text = value.Value;
            }
        }

        public ucPluginVariable()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the edited text into the variable.
        /// </summary>
        public void ApplyChanges()
        {
            _pluginVar.Value = txtValue.Text;
        }
    }
}
