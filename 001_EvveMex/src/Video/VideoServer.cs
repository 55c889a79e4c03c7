/*
 * Abstract base for servers whose connection test returns a DeviceStates value.
 */
using PluginSupport;

namespace EvveMex.Video
{
	using Enums = PluginSupport.Enums;

	abstract class VideoServer
	{
		public abstract Enums.DeviceStates TestConnection(out string errorMessage);
	}
}
