using System.Collections.Generic;
using PluginSupport.PluginVariables.UI;

namespace PluginSupport.PluginVariables
{
    /// <summary>
    /// Creates and executes dialog windows for interaction with PluginVariables
    /// </summary>
    public static class PluginVariablesEditorDialog
    {
        /// <summary>
        /// Creates and executes PluginVariables Editor dialog window
        /// </summary>
        /// <param name="usedPluginVariables">List of PluginVariables to use in editor (will be added if not present in result)</param>
        /// <param name="result">Resulting dictionary with PluginVariables key and value pair</param>
        public static bool? ShowDialog(List<string> usedPluginVariables, out Dictionary<string, string> result)
        {
            // A new window is created per call because a WPF window cannot be shown again after it
            // closes.
            var pluginVariablesEditor = new PluginVariablesEditor();
            // The result is filled even when the dialog is cancelled; callers should check the
            // returned value before using it.
            var dialogResult = pluginVariablesEditor.ShowDialog(usedPluginVariables, out result);
            return dialogResult;
        }
    }
}
