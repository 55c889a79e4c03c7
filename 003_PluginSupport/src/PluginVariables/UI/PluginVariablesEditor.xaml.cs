/*
 * Modal editor window that shows one ucPluginVariable control per PluginVariable in a list box.
 * Assigning PluginVariables rebuilds that list, so ShowDialog first turns the names into variables
 * and then opens the window. Apply runs ApplyChanges on each control and closes the window. The
 * result dictionary is then read from the same PluginVariable objects the controls were given.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using PluginSupport.PluginVariables;

namespace PluginSupport.PluginVariables.UI
{
    /// <summary>
    /// Interaction logic for PluginVariablesEditor.xaml
    /// </summary>
    public partial class PluginVariablesEditor : Window
    {
        private IEnumerable<PluginVariable> pluginVariables;
        public IEnumerable<PluginVariable> PluginVariables
        {
            get { return pluginVariables; }
            // Every assignment rebuilds the list box; assigning null makes UpdatePluginVariables
            // throw in its foreach.
            private set { pluginVariables = value; UpdatePluginVariables(); }
        }

        #region Private member

        private void UpdatePluginVariables()
        {
            // Clearing first stops a second assignment from appending to the old controls.
            this.lbPluginVariables.Items.Clear();

            ucPluginVariable ucPluginVariable;
            foreach (var plVar in PluginVariables)
            {
                ucPluginVariable = new ucPluginVariable();
                ucPluginVariable.PluginVar = plVar;
                ucPluginVariable.Margin = new Thickness(5,5,5,5);
                this.lbPluginVariables.Items.Add(ucPluginVariable);
            }
        }

        #endregion Private member

        public PluginVariablesEditor()
        {
            InitializeComponent();
            ResizeMode = ResizeMode.NoResize;
        }

        public PluginVariablesEditor(IEnumerable<PluginVariable> pluginVariables) : this()
        {
            this.PluginVariables = pluginVariables;
        }

        /// <summary>
        /// Variables built from bare names start with null values.
        /// </summary>
        public PluginVariablesEditor(IEnumerable<String> pluginVariables) : this(PluginVariableHelper.Convert(pluginVariables))
        {            
        }

        private void btnApply_Click(object sender, RoutedEventArgs e)
        {
            foreach (ucPluginVariable ucPluginVar in lbPluginVariables.Items)
            {
                ucPluginVar.ApplyChanges();
            }
            // On a window opened with ShowDialog, this closes it and makes ShowDialog return true.
            this.DialogResult = true;
        }

        /// <summary>
        /// Generates PluginVariableEditor dialog window
        /// </summary>
        /// <param name="pluginVariablesNames">List of PluginVariables to use in editor (will be added if not present in result)</param>
        /// <param name="result">Resulting dictionary with PluginVariables key and value pair</param>
        public bool? ShowDialog(List<string> pluginVariablesNames, out Dictionary<string, string> result)
        {
            var pluginVariables = PluginVariableHelper.Convert(pluginVariablesNames);
            PluginVariables = pluginVariables;           
            var dialogResult = base.ShowDialog();
            // Built even when the dialog was cancelled, so callers check the returned value;
            // Dictionary.Add throws if a name appears twice.
            result = PluginVariableHelper.ConvertKeysAndValues(PluginVariables);
            return dialogResult;
        }
    }
}
