using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace PluginSupport.PluginVariables.UI
{
    /// <summary>
    /// Interaction logic for PluginVariableSelector.xaml
    /// </summary>
    public partial class PluginVariableSelector : Window
    {
        private PluginVariableSelector()
        {
            InitializeComponent();
            ResizeMode = ResizeMode.NoResize;
        }

        /// <summary>
        /// Show PluginVariable SMG_Message
        /// Use method ShowDialog(out pluginVar) to get user selection
        /// </summary>
        /// <param name="pluginVars">List of available PluginVariables</param>
        [Localizable(false)]
        public PluginVariableSelector(List<PluginVariable> pluginVars)
            : this()
        {
            // Rows show the Key property; the name is given as a string and must match the
            // property exactly.
            lbPluginVariables.DisplayMemberPath = "Key";
            lbPluginVariables.ItemsSource = pluginVars.OrderBy(x => x.Key);
            // Preselects the first item of the unsorted list, which need not be the first row
            // shown after sorting; an empty list leaves nothing selected.
            lbPluginVariables.SelectedItem = pluginVars.FirstOrDefault();
            DataContext = this;
        }

        /// <summary>
        /// Shows dialog and return result
        /// </summary>
        /// <param name="selectedPluginVar">Selected PluginVariable</param>
        public bool? ShowDialog(out PluginVariable selectedPluginVar)
        {
            var dialogResult = base.ShowDialog();
            // Read after closing regardless of the result, so a cancelled dialog can still return
            // a selection.
            selectedPluginVar = (PluginVariable)lbPluginVariables.SelectedItem;
            return dialogResult;
        }

        private void btnSelect_Click(object sender, RoutedEventArgs e)
        {
            // With no selection the dialog stays open, so DialogResult true always comes with a
            // selected item.
            if (lbPluginVariables.SelectedItem != null)
                DialogResult = true;
        }

        private void lbPluginVariables_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            btnSelect_Click(sender, e);
        }
    }
}
