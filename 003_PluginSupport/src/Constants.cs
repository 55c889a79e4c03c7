/*
 * Holds the XML state name and the process-name prefix that IsHostedByService checks.
 */
namespace PluginSupport
{
    /// <summary>
    /// Helper constants
    /// </summary>
    public class Constants
    {
        public const string XML_State_Monitored = "StateMonitored";
        public const string SERVICE_NAME = "IDentiServ";
    }
}
