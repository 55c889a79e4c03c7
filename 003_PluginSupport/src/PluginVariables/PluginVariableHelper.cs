using System;
using System.Collections.Generic;
using System.Linq;

namespace PluginSupport.PluginVariables
{
    public class PluginVariableHelper
    {
        /// <summary>
        /// Converts Dictionary to list of PluginVariable
        /// </summary>
        /// <param name="pluginVariables">Contains Dictionary with PluginVariables key and value pair</param>
        /// <returns></returns>
        public static List<PluginVariable> Convert(IDictionary<string, string> pluginVariables)
        {            
            // Keys keep the dictionary's enumeration order; an empty dictionary gives an empty
            // list.
            return pluginVariables.Select(plVar => new PluginVariable(plVar.Key, plVar.Value)).ToList();
        }

        /// <summary>
        /// Converts list of strings to list of PluginVariables
        /// </summary>
        /// <param name="pluginVariables"></param>
        /// <returns></returns>
        public static List<PluginVariable> Convert(IEnumerable<string> pluginVariables)
        {
            // Each name gets a null value, to be filled in by the editor.
            return pluginVariables.Select(plVar => new PluginVariable(plVar, null)).ToList();
        }

        /// <summary>
        /// Converts list of PluginVariables to Dictionary
        /// </summary>
        /// <param name="pluginVariables"></param>
        /// <returns></returns>
        public static Dictionary<string, string> ConvertKeysAndValues(IEnumerable<PluginVariable> pluginVariables)
        {
            var vars = new Dictionary<string, string>();
            // Add throws ArgumentException on a duplicate key or a null key, so variable names
            // must be unique and non-null.
            foreach (var pluginVariable in pluginVariables)
                vars.Add(pluginVariable.Key, pluginVariable.Value);

            return vars;
        }

        /// <summary>
        /// Converts list of PluginVariables to list of keys (PluginVariable names)
        /// </summary>
        /// <param name="pluginVariables"></param>
        /// <returns></returns>
        public static List<string> ConvertKeys(IEnumerable<PluginVariable> pluginVariables)
        {
            return pluginVariables.Select(pluginVariable => pluginVariable.Key).ToList();
        }

        /// <summary>
        /// Scans message string for the list of plugin variables
        /// </summary>
        /// <param name="pluginVariables">List of PluginVariables to search</param>
        /// <param name="message">string to process</param>
        public static List<PluginVariable> ExtractPluginVariablesFromMessage(List<PluginVariable> pluginVariables, string message)
        {
            // Matching is by the variable's ToString() form as a case-sensitive substring of the
            // message, so a null message throws.
            return pluginVariables.Where(plVar => message.Contains(plVar.ToString())).ToList();
        }
    }
}
