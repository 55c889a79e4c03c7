/*
 * Device states stored as short values; the trailing names reuse earlier values, so DS_Error
 * equals Critical (4).
 */
namespace PluginSupport.Enums
{
    public enum DeviceStates : short
    {
        None = 0,
        Connected = 1,
        Offline = 2,
        Unknown = 3,
        Critical = 4,
        StatusOrange = 5,
        StatusYellow = 6,
        StatusBlue = 7,
        StatusPurple = 8,
        StatusRed = 9,

        // Names the plugin code reads, aliased to the states above.
        Normal = Connected,
        /// <summary>
        /// Shares value 1 with Connected and Normal, so a switch may list only one of them.
        /// </summary>
        DS_Ok = Connected,
        DS_Unknwon = Unknown,
        DS_Error = Critical,
        DS_Warning = StatusYellow,
        Recording = StatusRed,
        SignalError = Offline
    }
}
